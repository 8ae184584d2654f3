// Stand-in for the runtime library's XmlDom unit (DOM interfaces, vendor registry, DOM over System.Xml), which can't be had; written from its callers.
namespace Elrevia.Vcl.Units
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using Elrevia.Vcl;

    public sealed class XmlDom
    {
        internal static readonly List<TDOMVendor> DOMVendors = new List<TDOMVendor>();

        static XmlDom()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(XmlConst).TypeHandle);
            Initialize();
        }

        public static void Initialize()
        {
        }

        public static void RegisterDOMVendor(TDOMVendor Vendor)
        {
            if (Vendor != null && !DOMVendors.Contains(Vendor))
                DOMVendors.Add(Vendor);
        }

        public static void UnRegisterDOMVendor(TDOMVendor Vendor)
        {
            DOMVendors.Remove(Vendor);
        }

        /// <summary>An empty description gives the first registered vendor (the System.Xml one).</summary>
        public static TDOMVendor GetDOMVendor(string VendorDesc)
        {
            RuntimeHelpers.RunClassConstructor(typeof(ClrXmlDom).TypeHandle);
            // The library's GetDOMVendor first replaces an empty description with the
            // DefaultDOMVendor setting and takes the first registered vendor only when that
            // setting is also empty. This stub has no such setting, so an empty or null
            // description always returns the first vendor in DOMVendors.
            foreach (TDOMVendor vendor in DOMVendors)
                if (string.IsNullOrEmpty(VendorDesc) || string.Equals(vendor.Description(), VendorDesc, StringComparison.OrdinalIgnoreCase))
                    return vendor;
            throw new DOMException(Elrevia.Delphi.Units.System.LoadResString(typeof(XmlConst), XmlConst.SNoMatchingDOMVendor) + " " + VendorDesc);
        }

        public static bool IsPrefixed(string AName)
        {
            return AName != null && AName.IndexOf(':') >= 0;
        }

        public static string MakeNodeName(string Prefix, string LocalName)
        {
            return string.IsNullOrEmpty(Prefix) ? LocalName : Prefix + ":" + LocalName;
        }

        public static string ExtractLocalName(string AName)
        {
            int i = AName == null ? -1 : AName.IndexOf(':');
            return i < 0 ? AName : AName.Substring(i + 1);
        }

        public static string ExtractPrefix(string AName)
        {
            int i = AName == null ? -1 : AName.IndexOf(':');
            return i < 0 ? "" : AName.Substring(0, i);
        }

        public static bool SameNamespace(string URI1, string URI2)
        {
            return string.Equals(URI1 ?? "", URI2 ?? "", StringComparison.Ordinal);
        }
    }
}

namespace Elrevia.Vcl
{
    using System;
    using System.IO;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Xml;
    using Elrevia.Delphi;
    using Elrevia.Vcl.Units;

    public class DOMException : Exception
    {
        public DOMException(string Msg) : base(Msg)
        {
        }
    }

    public interface IDOMNodeList
    {
        [System.Runtime.CompilerServices.IndexerName("item")]
        IDOMNode this[int index] { get; }
        int length { get; }
    }

    public interface IDOMAttr : IDOMNode
    {
    }

    public interface IDOMComment : IDOMCharacterData
    {
    }

    public interface IDOMCDATASection : IDOMText
    {
    }

    public interface IDOMDocumentFragment : IDOMNode
    {
    }

    public interface IDOMDocumentType : IDOMNode
    {
    }

    public interface IDOMEntityReference : IDOMNode
    {
    }

    public interface IDOMProcessingInstruction : IDOMNode
    {
    }

    /// <summary>A registered DOM implementation; TXMLDocument.DOMVendor holds one.</summary>
    public abstract class TDOMVendor
    {
        public abstract string Description();
        public abstract IDOMImplementation DOMImplementation();

        public void Free()
        {
        }
    }

    /// <summary>The vendor over System.Xml, registered by the ClrXmlDom unit.</summary>
    public class TCLRDOMImplementationFactory : TDOMVendor, IDOMImplementation
    {
        public override string Description()
        {
            return ClrXmlDom.SCLRXML;
        }

        public override IDOMImplementation DOMImplementation()
        {
            return this;
        }

