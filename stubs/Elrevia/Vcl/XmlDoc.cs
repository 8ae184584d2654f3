// Stand-in for the runtime library's XmlDoc unit (TXMLDocument, TXMLNode, node lists and collections over the DOM), which can't be had; written from its callers.
namespace Elrevia.Vcl.Units
{
    using System.Runtime.CompilerServices;

    public sealed class XmlDoc
    {
        static XmlDoc()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Classes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Variants).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(XmlDom).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(XmlConst).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(XmlIntf).TypeHandle);
            Initialize();
        }

        public static void Initialize()
        {
        }
    }
}

namespace Elrevia.Vcl
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.IO;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Text;
    using System.Xml;
    using Elrevia.Delphi;
    using Elrevia.Vcl.Units;

    public class EXMLDocError : Exception
    {
        public EXMLDocError()
        {
        }

        public EXMLDocError(string message) : base(message)
        {
        }

        public EXMLDocError(string message, Exception innerException) : base(message, innerException)
        {
        }
    }

    /// <summary>Copies whole TStream contents to and from byte arrays.</summary>
    internal static class XmlDocStreams
    {
        internal static MemoryStream ReadAll(TStream Stream)
        {
            Stream.Position = 0;
            int size = (int)Stream.Size;
            byte[] buffer = new byte[size];
            int done = 0;
            while (done < size)
            {
                int n = Stream.Read(ref buffer, done, size - done);
                if (n <= 0)
                    break;
                done += n;
            }
            return new MemoryStream(buffer, 0, done, false);
        }

        internal static void WriteAll(TStream Stream, byte[] Data)
        {
            Stream.Write(Data, 0, Data.Length);
        }

        internal static string Message(string Key)
        {
            return Elrevia.Delphi.Units.System.LoadResString(typeof(XmlConst), Key);
        }
    }

    /// <summary>A node of a TXMLDocument: wraps one DOM node (or shares the DOM node of its host).</summary>
    [TUnitName("Elrevia.Vcl.XmlDoc")]
    public class TXMLNode : IXMLNode, IXMLNodeAccess
    {
        private struct ChildNodeClass
        {
            internal string TagName;
            internal string NamespaceURI;
            internal XmlNodeFactory NodeClass;
        }

        internal IDOMNode FDOMNode;
        internal TXMLNode FParentNode;
        internal TXMLDocument FDocument;
        internal TXMLNode FHostNode;
        internal TXMLNodeCollection FCollection;
        internal TXMLNodeList FChildNodes;
        internal TXMLNodeList FAttributeNodes;
        internal bool FReadOnly;
        private List<ChildNodeClass> FChildNodeClasses;

        static TXMLNode()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.XmlDoc).TypeHandle);
        }

        public TXMLNode([In] IDOMNode ADOMNode, [In] TXMLNode AParentNode, [In] TXMLDocument OwnerDoc)
        {
            FDOMNode = ADOMNode;
            FParentNode = AParentNode;
            FDocument = OwnerDoc;
            AfterConstruction();
        }

        /// <summary>A hosted node shares the DOM node, the parent and the children of its host.</summary>
        [TIdentifier("CreateHosted")]
        public TXMLNode(TXMLNode HostNode, [In, DefaultParameterValue(default(HostedMarker))] HostedMarker HostKind)
        {
            InitHosted(HostNode);
            AfterConstruction();
        }

        [TIdentifier("CreateHosted")]
        public TXMLNode(TXMLNode HostNode, [In, DefaultParameterValue(default(SearchKind))] SearchKind Kind)
        {
            InitHosted(HostNode);
            AfterConstruction();
        }

        private void InitHosted(TXMLNode HostNode)
        {
            FHostNode = HostNode;
            FDOMNode = HostNode.FDOMNode;
            FParentNode = HostNode.FParentNode;
            FDocument = HostNode.FDocument;
        }

        public virtual void AfterConstruction()
        {
        }

        public ClassReference ClassType()
        {
            return TObjectHelper.ClassType(this);
        }

        internal XmlNode XNode => ClrXmlDom.GetCLRNode(FDOMNode);

        internal XmlElement XElement => XNode as XmlElement;

        internal TXMLNode ContainerNode => FHostNode ?? this;

        // ---- properties seen by the subclasses and by callers of the interface ----

        public TXMLNode ParentNode => FParentNode;

        public TXMLDocument OwnerDocument => FDocument;

        public TXMLNode HostNode => FHostNode;

        public IXMLNodeList ChildNodes => GetChildNodes();

        public IXMLNodeList AttributeNodes => GetAttributeNodes();

        public IXMLNodeCollection Collection => GetCollection();

        public IDOMNode DOMNode => GetDOMNode();

        public bool HasChildNodes => GetHasChildNodes();

        public bool IsTextElement => GetIsTextElement();

        public string LocalName => GetLocalName();

        public string NamespaceURI => GetNamespaceURI();

        public string NodeName => GetNodeName();

        public TNodeType NodeType => GetNodeType();

        public object NodeValue { get => GetNodeValue(); set => SetNodeValue(value); }

        public string Prefix => GetPrefix();

        public bool ReadOnly { get => GetReadOnly(); set => SetReadOnly(value); }

        public string Text { get => GetText(); set => SetText(value); }

        public string XML => GetXML();

        [IndexerName("Attributes")]
        public object this[string AttrName] { get => GetAttribute(AttrName); set => SetAttribute(AttrName, value); }

        IXMLDocument IXMLNode.OwnerDocument => GetOwnerDocument();

        IXMLNode IXMLNode.ParentNode => GetParentNode();

        // ---- accessors ----

        [return: OleVariant]
        protected internal object GetAttribute([In] string AttrName)
        {
            XmlElement element = XElement;
            XmlAttribute attr = element?.GetAttributeNode(AttrName);
            if (attr != null)
                return attr.Value;
            return (FDocument != null && (FDocument.Options & TXMLDocOptions.doAttrNull) != 0) ? Variants.Null() : (object)"";
        }

        protected internal void SetAttribute([In] string AttrName, [In, OleVariant] object Value)
        {
            CheckReadOnly();
            XmlElement element = XElement;
            if (element == null)
                throw new EXMLDocError(XmlDocStreams.Message(XmlConst.SNoAttributes));
            if (Value == null || Variants.VarIsNull(Value))
            {
                element.RemoveAttribute(AttrName);
            }
            else
            {
                string text = Variants.VarToWideStr(Value);
                string prefix = XmlDom.ExtractPrefix(AttrName);
                if (prefix.Length > 0 && prefix != "xmlns" && prefix != "xml" && element.GetAttributeNode(AttrName) == null)
                    element.SetAttribute(XmlDom.ExtractLocalName(AttrName), element.GetNamespaceOfPrefix(prefix), text);
                else
                    element.SetAttribute(AttrName, text);
            }
            ResetAttributeNodes();
            SetModified();
        }

        protected internal IXMLNodeList GetAttributeNodes()
        {
            if (FAttributeNodes == null)
                FAttributeNodes = new TXMLNodeList(this, TXMLNodeList.ListKind.Attributes);
            return FAttributeNodes;
        }

        protected internal IXMLNodeList GetChildNodes()
        {
            TXMLNode container = ContainerNode;
            if (container.FChildNodes == null)
                container.FChildNodes = new TXMLNodeList(container, TXMLNodeList.ListKind.Children);
            return container.FChildNodes;
        }

        protected internal IXMLNodeCollection GetCollection()
        {
            return FCollection;
        }

        protected internal IDOMNode GetDOMNode()
        {
            return FDOMNode;
        }

        protected internal bool GetHasChildNodes()
        {
            return XNode.HasChildNodes;
        }

        protected internal bool GetIsTextElement()
        {
            XmlNode node = XNode;
            return node is XmlElement && node.ChildNodes.Count == 1 && IsTextKind(node.FirstChild);
        }

        private static bool IsTextKind(XmlNode node)
        {
            return node is XmlText || node is XmlCDataSection || node is XmlWhitespace || node is XmlSignificantWhitespace;
        }

        protected internal string GetLocalName()
        {
            return XNode.LocalName;
        }

        protected internal string GetNamespaceURI()
        {
            return XNode.NamespaceURI;
        }

        protected internal string GetNodeName()
        {
            return XNode.Name;
        }

        protected internal TNodeType GetNodeType()
        {
            return (TNodeType)FDOMNode.nodeType;
        }

        [return: OleVariant]
        protected internal object GetNodeValue()
        {
            XmlNode node = XNode;
            if (node is XmlElement)
            {
                if (!node.HasChildNodes)
                    return Variants.Null();
                return GetText();
            }
            return node.Value;
        }

        protected internal void SetNodeValue([In, OleVariant] object Value)
        {
            XmlNode node = XNode;
            if (node is XmlElement)
            {
                SetText(Value == null || Variants.VarIsNull(Value) ? "" : Variants.VarToWideStr(Value));
                return;
            }
            CheckReadOnly();
            node.Value = Value == null || Variants.VarIsNull(Value) ? "" : Variants.VarToWideStr(Value);
            SetModified();
        }

        protected internal IXMLDocument GetOwnerDocument()
        {
            return FDocument;
        }

        protected internal IXMLNode GetParentNode()
        {
            return FParentNode;
        }

        protected internal string GetPrefix()
        {
            return XNode.Prefix;
        }

        protected internal bool GetReadOnly()
        {
            return FReadOnly;
        }

        protected internal void SetReadOnly([In] bool Value)
        {
            FReadOnly = Value;
        }

        /// <summary>An element gives the text of its single text child ("" when it has none).</summary>
        protected internal string GetText()
        {
            XmlNode node = XNode;
            if (node is XmlElement)
            {
                if (!node.HasChildNodes)
                    return "";
                if (!GetIsTextElement())
                    throw new EXMLDocError(XmlDocStreams.Message(XmlConst.SNotSingleTextNode) + " " + node.Name);
                return node.FirstChild.Value;
            }
            return node.Value ?? node.InnerText;
        }

        protected internal void SetText([In] string Value)
        {
            CheckReadOnly();
            XmlNode node = XNode;
            if (node is XmlElement)
            {
                foreach (XmlNode child in node.ChildNodes)
                    if (!IsTextKind(child))
                        throw new EXMLDocError(XmlDocStreams.Message(XmlConst.SNotSingleTextNode) + " " + node.Name);
                node.RemoveAll();
                ((XmlElement)node).IsEmpty = false;
                if (!string.IsNullOrEmpty(Value))
                    node.AppendChild(node.OwnerDocument.CreateTextNode(Value));
                ContainerNode.FChildNodes = null;
            }
            else
            {
                node.Value = Value;
            }
            SetModified();
        }

        protected internal string GetXML()
        {
            return XNode.OuterXml;
        }

        // ---- methods of IXMLNode ----

        public IXMLNode AddChild([In] string TagName, [DefaultParameterValue(-1)] int Index)
        {
            XmlNode node = XNode;
            string prefix = XmlDom.ExtractPrefix(TagName);
            string uri;
            if (prefix.Length > 0)
                uri = node.GetNamespaceOfPrefix(prefix);
            else
            {
                uri = node.NamespaceURI;
                if (!string.IsNullOrEmpty(node.Prefix) && !string.IsNullOrEmpty(uri))
                    TagName = XmlDom.MakeNodeName(node.Prefix, TagName);
            }
            return InternalAddChild(TagName, uri ?? "", Index);
        }

        public IXMLNode AddChild([In] string TagName, [In] string NamespaceURI, [DefaultParameterValue(false)] bool GenPrefix, [DefaultParameterValue(-1)] int Index)
        {
            string name = TagName;
            if (!XmlDom.IsPrefixed(TagName) && !string.IsNullOrEmpty(NamespaceURI))
            {
                string prefix = XNode.GetPrefixOfNamespace(NamespaceURI);
                if (string.IsNullOrEmpty(prefix) && GenPrefix && FDocument != null)
                {
                    prefix = FDocument.GeneratePrefix(this);
                    if (XElement != null)
                        DeclareNamespace(prefix, NamespaceURI);
                }
                name = XmlDom.MakeNodeName(prefix, TagName);
            }
            return InternalAddChild(name, NamespaceURI ?? "", Index);
        }

        /// <summary>Adds a child element wrapped by the given node class.</summary>
        public IXMLNode AddChild([In] string TagName, [In] string NamespaceURI, XmlNodeFactory NodeClass, [DefaultParameterValue(-1)] int Index)
        {
            return InternalAddChild(TagName, NamespaceURI ?? "", Index, NodeClass);
        }

        private IXMLNode InternalAddChild(string QualifiedName, string NamespaceURI, int Index, XmlNodeFactory NodeClass = null)
        {
            CheckReadOnly();
            XmlNode node = XNode;
            XmlDocument doc = node as XmlDocument ?? node.OwnerDocument;
            XmlElement element = doc.CreateElement(QualifiedName, NamespaceURI ?? "");
            IXMLNode child = NodeClass != null
                ? (IXMLNode)NodeClass.CreateInstance(ClrXmlDom.MakeNode(element), ContainerNode, FDocument)
                : ContainerNode.CreateChildNode(ClrXmlDom.MakeNode(element));
            if (Index < 0)
                ChildNodes.Add(child);
            else
                ChildNodes.Insert(Index, child);
            return child;
        }

        public IXMLNode CloneNode(bool Deep)
        {
            XmlNode clone = XNode.CloneNode(Deep);
            return (IXMLNode)Activator.CreateInstance(GetType(), ClrXmlDom.MakeNode(clone), null, FDocument);
        }

        public void DeclareNamespace([In] string Prefix, [In] string URI)
        {
            XmlElement element = XElement;
            if (element == null)
                throw new EXMLDocError(XmlDocStreams.Message(XmlConst.SNoAttributes));
            if (string.IsNullOrEmpty(Prefix))
                element.SetAttribute("xmlns", URI);
            else
                element.SetAttribute("xmlns:" + Prefix, URI);
            ResetAttributeNodes();
            SetModified();
        }

        /// <summary>Takes the prefix of a qualified tag, or the argument itself as the prefix.</summary>
        public string FindNamespaceURI([In] string TagOrPrefix)
        {
            string prefix = XmlDom.IsPrefixed(TagOrPrefix) ? XmlDom.ExtractPrefix(TagOrPrefix) : TagOrPrefix;
            return XNode.GetNamespaceOfPrefix(prefix ?? "");
        }

        /// <summary>The xmlns attribute, on this node or an ancestor, that declares the namespace.</summary>
        public IXMLNode FindNamespaceDecl([In] string NamespaceURI)
        {
            for (TXMLNode node = this; node != null; node = node.FParentNode)
            {
                XmlElement element = node.XElement;
                if (element == null)
                    continue;
                foreach (XmlAttribute attr in element.Attributes)
                    if ((attr.Prefix == "xmlns" || attr.Name == "xmlns") && attr.Value == NamespaceURI)
                    {
                        IXMLNodeList attrs = node.GetAttributeNodes();
                        return attrs.FindNode(attr.Name);
                    }
            }
            return null;
        }

        [return: OleVariant]
        public object GetAttributeNS([In] string AttrName, [In] string NamespaceURI)
        {
            XmlElement element = XElement;
            XmlAttribute attr = element?.GetAttributeNode(XmlDom.ExtractLocalName(AttrName), NamespaceURI ?? "");
            if (attr != null)
                return attr.Value;
            return (FDocument != null && (FDocument.Options & TXMLDocOptions.doAttrNull) != 0) ? Variants.Null() : (object)"";
        }

        public void SetAttributeNS([In] string AttrName, [In] string NamespaceURI, [In, OleVariant] object Value)
        {
            CheckReadOnly();
            XmlElement element = XElement;
            if (element == null)
                throw new EXMLDocError(XmlDocStreams.Message(XmlConst.SNoAttributes));
            string localName = XmlDom.ExtractLocalName(AttrName);
            if (Value == null || Variants.VarIsNull(Value))
            {
                element.RemoveAttribute(localName, NamespaceURI ?? "");
            }
            else
            {
                XmlAttribute attr = element.GetAttributeNode(localName, NamespaceURI ?? "");
                if (attr == null)
                {
                    attr = element.OwnerDocument.CreateAttribute(AttrName, NamespaceURI ?? "");
                    element.Attributes.Append(attr);
                }
                attr.Value = Variants.VarToWideStr(Value);
            }
            ResetAttributeNodes();
            SetModified();
        }

        public bool HasAttribute([In] string Name)
        {
            XmlElement element = XElement;
            return element != null && element.HasAttribute(Name);
        }

        public bool HasAttribute([In] string Name, [In] string NamespaceURI)
        {
            XmlElement element = XElement;
            return element != null && element.HasAttribute(XmlDom.ExtractLocalName(Name), NamespaceURI ?? "");
        }

        public IXMLNode NextSibling()
        {
            return FParentNode == null ? null : FParentNode.GetChildNodes().FindSibling(this, 1);
        }

        public IXMLNode PreviousSibling()
        {
            return FParentNode == null ? null : FParentNode.GetChildNodes().FindSibling(this, -1);
        }

        public void Normalize()
        {
            XNode.Normalize();
            Resync();
        }

        [return: OleVariant]
        public object GetChildValue([In, OleVariant] object IndexOrName)
        {
            return ChildNodes[IndexOrName].NodeValue;
        }

        public void SetChildValue([In, OleVariant] object IndexOrName, [In, OleVariant] object Value)
        {
            ChildNodes[IndexOrName].NodeValue = Value;
        }

        /// <summary>Forgets the cached child and attribute wrappers; they are rebuilt from the DOM.</summary>
        public void Resync()
        {
            ContainerNode.FChildNodes = null;
            FAttributeNodes = null;
        }

        /// <summary>Transforms this node with the stylesheet and gives the result as text.</summary>
        public void TransformNode([In] IXMLNode stylesheet, ref string output)
        {
            var xslt = new System.Xml.Xsl.XslCompiledTransform();
            xslt.Load(ClrXmlDom.GetCLRNode(stylesheet.DOMNode));
            StringWriter writer = new StringWriter();
            xslt.Transform(XNode, null, writer);
            output = writer.ToString();
        }

        public void TransformNode([In] IXMLNode stylesheet, [In] IXMLDocument output)
        {
            ((IDOMNodeEx)FDOMNode).transformNode(stylesheet.DOMNode, output.DOMDocument);
            output.Resync();
        }

        // ---- helpers the subclasses use ----

        /// <summary>Wraps a DOM child: a class registered for its tag, a document binding, or a plain node.</summary>
        protected internal virtual IXMLNode CreateChildNode([In] IDOMNode ADOMNode)
        {
            XmlNodeFactory nodeClass = null;
            if (ADOMNode.nodeType == 1)
            {
                XmlNode child = ClrXmlDom.GetCLRNode(ADOMNode);
                nodeClass = FindChildNodeClass(child.LocalName, child.Name, child.NamespaceURI);
                if (nodeClass == null && FDocument != null && XNode is XmlDocument)
                    nodeClass = FDocument.FindDocBinding(child.LocalName, child.Name, child.NamespaceURI);
            }
            if (nodeClass == null)
                nodeClass = XmlNodeFactory.Instance;
            return (IXMLNode)nodeClass.CreateInstance(ADOMNode, ContainerNode, FDocument);
        }

        protected internal virtual IXMLNode CreateAttributeNode([In] IDOMNode ADOMNode)
        {
            return (IXMLNode)XmlNodeFactory.Instance.CreateInstance(ADOMNode, this, FDocument);
        }

        private XmlNodeFactory FindChildNodeClass(string LocalName, string QualifiedName, string NamespaceURI)
        {
            List<ChildNodeClass> classes = ContainerNode.FChildNodeClasses;
            if (classes == null)
                return null;
            foreach (ChildNodeClass info in classes)
                if ((info.TagName == LocalName || info.TagName == QualifiedName)
                    && (string.IsNullOrEmpty(info.NamespaceURI) || info.NamespaceURI == NamespaceURI))
                    return info.NodeClass;
            return null;
        }

        protected internal void RegisterChildNode([In] string TagName, XmlNodeFactory ChildNodeClass, [In, DefaultParameterValue("")] string NamespaceURI)
        {
            TXMLNode container = ContainerNode;
            if (container.FChildNodeClasses == null)
                container.FChildNodeClasses = new List<ChildNodeClass>();
            container.FChildNodeClasses.Add(new ChildNodeClass { TagName = TagName, NamespaceURI = NamespaceURI ?? "", NodeClass = ChildNodeClass });
            container.FChildNodes = null;
        }

        protected internal void RegisterChildNodes(string[] ChildTagNames, XmlNodeFactory[] ChildNodeClasses)
        {
            if (ChildTagNames.Length != ChildNodeClasses.Length)
                throw new EXMLDocError(XmlDocStreams.Message(XmlConst.SMismatchedRegItems));
            for (int i = 0; i < ChildTagNames.Length; i++)
                RegisterChildNode(ChildTagNames[i], ChildNodeClasses[i], "");
        }

        /// <summary>A collection hosted on this node, holding the children with the item tag.</summary>
        protected internal TXMLNodeCollection CreateCollection(TXMLNodeCollection.XmlNodeCollectionFactory CollectionClass, Type ItemInterface, [In] string ItemTag, [In, DefaultParameterValue("")] string ItemNS)
        {
            TXMLNodeCollection collection = (TXMLNodeCollection)CollectionClass.NewHostedInstance(this, default(HostedMarker));
            collection.FItemInterface = ItemInterface;
            collection.FItemTag = ItemTag;
            collection.FItemNS = ItemNS ?? "";
            return collection;
        }

        protected internal bool HasChildNode([In] string ChildTag)
        {
            return GetChildNodes().FindNode(ChildTag) != null;
        }

        protected internal bool HasChildNode([In] string ChildTag, [In] string NamespaceURI)
        {
            return GetChildNodes().FindNode(ChildTag, NamespaceURI) != null;
        }

        protected internal void CheckReadOnly()
        {
            if (FReadOnly)
                throw new EXMLDocError(XmlDocStreams.Message(XmlConst.SNodeReadOnly));
        }

        internal void SetModified()
        {
            if (FDocument != null)
                FDocument.FModified = true;
        }

        internal void ResetAttributeNodes()
        {
            FAttributeNodes = null;
        }

        // ---- IXMLNodeAccess ----

        protected internal void CheckTextNode()
        {
            if (XNode is XmlElement && XNode.HasChildNodes && !GetIsTextElement())
                throw new EXMLDocError(XmlDocStreams.Message(XmlConst.SNotSingleTextNode));
        }

        protected internal void ClearDocumentRef()
        {
            FDocument = null;
        }

        protected internal IDOMElement DOMElement()
        {
            return FDOMNode as IDOMElement;
        }

        protected internal TXMLNode GetNodeObject()
        {
            return this;
        }

        protected internal int NestingLevel()
        {
            int level = 0;
            for (TXMLNode node = FParentNode; node != null; node = node.FParentNode)
                level++;
            return level;
        }

        protected internal void SetCollection([In] TXMLNodeCollection Value)
        {
            FCollection = Value;
        }

        protected internal void SetParentNode([In] TXMLNode Value)
        {
            FParentNode = Value;
        }

        void IXMLNodeAccess.CheckTextNode() => CheckTextNode();
        void IXMLNodeAccess.ClearDocumentRef() => ClearDocumentRef();
        IXMLNode IXMLNodeAccess.CreateAttributeNode(IDOMNode ADOMNode) => CreateAttributeNode(ADOMNode);
        IXMLNode IXMLNodeAccess.CreateChildNode(IDOMNode ADOMNode) => CreateChildNode(ADOMNode);
        IDOMElement IXMLNodeAccess.DOMElement() => DOMElement();
        TXMLNode IXMLNodeAccess.GetNodeObject() => GetNodeObject();
        bool IXMLNodeAccess.HasChildNode(string ChildTag) => HasChildNode(ChildTag);
        bool IXMLNodeAccess.HasChildNode(string ChildTag, string NamespaceURI) => HasChildNode(ChildTag, NamespaceURI);
        int IXMLNodeAccess.NestingLevel() => NestingLevel();
        void IXMLNodeAccess.SetCollection(TXMLNodeCollection Value) => SetCollection(Value);
        void IXMLNodeAccess.SetParentNode(TXMLNode Value) => SetParentNode(Value);

        // ---- IXMLNode accessors ----

        object IXMLNode.GetAttribute(string AttrName) => GetAttribute(AttrName);
        void IXMLNode.SetAttribute(string AttrName, object Value) => SetAttribute(AttrName, Value);
        IXMLNodeList IXMLNode.GetAttributeNodes() => GetAttributeNodes();
        IXMLNodeList IXMLNode.GetChildNodes() => GetChildNodes();
        IXMLNodeCollection IXMLNode.GetCollection() => GetCollection();
        IDOMNode IXMLNode.GetDOMNode() => GetDOMNode();
        bool IXMLNode.GetHasChildNodes() => GetHasChildNodes();
        bool IXMLNode.GetIsTextElement() => GetIsTextElement();
        string IXMLNode.GetLocalName() => GetLocalName();
        string IXMLNode.GetNamespaceURI() => GetNamespaceURI();
        string IXMLNode.GetNodeName() => GetNodeName();
        TNodeType IXMLNode.GetNodeType() => GetNodeType();
        object IXMLNode.GetNodeValue() => GetNodeValue();
        void IXMLNode.SetNodeValue(object Value) => SetNodeValue(Value);
        IXMLDocument IXMLNode.GetOwnerDocument() => GetOwnerDocument();
        IXMLNode IXMLNode.GetParentNode() => GetParentNode();
        string IXMLNode.GetPrefix() => GetPrefix();
        bool IXMLNode.GetReadOnly() => GetReadOnly();
        void IXMLNode.SetReadOnly(bool Value) => SetReadOnly(Value);
        string IXMLNode.GetText() => GetText();
        void IXMLNode.SetText(string Value) => SetText(Value);
        string IXMLNode.GetXML() => GetXML();

        /// <summary>The metaclass of TXMLNode: builds nodes around DOM nodes, or hosted on another node.</summary>
        [CLSCompliant(false), ComVisible(false)]
        public class XmlNodeFactory : ClassReference
        {
            public static XmlNodeFactory Instance;

            static XmlNodeFactory()
            {
                Instance = new XmlNodeFactory();
                RuntimeHelpers.RunClassConstructor(typeof(TXMLNode).TypeHandle);
            }

            public XmlNodeFactory()
            {
                FInstanceTypeHandle = typeof(TXMLNode).TypeHandle;
            }

            private static readonly Dictionary<Type, XmlNodeFactory> FOnDemand = new Dictionary<Type, XmlNodeFactory>();

            /// <summary>The metaclass of a node class that declares no factory of its own.</summary>
            internal static XmlNodeFactory ForType(Type NodeClass)
            {
                lock (FOnDemand)
                {
                    XmlNodeFactory factory;
                    if (!FOnDemand.TryGetValue(NodeClass, out factory))
                    {
                        factory = typeof(TXMLNodeCollection).IsAssignableFrom(NodeClass) ? new TXMLNodeCollection.XmlNodeCollectionFactory() : new XmlNodeFactory();
                        factory.FInstanceTypeHandle = NodeClass.TypeHandle;
                        factory.FClassParent = Instance;
                        FOnDemand.Add(NodeClass, factory);
                    }
                    return factory;
                }
            }

            public virtual object CreateInstance([In] IDOMNode ADOMNode, [In] TXMLNode AParentNode, [In] TXMLDocument OwnerDoc)
            {
                return NewInstance(ADOMNode, AParentNode, OwnerDoc);
            }

            /// <summary>Creates an instance of this class around a DOM node.</summary>
            public virtual object NewInstance([In] IDOMNode ADOMNode, [In] TXMLNode AParentNode, [In] TXMLDocument OwnerDoc)
            {
                return Activator.CreateInstance(InstanceType(), ADOMNode, AParentNode, OwnerDoc);
            }

            /// <summary>Creates an instance of this class hosted on another node (its CreateHosted constructor).</summary>
            public virtual object NewHostedInstance(TXMLNode HostNode, [In, DefaultParameterValue(((HostedMarker)0))] HostedMarker Marker)
            {
                foreach (ConstructorInfo ctor in InstanceType().GetConstructors())
                {
                    ParameterInfo[] parameters = ctor.GetParameters();
                    if (parameters.Length == 2 && parameters[0].ParameterType == typeof(TXMLNode) && parameters[1].ParameterType.IsEnum)
                        return ctor.Invoke(new object[] { HostNode, Enum.ToObject(parameters[1].ParameterType, (int)Marker) });
                }
                throw new EXMLDocError(XmlDocStreams.Message(XmlConst.SNotOnHostedNode));
            }
        }
    }

    /// <summary>The child or attribute list of a node, or the item list of a collection.</summary>
    public class TXMLNodeList : IXMLNodeList
    {
        internal enum ListKind
        {
            Children,
            Attributes,
            Items
        }

        private readonly TXMLNode FOwner;
        private readonly ListKind FKind;
        private readonly List<IXMLNode> FList = new List<IXMLNode>();
        private int FUpdateCount;

        internal TXMLNodeList(TXMLNode AOwner, ListKind AKind)
        {
            FOwner = AOwner;
            FKind = AKind;
            XmlNode node = AOwner.XNode;
            if (AKind == ListKind.Children)
            {
                foreach (XmlNode child in node.ChildNodes)
                    FList.Add(Adopt(AOwner.CreateChildNode(ClrXmlDom.MakeNode(child))));
            }
            else if (AKind == ListKind.Attributes)
            {
                if (node.Attributes != null)
                    foreach (XmlAttribute attr in node.Attributes)
                        FList.Add(AOwner.CreateAttributeNode(ClrXmlDom.MakeNode(attr)));
            }
            else
            {
                TXMLNodeCollection collection = (TXMLNodeCollection)AOwner;
                IXMLNodeList children = collection.ContainerNode.GetChildNodes();
                for (int i = 0; i < children.Count; i++)
                {
                    IXMLNode child = children.Get(i);
                    if (collection.IsCollectionItem(child))
                    {
                        FList.Add(child);
                        if (child is TXMLNode item)
                            item.FCollection = collection;
                    }
                }
            }
        }

        private IXMLNode Adopt(IXMLNode Node)
        {
            if (Node is TXMLNode node)
                node.FParentNode = FOwner;
            return Node;
        }

        private static XmlNode DomOf(IXMLNode Node)
        {
            return ClrXmlDom.GetCLRNode(Node.DOMNode);
        }

        private TXMLNodeList Target => FKind == ListKind.Items ? (TXMLNodeList)((TXMLNodeCollection)FOwner).ContainerNode.GetChildNodes() : this;

        private void Changed()
        {
            FOwner.SetModified();
            if (FKind == ListKind.Attributes)
                FOwner.ResetAttributeNodes();
        }

        public int Count => FList.Count;

        public int UpdateCount => FUpdateCount;

        public IXMLNode this[[In, OleVariant] object IndexOrName]
        {
            get
            {
                if (IndexOrName is string name)
                {
                    IXMLNode node = FindNode(name);
                    if (node == null)
                    {
                        TXMLDocument doc = FOwner.FDocument;
                        if (FKind == ListKind.Children && doc != null && (doc.Options & TXMLDocOptions.doNodeAutoCreate) != 0)
                            node = FOwner.AddChild(name, -1);
                        else
                            throw new EXMLDocError(XmlDocStreams.Message(XmlConst.SNodeNotFound) + " " + name);
                    }
                    return node;
                }
                return Get(Convert.ToInt32(IndexOrName));
            }
        }

        public IXMLNode Get(int Index)
        {
            if (Index < 0 || Index >= FList.Count)
                throw new EXMLDocError("No node at index " + Index);
            return FList[Index];
        }

        public IXMLNode First()
        {
            return FList.Count > 0 ? FList[0] : null;
        }

        public IXMLNode Last()
        {
            return FList.Count > 0 ? FList[FList.Count - 1] : null;
        }

        public int IndexOf([In] IXMLNode Node)
        {
            if (Node == null)
                return -1;
            int index = FList.IndexOf(Node);
            if (index >= 0)
                return index;
            XmlNode dom = DomOf(Node);
            for (int i = 0; i < FList.Count; i++)
                if (ReferenceEquals(DomOf(FList[i]), dom))
                    return i;
            return -1;
        }

        /// <summary>A child named so; an unprefixed name also finds a prefixed child in the owner's namespace.</summary>
        public int IndexOf([In] string Name)
        {
            bool prefixed = XmlDom.IsPrefixed(Name);
            string uri = prefixed ? null : FOwner.XNode.NamespaceURI;
            for (int i = 0; i < FList.Count; i++)
            {
                IXMLNode node = FList[i];
                if (node.NodeName == Name)
                    return i;
                if (!prefixed && node.LocalName == Name && XmlDom.SameNamespace(node.NamespaceURI, uri) && uri.Length > 0)
                    return i;
            }
            return -1;
        }

        public int IndexOf([In] string Name, [In] string NamespaceURI)
        {
            string localName = XmlDom.ExtractLocalName(Name);
            for (int i = 0; i < FList.Count; i++)
                if (FList[i].LocalName == localName && XmlDom.SameNamespace(FList[i].NamespaceURI, NamespaceURI))
                    return i;
            return -1;
        }

        public IXMLNode FindNode(string NodeName)
        {
            int index = IndexOf(NodeName);
            return index < 0 ? null : FList[index];
        }

        public IXMLNode FindNode(string NodeName, string NamespaceURI)
        {
            int index = IndexOf(NodeName, NamespaceURI);
            return index < 0 ? null : FList[index];
        }

        /// <summary>The first node that supports the given interface.</summary>
        public IXMLNode FindNode(Type ChildNodeType)
        {
            foreach (IXMLNode node in FList)
                if (ChildNodeType.IsInstanceOfType(node))
                    return node;
            return null;
        }

        public IXMLNode FindSibling([In] IXMLNode Node, int Delta)
        {
            int index = IndexOf(Node);
            if (index < 0)
                return null;
            index += Delta;
            return index >= 0 && index < FList.Count ? FList[index] : null;
        }

        public int Add([In] IXMLNode Node)
        {
            if (FKind == ListKind.Items)
            {
                Target.Add(Node);
                return IndexOf(Node);
            }
            Insert(-1, Node);
            return FList.Count - 1;
        }

        public void Insert(int Index, [In] IXMLNode Node)
        {
            if (FKind == ListKind.Items)
            {
                TXMLNodeList target = Target;
                target.Insert(Index < 0 || Index >= FList.Count ? -1 : target.IndexOf(FList[Index]), Node);
                return;
            }
            FOwner.CheckReadOnly();
            XmlNode owner = FOwner.XNode;
            XmlNode dom = DomOf(Node);
            XmlDocument doc = owner as XmlDocument ?? owner.OwnerDocument;
            if (dom.OwnerDocument != doc)
                dom = doc.ImportNode(dom, true);
            if (FKind == ListKind.Attributes)
            {
                ((XmlElement)owner).SetAttributeNode((XmlAttribute)dom);
                Changed();
                return;
            }
            if (dom.ParentNode != null)
                dom.ParentNode.RemoveChild(dom);
            if (Index < 0 || Index >= FList.Count)
            {
                owner.AppendChild(dom);
                FList.Add(Node);
            }
            else
            {
                owner.InsertBefore(dom, DomOf(FList[Index]));
                FList.Insert(Index, Node);
            }
            if (Node is TXMLNode node && ReferenceEquals(ClrXmlDom.GetCLRNode(node.FDOMNode), dom))
                node.FParentNode = FOwner;
            Changed();
        }

        public int Delete([In] int Index)
        {
            if (FKind == ListKind.Items)
                return Target.Remove(Get(Index)) < 0 ? -1 : Index;
            IXMLNode node = Get(Index);
            FOwner.CheckReadOnly();
            XmlNode dom = DomOf(node);
            if (FKind == ListKind.Attributes)
                ((XmlElement)FOwner.XNode).RemoveAttributeNode((XmlAttribute)dom);
            else if (dom.ParentNode != null)
                dom.ParentNode.RemoveChild(dom);
            FList.RemoveAt(Index);
            if (node is TXMLNode removed)
                removed.FParentNode = null;
            Changed();
            return Index;
        }

        public int Delete([In] string Name)
        {
            int index = IndexOf(Name);
            return index < 0 ? -1 : Delete(index);
        }

        public int Delete([In] string Name, [In] string NamespaceURI)
        {
            int index = IndexOf(Name, NamespaceURI);
            return index < 0 ? -1 : Delete(index);
        }

        public int Remove([In] IXMLNode Node)
        {
            int index = IndexOf(Node);
            if (index >= 0)
                Delete(index);
            return index;
        }

        public void Clear()
        {
            for (int i = FList.Count - 1; i >= 0; i--)
                Delete(i);
        }

        public IXMLNode ReplaceNode([In] IXMLNode OldNode, [In] IXMLNode NewNode)
        {
            int index = IndexOf(OldNode);
            if (index < 0)
                throw new EXMLDocError(XmlDocStreams.Message(XmlConst.SNodeNotFound));
            if (FKind == ListKind.Items)
                return Target.ReplaceNode(OldNode, NewNode);
            Delete(index);
            Insert(index, NewNode);
            return OldNode;
        }

        public void BeginUpdate()
        {
            FUpdateCount++;
        }

        public void EndUpdate()
        {
            if (FUpdateCount > 0)
                FUpdateCount--;
        }
    }

    /// <summary>A node that stands for the repeated children (with one tag) of its host.</summary>
    [TUnitName("Elrevia.Vcl.XmlDoc")]
    public class TXMLNodeCollection : TXMLNode, IXMLNodeCollection
    {
        internal Type FItemInterface;
        internal string FItemTag;
        internal string FItemNS = "";
        protected internal object FCollectionClassType;

        static TXMLNodeCollection()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.XmlDoc).TypeHandle);
        }

        public TXMLNodeCollection([In] IDOMNode ADOMNode, [In] TXMLNode AParentNode, [In] TXMLDocument OwnerDoc) : base(ADOMNode, AParentNode, OwnerDoc)
        {
        }

        [TIdentifier("CreateHosted")]
        public TXMLNodeCollection(TXMLNode HostNode, [In, DefaultParameterValue(default(HostedMarker))] HostedMarker HostKind) : base(HostNode, HostKind)
        {
        }

        [TIdentifier("CreateHosted")]
        public TXMLNodeCollection(TXMLNode HostNode, [In, DefaultParameterValue(default(SearchKind))] SearchKind Kind) : base(HostNode, Kind)
        {
        }

        internal virtual bool IsCollectionItem(IXMLNode Node)
        {
            if (Node.NodeType != TNodeType.ntElement)
                return false;
            if (string.IsNullOrEmpty(FItemTag))
                return true;
            if (Node.NodeName != FItemTag && Node.LocalName != FItemTag)
                return false;
            return string.IsNullOrEmpty(FItemNS) || XmlDom.SameNamespace(Node.NamespaceURI, FItemNS);
        }

        /// <summary>The items, read afresh from the children of the container node.</summary>
        protected internal IXMLNodeList List => new TXMLNodeList(this, TXMLNodeList.ListKind.Items);

        public int Count => GetCount();

        protected internal int GetCount()
        {
            return List.Count;
        }

        protected internal IXMLNode GetNode(int Index)
        {
            return List.Get(Index);
        }

        /// <summary>Adds an item element; -1 puts it after the last item.</summary>
        protected internal virtual IXMLNode AddItem(int Index)
        {
            IXMLNodeList items = List;
            TXMLNode container = ContainerNode;
            int position = -1;
            if (Index >= 0 && Index < items.Count)
                position = container.GetChildNodes().IndexOf(items.Get(Index));
            else if (items.Count > 0)
            {
                position = container.GetChildNodes().IndexOf(items.Last()) + 1;
                if (position >= container.GetChildNodes().Count)
                    position = -1;
            }
            IXMLNode item = string.IsNullOrEmpty(FItemNS)
                ? container.AddChild(FItemTag, position)
                : container.AddChild(FItemTag, FItemNS, false, position);
            if (item is TXMLNode node)
                node.FCollection = this;
            return item;
        }

        public void Clear()
        {
            List.Clear();
        }

        public void Delete(int Index)
        {
            List.Delete(Index);
        }

        public int Remove([In] IXMLNode AItem)
        {
            return List.Remove(AItem);
        }

        int IXMLNodeCollection.GetCount() => GetCount();
        IXMLNode IXMLNodeCollection.GetNode(int Index) => GetNode(Index);
        IXMLNode IXMLNodeCollection.this[int Index] => GetNode(Index);

        [CLSCompliant(false), ComVisible(false)]
        public class XmlNodeCollectionFactory : TXMLNode.XmlNodeFactory
        {
            public static new XmlNodeCollectionFactory Instance;

            static XmlNodeCollectionFactory()
            {
                Instance = new XmlNodeCollectionFactory();
                RuntimeHelpers.RunClassConstructor(typeof(TXMLNodeCollection).TypeHandle);
            }

            public XmlNodeCollectionFactory()
            {
                FInstanceTypeHandle = typeof(TXMLNodeCollection).TypeHandle;
                FClassParent = TXMLNode.XmlNodeFactory.Instance;
            }

            internal static new XmlNodeCollectionFactory ForType(Type CollectionClass)
            {
                return (XmlNodeCollectionFactory)TXMLNode.XmlNodeFactory.ForType(CollectionClass);
            }
        }
    }

    /// <summary>An XML document component: loads, builds and saves XML through a DOM vendor.</summary>
    [TUnitName("Elrevia.Vcl.XmlDoc")]
    public class TXMLDocument : Component, IXMLDocument, IXMLDocumentAccess
    {
        private struct DocBinding
        {
            internal string TagName;
            internal string NamespaceURI;
            internal TXMLNode.XmlNodeFactory NodeClass;
        }

        private readonly List<DocBinding> FDocBindings = new List<DocBinding>();
        private TDOMVendor FDOMVendor;
        private IDOMDocument FDOMDocument;
        private TXMLNode FDocumentNode;
        /// <summary>
        /// The default options here hold only doNodeAutoCreate and doAttrNull, unlike the library's
        /// TXMLDocument, which also starts with doAutoPrefix and doNamespaceDecl set.
        /// </summary>
        private TXMLDocOptions FOptions = TXMLDocOptions.doNodeAutoCreate | TXMLDocOptions.doAttrNull;
        private TParseOptions FParseOptions;
        private string FFileName = "";
        private string FNodeIndentStr = "  ";
        private TStrings FXML;
        private TStream FStream;
        private byte[] FXMLData;
        private TXMLDocumentSource FDocSource;
        private TAsyncEventHandler FOnAsyncLoad;
        private int FPrefixIndex;
        internal bool FModified;

        static TXMLDocument()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.XmlDoc).TypeHandle);
        }

        public TXMLDocument(Component AOwner)
        {
            TComponentHelper.Create(this, AOwner);
            AfterConstruction();
        }

        public TXMLDocument([In] string AFileName)
        {
            TComponentHelper.Create(this, null);
            FFileName = AFileName ?? "";
            if (FFileName.Length > 0)
                FDocSource = TXMLDocumentSource.xdsFile;
            AfterConstruction();
        }

        public TXMLDocument()
        {
            TComponentHelper.Create(this, null);
            AfterConstruction();
        }

        public virtual void AfterConstruction()
        {
        }

        public void Free()
        {
            Dispose();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && GetActive())
                SetActive(false);
            base.Dispose(disposing);
        }

        // ---- properties ----

        public bool Active { get => GetActive(); set => SetActive(value); }

        public TDOMVendor DOMVendor
        {
            get => FDOMVendor;
            set => FDOMVendor = value;
        }

        public IXMLNode DocumentElement { get => GetDocumentElement(); set => SetDocumentElement(value); }

        public IDOMDocument DOMDocument { get => GetDOMDocument(); set => SetDOMDocument(value); }

        public IDOMPersist DOMPersist => FDOMDocument as IDOMPersist;

        public IXMLNodeList ChildNodes => GetChildNodes();

        public IXMLNode Node => GetDocumentNode();

        public int AsyncLoadState => GetAsyncLoadState();

        public string Encoding { get => GetEncoding(); set => SetEncoding(value); }

        public string FileName { get => GetFileName(); set => SetFileName(value); }

        public bool Modified => GetModified();

        public string NodeIndentStr { get => GetNodeIndentStr(); set => SetNodeIndentStr(value); }

        public TXMLDocOptions Options { get => GetOptions(); set => SetOptions(value); }

        public TParseOptions ParseOptions { get => GetParseOptions(); set => SetParseOptions(value); }

        public string SchemaRef => GetSchemaRef();

        public string StandAlone { get => GetStandAlone(); set => SetStandAlone(value); }

        public string Version { get => GetVersion(); set => SetVersion(value); }

        public TStrings XML { get => GetXML(); set => SetXML(value); }

        // ---- activation and loading ----

        private XmlDocument Document => FDOMDocument == null ? null : (XmlDocument)ClrXmlDom.GetCLRNode(FDOMDocument);

        private void CheckActive()
        {
            if (!GetActive())
                throw new EXMLDocError(XmlDocStreams.Message(XmlConst.SNotActive));
        }

        protected internal virtual bool GetActive()
        {
            return FDOMDocument != null;
        }

        /// <summary>Opening creates the DOM document and loads it from the file, stream or XML text given.</summary>
        protected internal virtual void SetActive([In] bool Value)
        {
            if (Value == GetActive())
                return;
            if (Value)
            {
                if (FDOMVendor == null)
                    FDOMVendor = XmlDom.GetDOMVendor("");
                FDOMDocument = FDOMVendor.DOMImplementation().createDocument("", "", null);
                Document.PreserveWhitespace = (FParseOptions & TParseOptions.poPreserveWhiteSpace) != 0;
                try
                {
                    LoadData();
                }
                catch
                {
                    ReleaseDoc();
                    throw;
                }
                FDocumentNode = new TXMLNode(FDOMDocument, null, this);
                FModified = false;
                DoAfterOpen();
            }
            else
            {
                if (FModified && (FOptions & TXMLDocOptions.doAutoSave) != 0 && FFileName.Length > 0)
                    SaveToFile(FFileName);
                ReleaseDoc();
            }
        }

        private void ReleaseDoc()
        {
            FDocumentNode = null;
            FDOMDocument = null;
            FModified = false;
        }

        protected internal virtual void LoadData()
        {
            IDOMPersist persist = DOMPersist;
            switch (FDocSource)
            {
                case TXMLDocumentSource.xdsFile:
                    if (FFileName.Length > 0)
                        persist.load(FFileName);
                    break;
                case TXMLDocumentSource.xdsStream:
                    if (FStream != null)
                        persist.loadFromStream(XmlDocStreams.ReadAll(FStream));
                    break;
                case TXMLDocumentSource.xdsXMLData:
                    if (FXMLData != null && FXMLData.Length > 0)
                        persist.loadFromStream(new MemoryStream(FXMLData, false));
                    break;
                case TXMLDocumentSource.xdsXMLProperty:
                    if (FXML != null && !string.IsNullOrEmpty(FXML.Text))
                        persist.loadxml(FXML.Text);
                    break;
            }
        }

        protected internal virtual void DoAfterOpen()
        {
        }

        private void Reload(TXMLDocumentSource Source)
        {
            SetActive(false);
            FDocSource = Source;
            SetActive(true);
        }

        public void LoadFromFile([In, DefaultParameterValue("")] string AFileName)
        {
            if (!string.IsNullOrEmpty(AFileName))
                FFileName = AFileName;
            if (FFileName.Length == 0)
                throw new EXMLDocError(XmlDocStreams.Message(XmlConst.SMissingFileName));
            Reload(TXMLDocumentSource.xdsFile);
        }

        /// <summary>
        /// The EncodingType argument is ignored in this stub and the stream's bytes go to the DOM
        /// as they are, unlike the library, which takes the given encoding into account when
        /// reading the stream.
        /// </summary>
        public void LoadFromStream([In] TStream Stream, [DefaultParameterValue(TXMLEncodingType.xetUnknown)] TXMLEncodingType EncodingType)
        {
            FStream = Stream;
            try
            {
                Reload(TXMLDocumentSource.xdsStream);
            }
            finally
            {
                FStream = null;
            }
        }

        public void LoadFromXML([In] string XML)
        {
            GetXMLStrings().Text = XML;
            Reload(TXMLDocumentSource.xdsXMLProperty);
        }

        public void LoadFromXML([In] AnsiString XML)
        {
            FXMLData = XML.Data ?? new byte[0];
            Reload(TXMLDocumentSource.xdsXMLData);
        }

        public void Refresh()
        {
            if (FDocSource == TXMLDocumentSource.xdsNone || FDocSource == TXMLDocumentSource.xdsStream)
                throw new EXMLDocError(XmlDocStreams.Message(XmlConst.SNoRefresh));
            Reload(FDocSource);
        }

        public void Resync()
        {
            if (FDocumentNode != null)
                FDocumentNode.Resync();
        }

        // ---- saving ----

        private System.Text.Encoding SaveEncoding()
        {
            string name = GetEncoding();
            System.Text.Encoding encoding = string.IsNullOrEmpty(name) ? null : System.Text.Encoding.GetEncoding(name);
            return encoding == null || encoding is UTF8Encoding ? new UTF8Encoding(false) : encoding;
        }

        private void WriteTo(Stream Output)
        {
            CheckActive();
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Encoding = SaveEncoding();
            settings.Indent = (FOptions & TXMLDocOptions.doNodeAutoIndent) != 0;
            settings.IndentChars = FNodeIndentStr;
            using (XmlWriter writer = XmlWriter.Create(Output, settings))
                Document.Save(writer);
        }

        public virtual void SaveToFile([In, DefaultParameterValue("")] string AFileName)
        {
            if (string.IsNullOrEmpty(AFileName))
                AFileName = FFileName;
            if (string.IsNullOrEmpty(AFileName))
                throw new EXMLDocError(XmlDocStreams.Message(XmlConst.SMissingFileName));
            using (FileStream file = new FileStream(AFileName, FileMode.Create, FileAccess.Write))
                WriteTo(file);
            FModified = false;
        }

        public void SaveToStream([In] TStream Stream)
        {
            MemoryStream buffer = new MemoryStream();
            WriteTo(buffer);
            XmlDocStreams.WriteAll(Stream, buffer.ToArray());
        }

        public void SaveToXML(ref string XML)
        {
            MemoryStream buffer = new MemoryStream();
            WriteTo(buffer);
            XML = SaveEncoding().GetString(buffer.ToArray());
        }

        public void SaveToXML(ref AnsiString XML)
        {
            MemoryStream buffer = new MemoryStream();
            WriteTo(buffer);
            XML.Data = buffer.ToArray();
        }

        // ---- nodes ----

        public IXMLNode AddChild([In] string TagName)
        {
            return AddChild(TagName, "");
        }

        public IXMLNode AddChild([In] string TagName, [In] string NamespaceURI)
        {
            CheckActive();
            IXMLNode node = CreateElement(TagName, NamespaceURI);
            SetDocumentElement(node);
            return node;
        }

        public IXMLNode CreateElement([In] string TagOrData, [In] string NamespaceURI)
        {
            return CreateNode(TagOrData, TNodeType.ntElement, NamespaceURI);
        }

        /// <summary>A new node, not yet in the tree; an element gets the class bound to its tag.</summary>
        public IXMLNode CreateNode([In] string NameOrData, [DefaultParameterValue(TNodeType.ntElement)] TNodeType NodeType, [In, DefaultParameterValue("")] string AddlData)
        {
            CheckActive();
            XmlDocument doc = Document;
            XmlNode node;
            switch (NodeType)
            {
                case TNodeType.ntElement:
                    node = doc.CreateElement(NameOrData, AddlData ?? "");
                    break;
                case TNodeType.ntAttribute:
                    node = doc.CreateAttribute(NameOrData, AddlData ?? "");
                    break;
                case TNodeType.ntText:
                    node = doc.CreateTextNode(NameOrData);
                    break;
                case TNodeType.ntCData:
                    node = doc.CreateCDataSection(NameOrData);
                    break;
                case TNodeType.ntComment:
                    node = doc.CreateComment(NameOrData);
                    break;
                case TNodeType.ntProcessingInstr:
                    node = ClrXmlDom.GetCLRNode(FDOMDocument.createProcessingInstruction(NameOrData, AddlData ?? ""));
                    break;
                case TNodeType.ntEntityRef:
                    node = doc.CreateEntityReference(NameOrData);
                    break;
                case TNodeType.ntDocFragment:
                    node = doc.CreateDocumentFragment();
                    break;
                default:
                    throw new EXMLDocError(XmlDocStreams.Message(XmlConst.SInvalidNodeType));
            }
            return FDocumentNode.CreateChildNode(ClrXmlDom.MakeNode(node));
        }

        public string GeneratePrefix([In] IXMLNode Node)
        {
            string prefix;
            do
            {
                FPrefixIndex++;
                prefix = "NS" + FPrefixIndex;
            }
            while (!string.IsNullOrEmpty(ClrXmlDom.GetCLRNode(Node.DOMNode).GetNamespaceOfPrefix(prefix)));
            return prefix;
        }

        public bool IsEmptyDoc()
        {
            return !GetActive() || Document.DocumentElement == null;
        }

        public void RegisterDocBinding([In] string TagName, [TAliasType(typeof(TClass))] TClass DocNodeClass, [DefaultParameterValue("")] string NamespaceURI)
        {
            FDocBindings.Add(new DocBinding { TagName = TagName, NamespaceURI = NamespaceURI ?? "", NodeClass = (TXMLNode.XmlNodeFactory)DocNodeClass });
            if (FDocumentNode != null)
                FDocumentNode.Resync();
        }

        /// <summary>Binds the tag to the class and gives the document element, creating it when the document has none.</summary>
        public IXMLNode GetDocBinding([In] string TagName, [TAliasType(typeof(TClass))] TClass DocNodeClass, [DefaultParameterValue("")] string NamespaceURI)
        {
            RegisterDocBinding(XmlDom.ExtractLocalName(TagName), DocNodeClass, NamespaceURI);
            IXMLNode element = GetDocumentElement();
            if (element == null)
            {
                CheckActive();
                element = CreateElement(TagName, NamespaceURI ?? "");
                SetDocumentElement(element);
            }
            return element;
        }

        internal TXMLNode.XmlNodeFactory FindDocBinding(string LocalName, string QualifiedName, string NamespaceURI)
        {
            foreach (DocBinding binding in FDocBindings)
                if ((binding.TagName == LocalName || binding.TagName == QualifiedName)
                    && (string.IsNullOrEmpty(binding.NamespaceURI) || binding.NamespaceURI == NamespaceURI))
                    return binding.NodeClass;
            return null;
        }

        // ---- accessors ----

        protected internal int GetAsyncLoadState()
        {
            // Always 0 in this stub, which never asks the DOM, unlike the library, whose
            // AsyncLoadState reports the load state held by the DOM document.
            return 0;
        }

        protected internal IXMLNodeList GetChildNodes()
        {
            CheckActive();
            return FDocumentNode.ChildNodes;
        }

        protected internal IDOMDocument GetDOMDocument()
        {
            return FDOMDocument;
        }

        /// <summary>Gives the document a DOM document of its own; null closes it.</summary>
        protected internal void SetDOMDocument([In] IDOMDocument Value)
        {
            if (Value == null)
            {
                SetActive(false);
                return;
            }
            FDOMDocument = Value;
            FDocumentNode = new TXMLNode(FDOMDocument, null, this);
            FModified = false;
        }

        protected internal IXMLNode GetDocumentElement()
        {
            CheckActive();
            IXMLNodeList nodes = FDocumentNode.GetChildNodes();
            for (int i = 0; i < nodes.Count; i++)
                if (nodes.Get(i).NodeType == TNodeType.ntElement)
                    return nodes.Get(i);
            return null;
        }

        protected internal void SetDocumentElement([In] IXMLNode Value)
        {
            CheckActive();
            IXMLNode current = GetDocumentElement();
            IXMLNodeList nodes = FDocumentNode.GetChildNodes();
            if (current != null)
                nodes.Remove(current);
            if (Value != null)
                nodes.Add(Value);
        }

        protected internal IXMLNode GetDocumentNode()
        {
            CheckActive();
            return FDocumentNode;
        }

        private XmlDeclaration Declaration => Document == null ? null : Document.FirstChild as XmlDeclaration;

        private XmlDeclaration EnsureDeclaration()
        {
            CheckActive();
            XmlDeclaration declaration = Declaration;
            if (declaration == null)
            {
                declaration = Document.CreateXmlDeclaration("1.0", null, null);
                Document.InsertBefore(declaration, Document.FirstChild);
                FDocumentNode.Resync();
            }
            return declaration;
        }

        protected internal string GetEncoding()
        {
            return Declaration?.Encoding ?? "";
        }

        protected internal void SetEncoding([In] string Value)
        {
            EnsureDeclaration().Encoding = Value;
            FModified = true;
        }

        protected internal string GetFileName()
        {
            return FFileName;
        }

        protected internal void SetFileName([In] string Value)
        {
            if (Value == FFileName)
                return;
            FFileName = Value ?? "";
            if (FFileName.Length > 0)
                FDocSource = TXMLDocumentSource.xdsFile;
            if (GetActive())
                Reload(FDocSource);
        }

        protected internal bool GetModified()
        {
            return FModified;
        }

        protected internal string GetNodeIndentStr()
        {
            return FNodeIndentStr;
        }

        protected internal void SetNodeIndentStr([In] string Value)
        {
            FNodeIndentStr = Value ?? "";
        }

        protected internal TXMLDocOptions GetOptions()
        {
            return FOptions;
        }

        protected internal void SetOptions([In] TXMLDocOptions Value)
        {
            FOptions = Value;
        }

        protected internal TParseOptions GetParseOptions()
        {
            return FParseOptions;
        }

        protected internal void SetParseOptions([In] TParseOptions Value)
        {
            if (GetActive())
                throw new EXMLDocError(XmlDocStreams.Message(XmlConst.SNoDOMParseOptions));
            FParseOptions = Value;
        }

        /// <summary>The schema location named on the document element, if any.</summary>
        protected internal string GetSchemaRef()
        {
            XmlElement root = Document?.DocumentElement;
            if (root == null)
                return "";
            foreach (XmlAttribute attr in root.Attributes)
                if (attr.LocalName == "noNamespaceSchemaLocation" || attr.LocalName == "schemaLocation")
                {
                    string[] parts = attr.Value.Split(new[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
                    return parts.Length == 0 ? "" : parts[parts.Length - 1];
                }
            return "";
        }

        protected internal string GetStandAlone()
        {
            return Declaration?.Standalone ?? "";
        }

        protected internal void SetStandAlone([In] string Value)
        {
            EnsureDeclaration().Standalone = Value;
            FModified = true;
        }

        protected internal string GetVersion()
        {
            return Declaration?.Version ?? "";
        }

        /// <summary>Sets the version of the XML declaration, adding the declaration when there is none.</summary>
        protected internal void SetVersion([In] string Value)
        {
            XmlDeclaration declaration = Declaration;
            if (declaration == null || declaration.Version != Value)
            {
                CheckActive();
                XmlDeclaration replacement = Document.CreateXmlDeclaration(string.IsNullOrEmpty(Value) ? "1.0" : Value, declaration?.Encoding, declaration?.Standalone);
                if (declaration != null)
                    Document.ReplaceChild(replacement, declaration);
                else
                    Document.InsertBefore(replacement, Document.FirstChild);
                FDocumentNode.Resync();
                FModified = true;
            }
        }

        private TStrings GetXMLStrings()
        {
            if (FXML == null)
                FXML = new TStringList();
            return FXML;
        }

        protected internal TStrings GetXML()
        {
            TStrings lines = GetXMLStrings();
            if (GetActive())
            {
                string text = "";
                SaveToXML(ref text);
                lines.Text = text;
            }
            return lines;
        }

        protected internal void SetXML([In] TStrings Value)
        {
            GetXMLStrings().Text = Value == null ? "" : Value.Text;
            if (GetActive() || FDocSource == TXMLDocumentSource.xdsXMLProperty)
                Reload(TXMLDocumentSource.xdsXMLProperty);
            else
                FDocSource = TXMLDocumentSource.xdsXMLProperty;
        }

        protected internal void SetOnAsyncLoad([In] TAsyncEventHandler Value)
        {
            // The handler is only stored: this stub always loads synchronously and never calls it,
            // unlike the library, which raises OnAsyncLoad as an asynchronous load goes on.
            FOnAsyncLoad = Value;
        }

        int IXMLDocument.GetAsyncLoadState() => GetAsyncLoadState();
        IXMLNodeList IXMLDocument.GetChildNodes() => GetChildNodes();
        IDOMDocument IXMLDocument.GetDOMDocument() => GetDOMDocument();
        void IXMLDocument.SetDOMDocument(IDOMDocument Value) => SetDOMDocument(Value);
        IXMLNode IXMLDocument.GetDocumentElement() => GetDocumentElement();
        void IXMLDocument.SetDocumentElement(IXMLNode Value) => SetDocumentElement(Value);
        IXMLNode IXMLDocument.GetDocumentNode() => GetDocumentNode();
        string IXMLDocument.GetEncoding() => GetEncoding();
        void IXMLDocument.SetEncoding(string Value) => SetEncoding(Value);
        string IXMLDocument.GetFileName() => GetFileName();
        void IXMLDocument.SetFileName(string Value) => SetFileName(Value);
        bool IXMLDocument.GetModified() => GetModified();
        string IXMLDocument.GetNodeIndentStr() => GetNodeIndentStr();
        void IXMLDocument.SetNodeIndentStr(string Value) => SetNodeIndentStr(Value);
        TXMLDocOptions IXMLDocument.GetOptions() => GetOptions();
        void IXMLDocument.SetOptions(TXMLDocOptions Value) => SetOptions(Value);
        TParseOptions IXMLDocument.GetParseOptions() => GetParseOptions();
        void IXMLDocument.SetParseOptions(TParseOptions Value) => SetParseOptions(Value);
        string IXMLDocument.GetSchemaRef() => GetSchemaRef();
        string IXMLDocument.GetStandAlone() => GetStandAlone();
        void IXMLDocument.SetStandAlone(string Value) => SetStandAlone(Value);
        string IXMLDocument.GetVersion() => GetVersion();
        void IXMLDocument.SetVersion(string Value) => SetVersion(Value);
        TStrings IXMLDocument.GetXML() => GetXML();
        void IXMLDocument.SetXML(TStrings Value) => SetXML(Value);
        void IXMLDocument.SetOnAsyncLoad(TAsyncEventHandler Value) => SetOnAsyncLoad(Value);

        [CLSCompliant(false), ComVisible(false)]
        public class MetaTXMLDocument : ClassReference
        {
            public static MetaTXMLDocument Instance;

            static MetaTXMLDocument()
            {
                Instance = new MetaTXMLDocument();
                RuntimeHelpers.RunClassConstructor(typeof(TXMLDocument).TypeHandle);
            }

            public MetaTXMLDocument()
            {
                FInstanceTypeHandle = typeof(TXMLDocument).TypeHandle;
            }

            public virtual object Create(Component AOwner)
            {
                return new TXMLDocument(AOwner);
            }

            public virtual object Create([In] string AFileName)
            {
                return new TXMLDocument(AFileName);
            }

            public virtual object Create()
            {
                return new TXMLDocument();
            }
        }
    }
}