        WordBool IDOMImplementation.hasFeature(string feature, string version)
        {
            return new XmlDocument().Implementation.HasFeature(feature, version);
        }

        IDOMDocumentType IDOMImplementation.createDocumentType(string qualifiedName, string publicId, string systemId)
        {
            XmlDocument doc = new XmlDocument();
            return (IDOMDocumentType)ClrXmlDom.MakeNode(doc.CreateDocumentType(qualifiedName, publicId, systemId, null));
        }

        IDOMDocument IDOMImplementation.createDocument(string namespaceURI, string qualifiedName, IDOMDocumentType doctype)
        {
            XmlDocument doc = new XmlDocument();
            if (doctype != null)
                doc.AppendChild(doc.ImportNode(ClrXmlDom.GetCLRNode(doctype), true));
            if (!string.IsNullOrEmpty(qualifiedName))
                doc.AppendChild(doc.CreateElement(qualifiedName, namespaceURI ?? ""));
            return (IDOMDocument)ClrXmlDom.MakeNode(doc);
        }
    }

    /// <summary>Wraps one System.Xml node; the subclasses add the interface of each node kind.</summary>
    public class TCLRDOMNode : IDOMNode, IDOMNodeEx, IDOMNodeSelect, XmlNodeRef
    {
        protected internal XmlNode FXmlNode;

        public TCLRDOMNode(XmlNode ANode)
        {
            FXmlNode = ANode;
        }

        public XmlNode GetXMLDOMNode()
        {
            return FXmlNode;
        }

        public override bool Equals(object obj)
        {
            return obj is TCLRDOMNode other && ReferenceEquals(other.FXmlNode, FXmlNode);
        }

        public override int GetHashCode()
        {
            return FXmlNode == null ? 0 : FXmlNode.GetHashCode();
        }

        public ushort nodeType
        {
            get
            {
                int i = Array.IndexOf(ClrXmlDom.NodeTypeMap, FXmlNode.NodeType);
                return i >= 0 ? (ushort)(i + 1) : MapOtherType();
            }
        }

        private ushort MapOtherType()
        {
            switch (FXmlNode.NodeType)
            {
                case XmlNodeType.Whitespace:
                case XmlNodeType.SignificantWhitespace:
                    return 3;
                case XmlNodeType.XmlDeclaration:
                    return 7;
                default:
                    return 0;
            }
        }

        public string namespaceURI => FXmlNode.NamespaceURI;

        public IDOMNamedNodeMap attributes => FXmlNode.Attributes == null ? null : ClrXmlDom.MakeNamedNodeMap(FXmlNode.Attributes);

        public IDOMNode insertBefore(IDOMNode newChild, IDOMNode refChild)
        {
            return ClrXmlDom.MakeNode(FXmlNode.InsertBefore(ClrXmlDom.GetCLRNode(newChild), refChild == null ? null : ClrXmlDom.GetCLRNode(refChild)));
        }

        public IDOMNode replaceChild(IDOMNode newChild, IDOMNode oldChild)
        {
            return ClrXmlDom.MakeNode(FXmlNode.ReplaceChild(ClrXmlDom.GetCLRNode(newChild), ClrXmlDom.GetCLRNode(oldChild)));
        }

        public IDOMNode removeChild(IDOMNode childNode)
        {
            return ClrXmlDom.MakeNode(FXmlNode.RemoveChild(ClrXmlDom.GetCLRNode(childNode)));
        }

        public IDOMNode appendChild(IDOMNode newChild)
        {
            return ClrXmlDom.MakeNode(FXmlNode.AppendChild(ClrXmlDom.GetCLRNode(newChild)));
        }

        public WordBool hasChildNodes()
        {
            return FXmlNode.HasChildNodes;
        }

        public IDOMNode cloneNode(WordBool deep)
        {
            return ClrXmlDom.MakeNode(FXmlNode.CloneNode(deep));
        }

        public void normalize()
        {
            FXmlNode.Normalize();
        }

        public WordBool supports(string feature, string version)
        {
            return FXmlNode.Supports(feature, version);
        }

        public void transformNode(IDOMNode stylesheet, IDOMDocument output)
        {
            var xslt = new System.Xml.Xsl.XslCompiledTransform();
            xslt.Load(ClrXmlDom.GetCLRNode(stylesheet));
            XmlDocument target = (XmlDocument)ClrXmlDom.GetCLRNode(output);
            using (XmlWriter writer = target.CreateNavigator().AppendChild())
                xslt.Transform(FXmlNode, writer);
        }

        public IDOMNode selectNode(string nodePath)
        {
            return ClrXmlDom.MakeNode(FXmlNode.SelectSingleNode(nodePath));
        }

        public IDOMNodeList selectNodes(string nodePath)
        {
            return ClrXmlDom.MakeNodeList(FXmlNode.SelectNodes(nodePath));
        }

        [CLSCompliant(false), ComVisible(false)]
        public class TCLRDOMNodeFactory : ClassReference
        {
            public static TCLRDOMNodeFactory Instance;

            static TCLRDOMNodeFactory()
            {
                Instance = new TCLRDOMNodeFactory();
                RuntimeHelpers.RunClassConstructor(typeof(TCLRDOMNode).TypeHandle);
            }

            public TCLRDOMNodeFactory()
            {
                FInstanceTypeHandle = typeof(TCLRDOMNode).TypeHandle;
            }

            /// <summary>Builds the wrapper class this factory stands for around the given node.</summary>
            public virtual object CreateInstance(XmlNode ANode)
            {
                return Activator.CreateInstance(InstanceType(), ANode);
            }
        }
    }

    public class TCLRDOMCharacterData : TCLRDOMNode, IDOMCharacterData
    {
        public TCLRDOMCharacterData(XmlNode ANode) : base(ANode)
        {
        }

        private XmlCharacterData Data => (XmlCharacterData)FXmlNode;

        public string substringData(int offset, int count)
        {
            return Data.Substring(offset, count);
        }

        public void appendData(string data)
        {
            Data.AppendData(data);
        }

        public void insertData(int offset, string data)
        {
            Data.InsertData(offset, data);
        }

        public void deleteData(int offset, int count)
        {
            Data.DeleteData(offset, count);
        }

        public void replaceData(int offset, int count, string data)
        {
            Data.ReplaceData(offset, count, data);
        }
    }

    public class TCLRDOMText : TCLRDOMCharacterData, IDOMText
    {
        public TCLRDOMText(XmlNode ANode) : base(ANode)
        {
        }

        public IDOMText splitText(int offset)
        {
            return (IDOMText)ClrXmlDom.MakeNode(((XmlText)FXmlNode).SplitText(offset));
        }

        [CLSCompliant(false), ComVisible(false)]
        public class TCLRDOMTextFactory : TCLRDOMNode.TCLRDOMNodeFactory
        {
            public static new TCLRDOMTextFactory Instance;

            static TCLRDOMTextFactory()
            {
                Instance = new TCLRDOMTextFactory();
            }

            public TCLRDOMTextFactory()
            {
                FInstanceTypeHandle = typeof(TCLRDOMText).TypeHandle;
                FClassParent = TCLRDOMNode.TCLRDOMNodeFactory.Instance;
            }

            /// <summary>Whitespace nodes are not XmlText, so they get the character-data wrapper.</summary>
            public override object CreateInstance(XmlNode ANode)
            {
                return ANode is XmlText ? new TCLRDOMText(ANode) : (object)new TCLRDOMCharacterData(ANode);
            }
        }
    }

    public class TCLRDOMCDATASection : TCLRDOMText, IDOMCDATASection
    {
        public TCLRDOMCDATASection(XmlNode ANode) : base(ANode)
        {
        }

        [CLSCompliant(false), ComVisible(false)]
        public class TCLRDOMCDATASectionFactory : TCLRDOMNode.TCLRDOMNodeFactory
        {
            public static new TCLRDOMCDATASectionFactory Instance;

            static TCLRDOMCDATASectionFactory()
            {
                Instance = new TCLRDOMCDATASectionFactory();
            }

            public TCLRDOMCDATASectionFactory()
            {
                FInstanceTypeHandle = typeof(TCLRDOMCDATASection).TypeHandle;
                FClassParent = TCLRDOMNode.TCLRDOMNodeFactory.Instance;
            }
        }
    }

    public class TCLRDOMComment : TCLRDOMCharacterData, IDOMComment
    {
        public TCLRDOMComment(XmlNode ANode) : base(ANode)
        {
        }

        [CLSCompliant(false), ComVisible(false)]
        public class TCLRDOMCommentFactory : TCLRDOMNode.TCLRDOMNodeFactory
        {
            public static new TCLRDOMCommentFactory Instance;

            static TCLRDOMCommentFactory()
            {
                Instance = new TCLRDOMCommentFactory();
            }

            public TCLRDOMCommentFactory()
            {
                FInstanceTypeHandle = typeof(TCLRDOMComment).TypeHandle;
                FClassParent = TCLRDOMNode.TCLRDOMNodeFactory.Instance;
            }
        }
    }

    public class TCLRDOMAttr : TCLRDOMNode, IDOMAttr
    {
        public TCLRDOMAttr(XmlNode ANode) : base(ANode)
        {
        }

        [CLSCompliant(false), ComVisible(false)]
        public class TCLRDOMAttrFactory : TCLRDOMNode.TCLRDOMNodeFactory
        {
            public static new TCLRDOMAttrFactory Instance;

            static TCLRDOMAttrFactory()
            {
                Instance = new TCLRDOMAttrFactory();
            }

            public TCLRDOMAttrFactory()
            {
                FInstanceTypeHandle = typeof(TCLRDOMAttr).TypeHandle;
                FClassParent = TCLRDOMNode.TCLRDOMNodeFactory.Instance;
            }
        }
    }

    public class TCLRDOMElement : TCLRDOMNode, IDOMElement
    {
        public TCLRDOMElement(XmlNode ANode) : base(ANode)
        {
        }

        private XmlElement Element => (XmlElement)FXmlNode;

        public string getAttribute(string name)
        {
            return Element.GetAttribute(name);
        }

        public void setAttribute(string name, string value)
        {
            Element.SetAttribute(name, value);
        }

        public void removeAttribute(string name)
        {
            Element.RemoveAttribute(name);
        }

        public IDOMAttr getAttributeNode(string name)
        {
            return (IDOMAttr)ClrXmlDom.MakeNode(Element.GetAttributeNode(name));
        }

        public IDOMAttr setAttributeNode(IDOMAttr newAttr)
        {
            return (IDOMAttr)ClrXmlDom.MakeNode(Element.SetAttributeNode((XmlAttribute)ClrXmlDom.GetCLRNode(newAttr)));
        }

        public IDOMAttr removeAttributeNode(IDOMAttr oldAttr)
        {
            return (IDOMAttr)ClrXmlDom.MakeNode(Element.RemoveAttributeNode((XmlAttribute)ClrXmlDom.GetCLRNode(oldAttr)));
        }

        public IDOMNodeList getElementsByTagName(string name)
        {
            return ClrXmlDom.MakeNodeList(Element.GetElementsByTagName(name));
        }

        public string getAttributeNS(string namespaceURI, string localName)
        {
            return Element.GetAttribute(localName, namespaceURI);
        }

        public void setAttributeNS(string namespaceURI, string qulifiedName, string value)
        {
            XmlAttribute attr = Element.GetAttributeNode(XmlDom.ExtractLocalName(qulifiedName), namespaceURI ?? "");
            if (attr == null)
            {
                attr = Element.OwnerDocument.CreateAttribute(qulifiedName, namespaceURI ?? "");
                Element.Attributes.Append(attr);
            }
            attr.Value = value;
        }

        public void removeAttributeNS(string namespaceURI, string localName)
        {
            Element.RemoveAttribute(localName, namespaceURI);
        }

        public IDOMAttr getAttributeNodeNS(string namespaceURI, string localName)
        {
            return (IDOMAttr)ClrXmlDom.MakeNode(Element.GetAttributeNode(localName, namespaceURI));
        }

        public IDOMAttr setAttributeNodeNS(IDOMAttr newAttr)
        {
            return setAttributeNode(newAttr);
        }

        public IDOMNodeList getElementsByTagNameNS(string namespaceURI, string localName)
        {
            return ClrXmlDom.MakeNodeList(Element.GetElementsByTagName(localName, namespaceURI));
        }

        public WordBool hasAttribute(string name)
        {
            return Element.HasAttribute(name);
        }

        public WordBool hasAttributeNS(string namespaceURI, string localName)
        {
            return Element.HasAttribute(localName, namespaceURI);
        }

        [CLSCompliant(false), ComVisible(false)]
        public class TCLRDOMElementFactory : TCLRDOMNode.TCLRDOMNodeFactory
        {
            public static new TCLRDOMElementFactory Instance;

            static TCLRDOMElementFactory()
            {
                Instance = new TCLRDOMElementFactory();
            }

            public TCLRDOMElementFactory()
            {
                FInstanceTypeHandle = typeof(TCLRDOMElement).TypeHandle;
                FClassParent = TCLRDOMNode.TCLRDOMNodeFactory.Instance;
            }
        }
    }

    public class TCLRDOMEntityReference : TCLRDOMNode, IDOMEntityReference
    {
        public TCLRDOMEntityReference(XmlNode ANode) : base(ANode)
        {
        }

        [CLSCompliant(false), ComVisible(false)]
        public class TCLRDOMEntityReferenceFactory : TCLRDOMNode.TCLRDOMNodeFactory
        {
            public static new TCLRDOMEntityReferenceFactory Instance;

            static TCLRDOMEntityReferenceFactory()
            {
                Instance = new TCLRDOMEntityReferenceFactory();
            }

            public TCLRDOMEntityReferenceFactory()
            {
                FInstanceTypeHandle = typeof(TCLRDOMEntityReference).TypeHandle;
                FClassParent = TCLRDOMNode.TCLRDOMNodeFactory.Instance;
            }
        }
    }

    public class TCLRDOMEntity : TCLRDOMNode
    {
        public TCLRDOMEntity(XmlNode ANode) : base(ANode)
        {
        }

        [CLSCompliant(false), ComVisible(false)]
        public class TCLRDOMEntityFactory : TCLRDOMNode.TCLRDOMNodeFactory
        {
            public static new TCLRDOMEntityFactory Instance;

            static TCLRDOMEntityFactory()
            {
                Instance = new TCLRDOMEntityFactory();
            }

            public TCLRDOMEntityFactory()
            {
                FInstanceTypeHandle = typeof(TCLRDOMEntity).TypeHandle;
                FClassParent = TCLRDOMNode.TCLRDOMNodeFactory.Instance;
            }
        }
    }

    public class TCLRDOMProcessingInstruction : TCLRDOMNode, IDOMProcessingInstruction
    {
        public TCLRDOMProcessingInstruction(XmlNode ANode) : base(ANode)
        {
        }

        [CLSCompliant(false), ComVisible(false)]
        public class TCLRDOMProcessingInstructionFactory : TCLRDOMNode.TCLRDOMNodeFactory
        {
            public static new TCLRDOMProcessingInstructionFactory Instance;

            static TCLRDOMProcessingInstructionFactory()
            {
                Instance = new TCLRDOMProcessingInstructionFactory();
            }

            public TCLRDOMProcessingInstructionFactory()
            {
                FInstanceTypeHandle = typeof(TCLRDOMProcessingInstruction).TypeHandle;
                FClassParent = TCLRDOMNode.TCLRDOMNodeFactory.Instance;
            }
        }
    }

    public class TCLRDOMDocumentType : TCLRDOMNode, IDOMDocumentType
    {
        public TCLRDOMDocumentType(XmlNode ANode) : base(ANode)
        {
        }

        [CLSCompliant(false), ComVisible(false)]
        public class TCLRDOMDocumentTypeFactory : TCLRDOMNode.TCLRDOMNodeFactory
        {
            public static new TCLRDOMDocumentTypeFactory Instance;

            static TCLRDOMDocumentTypeFactory()
            {
                Instance = new TCLRDOMDocumentTypeFactory();
            }

            public TCLRDOMDocumentTypeFactory()
            {
                FInstanceTypeHandle = typeof(TCLRDOMDocumentType).TypeHandle;
                FClassParent = TCLRDOMNode.TCLRDOMNodeFactory.Instance;
            }
        }
    }

    public class TCLRDOMDocumentFragment : TCLRDOMNode, IDOMDocumentFragment
    {
        public TCLRDOMDocumentFragment(XmlNode ANode) : base(ANode)
        {
        }

        [CLSCompliant(false), ComVisible(false)]
        public class TCLRDOMDocumentFragmentFactory : TCLRDOMNode.TCLRDOMNodeFactory
        {
            public static new TCLRDOMDocumentFragmentFactory Instance;

            static TCLRDOMDocumentFragmentFactory()
            {
                Instance = new TCLRDOMDocumentFragmentFactory();
            }

            public TCLRDOMDocumentFragmentFactory()
            {
                FInstanceTypeHandle = typeof(TCLRDOMDocumentFragment).TypeHandle;
                FClassParent = TCLRDOMNode.TCLRDOMNodeFactory.Instance;
            }
        }
    }

    public class TCLRDOMNotation : TCLRDOMNode
    {
        public TCLRDOMNotation(XmlNode ANode) : base(ANode)
        {
        }

        [CLSCompliant(false), ComVisible(false)]
        public class TCLRDOMNotationFactory : TCLRDOMNode.TCLRDOMNodeFactory
        {
            public static new TCLRDOMNotationFactory Instance;

            static TCLRDOMNotationFactory()
            {
                Instance = new TCLRDOMNotationFactory();
            }

            public TCLRDOMNotationFactory()
            {
                FInstanceTypeHandle = typeof(TCLRDOMNotation).TypeHandle;
                FClassParent = TCLRDOMNode.TCLRDOMNodeFactory.Instance;
            }
        }
    }

    /// <summary>The document node; loads and saves through System.Xml.</summary>
    public class TCLRDOMDocument : TCLRDOMNode, IDOMDocument, IDOMPersist
    {
        public TCLRDOMDocument(XmlNode ANode) : base(ANode)
        {
        }

        protected internal XmlDocument Document => (XmlDocument)FXmlNode;

        public IDOMElement createElement(string tagName)
        {
            return (IDOMElement)ClrXmlDom.MakeNode(Document.CreateElement(tagName));
        }

        public IDOMDocumentFragment createDocumentFragment()
        {
            return (IDOMDocumentFragment)ClrXmlDom.MakeNode(Document.CreateDocumentFragment());
        }

        public IDOMText createTextNode(string data)
        {
            return (IDOMText)ClrXmlDom.MakeNode(Document.CreateTextNode(data));
        }

        public IDOMComment createComment(string data)
        {
            return (IDOMComment)ClrXmlDom.MakeNode(Document.CreateComment(data));
        }

        public IDOMCDATASection createCDATASection(string data)
        {
            return (IDOMCDATASection)ClrXmlDom.MakeNode(Document.CreateCDataSection(data));
        }

        public IDOMProcessingInstruction createProcessingInstruction(string target, string data)
        {
            XmlNode node = string.Equals(target, "xml", StringComparison.OrdinalIgnoreCase)
                ? (XmlNode)CreateDeclaration(data)
                : Document.CreateProcessingInstruction(target, data);
            return (IDOMProcessingInstruction)ClrXmlDom.MakeNode(node);
        }

        /// <summary>System.Xml keeps the "xml" processing instruction as a declaration node.</summary>
        private XmlDeclaration CreateDeclaration(string data)
        {
            XmlDocument scratch = new XmlDocument();
            scratch.LoadXml("<?xml " + data + "?><x/>");
            XmlDeclaration parsed = (XmlDeclaration)scratch.FirstChild;
            return Document.CreateXmlDeclaration(parsed.Version, string.IsNullOrEmpty(parsed.Encoding) ? null : parsed.Encoding, string.IsNullOrEmpty(parsed.Standalone) ? null : parsed.Standalone);
        }

        public IDOMAttr createAttribute(string name)
        {
            return (IDOMAttr)ClrXmlDom.MakeNode(Document.CreateAttribute(name));
        }

        public IDOMEntityReference createEntityReference(string name)
        {
            return (IDOMEntityReference)ClrXmlDom.MakeNode(Document.CreateEntityReference(name));
        }

        public IDOMNodeList getElementsByTagName(string tagName)
        {
            return ClrXmlDom.MakeNodeList(Document.GetElementsByTagName(tagName));
        }

        public IDOMNode importNode(IDOMNode importedNode, WordBool deep)
        {
            return ClrXmlDom.MakeNode(Document.ImportNode(ClrXmlDom.GetCLRNode(importedNode), deep));
        }

        public IDOMElement createElementNS(string namespaceURI, string qualifiedName)
        {
            return (IDOMElement)ClrXmlDom.MakeNode(Document.CreateElement(qualifiedName, namespaceURI ?? ""));
        }

        public IDOMAttr createAttributeNS(string namespaceURI, string qualifiedName)
        {
            return (IDOMAttr)ClrXmlDom.MakeNode(Document.CreateAttribute(qualifiedName, namespaceURI ?? ""));
        }

        public IDOMNodeList getElementsByTagNameNS(string namespaceURI, string localName)
        {
            return ClrXmlDom.MakeNodeList(Document.GetElementsByTagName(localName, namespaceURI));
        }

        public IDOMElement getElementById(string elementId)
        {
            return (IDOMElement)ClrXmlDom.MakeNode(Document.GetElementById(elementId));
        }

        public int asyncLoadState()
        {
            return 0;
        }

        public WordBool load([OleVariant] object source)
        {
            if (source is Stream stream)
                Document.Load(stream);
            else
                Document.Load(Convert.ToString(source));
            return true;
        }

        public WordBool loadFromStream(TStream stream)
        {
            return loadFromStream(XmlDocStreams.ReadAll(stream));
        }

        public WordBool loadxml(string Value)
        {
            Document.LoadXml(Value);
            return true;
        }

        public void save([OleVariant] object destination)
        {
            if (destination is Stream stream)
                Document.Save(stream);
            else
                Document.Save(Convert.ToString(destination));
        }

        public void saveToStream(TStream stream)
        {
            MemoryStream buffer = new MemoryStream();
            saveToStream(buffer);
            XmlDocStreams.WriteAll(stream, buffer.ToArray());
        }

        public void set_OnAsyncLoad(object Sender, TAsyncEventHandler EventHandler)
        {
        }

        public WordBool loadFromStream(Stream stream)
        {
            Document.Load(stream);
            return true;
        }

        public void saveToStream(Stream stream)
        {
            Document.Save(stream);
        }

        [CLSCompliant(false), ComVisible(false)]
        public class TCLRDOMDocumentFactory : TCLRDOMNode.TCLRDOMNodeFactory
        {
            public static new TCLRDOMDocumentFactory Instance;

            static TCLRDOMDocumentFactory()
            {
                Instance = new TCLRDOMDocumentFactory();
            }

            public TCLRDOMDocumentFactory()
            {
                FInstanceTypeHandle = typeof(TCLRDOMDocument).TypeHandle;
                FClassParent = TCLRDOMNode.TCLRDOMNodeFactory.Instance;
            }
        }
    }

    public class TCLRDOMNodeList : IDOMNodeList
    {
        private readonly XmlNodeList FNodeList;

        public TCLRDOMNodeList(XmlNodeList ANodeList)
        {
            FNodeList = ANodeList;
        }

        public IDOMNode this[int index] => ClrXmlDom.MakeNode(FNodeList[index]);

        public int length => FNodeList.Count;
    }

    public class TCLRDOMNamedNodeMap : IDOMNamedNodeMap
    {
        private readonly XmlNamedNodeMap FMap;

        public TCLRDOMNamedNodeMap(XmlNamedNodeMap AMap)
        {
            FMap = AMap;
        }

        public IDOMNode this[int index] => ClrXmlDom.MakeNode(FMap.Item(index));

        public int length => FMap.Count;

        public IDOMNode getNamedItem(string name)
        {
            return ClrXmlDom.MakeNode(FMap.GetNamedItem(name));
        }

        public IDOMNode setNamedItem(IDOMNode arg)
        {
            return ClrXmlDom.MakeNode(FMap.SetNamedItem(ClrXmlDom.GetCLRNode(arg)));
        }

        public IDOMNode removeNamedItem(string name)
        {
            return ClrXmlDom.MakeNode(FMap.RemoveNamedItem(name));
        }

        public IDOMNode getNamedItemNS(string namespaceURI, string localName)
        {
            return ClrXmlDom.MakeNode(FMap.GetNamedItem(localName, namespaceURI));
        }

        public IDOMNode setNamedItemNS(IDOMNode arg)
        {
            return setNamedItem(arg);
        }

        public IDOMNode removeNamedItemNS(string namespaceURI, string localName)
        {
            return ClrXmlDom.MakeNode(FMap.RemoveNamedItem(localName, namespaceURI));
        }
    }
}
