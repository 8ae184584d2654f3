/*
 * Specializes the schema doc-ref collection for include entries, typing items as
 * IXMLSchemaInclude. Add creates an item through the inherited AddItem with -1 and then sets its
 * SchemaLocation, while Insert passes the caller's position and leaves SchemaLocation alone.
 * GetItem and the IXMLSchemaIncludes indexer cast entries of the inherited List. GetSchemaDocRef
 * hides the parent's method with new but still forwards to it. The remaining members are
 * forwarders paired with explicit interface implementations, so an interface call passes through
 * this class's forwarder and then TXMLSchemaDocRefs's before reaching TXMLNodeCollection.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Vcl;

namespace Elrevia.Vcl
{
    /// <summary>
    /// Listing IXMLSchemaDocRefs, IXMLNode and IXMLNodeCollection again makes C# re-map them for
    /// this class, so the explicit members below take interface calls. The IXMLSchemaDocRefs
    /// indexer is not redeclared here. The explicit indexer inherited from TXMLSchemaDocRefs still
    /// takes part in that mapping and reads through that class's GetSchemaDocRef.
    /// </summary>
    [Elrevia.Delphi.TUnitName("Elrevia.Vcl.XmlSchema")]
    public class TXMLSchemaIncludes : TXMLSchemaDocRefs, IXMLSchemaIncludes, IXMLNodeCollection, IXMLNode, IXMLSchemaDocRefs
    {
        /// <summary>
        /// Passes -1 to AddItem, the same value AddChild uses as its default Index. It then casts
        /// the returned node and writes SchemaLocation onto it, so the caller receives an entry
        /// that already names its schema. For example, Add("common.xsd") runs AddItem(-1), casts
        /// the node, then sets its SchemaLocation to "common.xsd". If the node is not an
        /// IXMLSchemaInclude, the cast throws InvalidCastException before SchemaLocation is
        /// written. A null argument goes to the setter as is.
        /// </summary>
        protected internal IXMLSchemaInclude Add([In] string SchemaLocation)
        {
            IXMLSchemaInclude Result  = (IXMLSchemaInclude)AddItem(-1);
            Result.SchemaLocation = SchemaLocation;
            return Result;
        }
        /// <summary>
        /// Explicit IXMLSchemaIncludes entry point; interface callers need it because Add itself is
        /// protected internal.
        /// </summary>
        IXMLSchemaInclude IXMLSchemaIncludes.Add(string SchemaLocation)
        {
            return Add(SchemaLocation);
        }
        /// <summary>
        /// Differs from Add only in passing the caller's Index to AddItem and in never touching
        /// SchemaLocation. An inserted entry keeps whatever SchemaLocation its new node starts with
        /// until the caller sets it. Insert(-1) makes exactly the AddItem call that Add makes.
        /// </summary>
        protected internal IXMLSchemaInclude Insert(int Index)
        {
            IXMLSchemaInclude Result  = (IXMLSchemaInclude)AddItem(Index);
            return Result;
        }
        IXMLSchemaInclude IXMLSchemaIncludes.Insert(int Index)
        {
            return Insert(Index);
        }
        /// <summary>
        /// Reads List directly and casts to IXMLSchemaInclude: a non-include entry throws
        /// InvalidCastException, and a null entry comes back null. It is virtual and the
        /// IXMLSchemaIncludes indexer calls it, so an override changes both the interface GetItem
        /// and indexing. GetSchemaDocRef casts the same List position to IXMLSchemaDocRef instead.
        /// </summary>
        protected internal virtual IXMLSchemaInclude GetItem(int Index)
        {
            IXMLSchemaInclude Result  = (IXMLSchemaInclude)List[Index];
            return Result;
        }
        /// <summary>
        /// Gives interface callers the virtual GetItem, so an override in a subclass is honoured
        /// here too.
        /// </summary>
        IXMLSchemaInclude IXMLSchemaIncludes.GetItem(int Index)
        {
            return GetItem(Index);
        }
        /// <summary>
        /// Repeats the parent's forced run of the XmlSchema unit initializer. The runtime runs a
        /// type initializer at most once, so if the parent's request already triggered it, this one
        /// does nothing.
        /// </summary>
        static TXMLSchemaIncludes()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.XmlSchema).TypeHandle);
        }
        /// <summary>
        /// Takes the same arguments as the parent's DOM-wrapping constructor and hands them on
        /// unchanged; this class has no fields to set.
        /// </summary>
        public TXMLSchemaIncludes([In] IDOMNode ADOMNode, [In] TXMLNode AParentNode, [In] TXMLDocument OwnerDoc) : 
                base(ADOMNode, AParentNode, OwnerDoc)
        {
        }
        /// <summary>
        /// The CreateHosted overload: HostNode and Kind (defaulting to the zero SearchKind value)
        /// go straight to the parent's matching constructor.
        /// </summary>
        [Elrevia.Delphi.TIdentifier("CreateHosted")]
        public TXMLSchemaIncludes(TXMLNode HostNode, [In, DefaultParameterValue(default(SearchKind))] SearchKind Kind) : 
                base(HostNode, Kind)
        {
        }
        /// <summary>
        /// Declared new, so it hides the parent's virtual method rather than overriding it.
        /// base.GetSchemaDocRef is a non-virtual call into the TXMLSchemaDocRefs body, which casts
        /// List[Index] to IXMLSchemaDocRef. The result is the entry viewed as a doc ref,
        /// independent of GetItem and its cast.
        /// </summary>
        protected internal new IXMLSchemaDocRef GetSchemaDocRef(int Index)
        {
            IXMLSchemaDocRef Result  = base.GetSchemaDocRef(Index);
            return Result;
        }
        /// <summary>
        /// Re-maps IXMLSchemaDocRefs.GetSchemaDocRef for this class to the hiding method above,
        /// which still ends in the parent's implementation.
        /// </summary>
        IXMLSchemaDocRef IXMLSchemaDocRefs.GetSchemaDocRef(int Index)
        {
            return GetSchemaDocRef(Index);
        }
        /// <summary>
        /// Each pass-through from here calls the TXMLSchemaDocRefs forwarder of the same name,
        /// which in turn calls TXMLNodeCollection. IXMLNode.GetAttribute on an include collection,
        /// for example, runs this explicit member, this forwarder, the parent's forwarder, then the
        /// TXMLNodeCollection method.
        /// </summary>
        [return: Elrevia.Delphi.OleVariant]
        protected internal object GetAttribute([In] string AttrName)
        {
            object Result  = base.GetAttribute(AttrName);
            return Result;
        }
        object IXMLNode.GetAttribute(string AttrName)
        {
            return GetAttribute(AttrName);
        }
        protected internal IXMLNodeList GetAttributeNodes()
        {
            IXMLNodeList Result  = base.GetAttributeNodes();
            return Result;
        }
        IXMLNodeList IXMLNode.GetAttributeNodes()
        {
            return GetAttributeNodes();
        }
        protected internal IXMLNodeList GetChildNodes()
        {
            IXMLNodeList Result  = base.GetChildNodes();
            return Result;
        }
        IXMLNodeList IXMLNode.GetChildNodes()
        {
            return GetChildNodes();
        }
        /// <summary>
        /// IndexOrName reaches the base unexamined, exactly as in the parent.
        /// </summary>
        [return: Elrevia.Delphi.OleVariant]
        protected internal object GetChildValue([In, Elrevia.Delphi.OleVariant] object IndexOrName)
        {
            object Result  = base.GetChildValue(IndexOrName);
            return Result;
        }
        object IXMLNode.GetChildValue(object IndexOrName)
        {
            return GetChildValue(IndexOrName);
        }
        protected internal IXMLNodeCollection GetCollection()
        {
            IXMLNodeCollection Result  = base.GetCollection();
            return Result;
        }
        IXMLNodeCollection IXMLNode.GetCollection()
        {
            return GetCollection();
        }
        protected internal IDOMNode GetDOMNode()
        {
            IDOMNode Result  = base.GetDOMNode();
            return Result;
        }
        IDOMNode IXMLNode.GetDOMNode()
        {
            return GetDOMNode();
        }
        protected internal bool GetHasChildNodes()
        {
            bool Result  = base.GetHasChildNodes();
            return Result;
        }
        bool IXMLNode.GetHasChildNodes()
        {
            return GetHasChildNodes();
        }
        protected internal bool GetIsTextElement()
        {
            bool Result  = base.GetIsTextElement();
            return Result;
        }
        bool IXMLNode.GetIsTextElement()
        {
            return GetIsTextElement();
        }
        protected internal string GetLocalName()
        {
            string Result  = base.GetLocalName();
            return Result;
        }
        string IXMLNode.GetLocalName()
        {
            return GetLocalName();
        }
        protected internal string GetNamespaceURI()
        {
            string Result  = base.GetNamespaceURI();
            return Result;
        }
        string IXMLNode.GetNamespaceURI()
        {
            return GetNamespaceURI();
        }
        protected internal string GetNodeName()
        {
            string Result  = base.GetNodeName();
            return Result;
        }
        string IXMLNode.GetNodeName()
        {
            return GetNodeName();
        }
        protected internal TNodeType GetNodeType()
        {
            TNodeType Result  = base.GetNodeType();
            return Result;
        }
        TNodeType IXMLNode.GetNodeType()
        {
            return GetNodeType();
        }
        [return: Elrevia.Delphi.OleVariant]
        protected internal object GetNodeValue()
        {
            object Result  = base.GetNodeValue();
            return Result;
        }
        object IXMLNode.GetNodeValue()
        {
            return GetNodeValue();
        }
        protected internal IXMLDocument GetOwnerDocument()
        {
            IXMLDocument Result  = base.GetOwnerDocument();
            return Result;
        }
        IXMLDocument IXMLNode.GetOwnerDocument()
        {
            return GetOwnerDocument();
        }
        protected internal IXMLNode GetParentNode()
        {
            IXMLNode Result  = base.GetParentNode();
            return Result;
        }
        IXMLNode IXMLNode.GetParentNode()
        {
            return GetParentNode();
        }
        protected internal string GetPrefix()
        {
            string Result  = base.GetPrefix();
            return Result;
        }
        string IXMLNode.GetPrefix()
        {
            return GetPrefix();
        }
        protected internal bool GetReadOnly()
        {
            bool Result  = base.GetReadOnly();
            return Result;
        }
        bool IXMLNode.GetReadOnly()
        {
            return GetReadOnly();
        }
        protected internal string GetText()
        {
            string Result  = base.GetText();
            return Result;
        }
        string IXMLNode.GetText()
        {
            return GetText();
        }
        protected internal string GetXML()
        {
            string Result  = base.GetXML();
            return Result;
        }
        string IXMLNode.GetXML()
        {
            return GetXML();
        }
        /// <summary>
        /// Setters add no checks of their own; each argument travels through both forwarding layers
        /// unchanged.
        /// </summary>
        protected internal void SetAttribute([In] string AttrName, [In, Elrevia.Delphi.OleVariant] object Value)
        {
            base.SetAttribute(AttrName, Value);
        }
        void IXMLNode.SetAttribute(string AttrName, object Value)
        {
            SetAttribute(AttrName, Value);
        }
        protected internal void SetChildValue([In, Elrevia.Delphi.OleVariant] object IndexOrName, [In, Elrevia.Delphi.OleVariant] object Value)
        {
            base.SetChildValue(IndexOrName, Value);
        }
        void IXMLNode.SetChildValue(object IndexOrName, object Value)
        {
            SetChildValue(IndexOrName, Value);
        }
        protected internal void SetNodeValue([In, Elrevia.Delphi.OleVariant] object Value)
        {
            base.SetNodeValue(Value);
        }
        void IXMLNode.SetNodeValue(object Value)
        {
            SetNodeValue(Value);
        }
        protected internal void SetReadOnly([In] bool Value)
        {
            base.SetReadOnly(Value);
        }
        void IXMLNode.SetReadOnly(bool Value)
        {
            SetReadOnly(Value);
        }
        protected internal void SetText([In] string Value)
        {
            base.SetText(Value);
        }
        void IXMLNode.SetText(string Value)
        {
            SetText(Value);
        }
        /// <summary>
        /// The default Index of -1 is the same value Add gives AddItem, but here it goes to the
        /// parent's AddChild, not to AddItem.
        /// </summary>
        protected internal IXMLNode AddChild([In] string TagName, [DefaultParameterValue(-1)] int Index)
        {
            IXMLNode Result  = base.AddChild(TagName, Index);
            return Result;
        }
        IXMLNode IXMLNode.AddChild(string TagName, int Index)
        {
            return AddChild(TagName, Index);
        }
        protected internal IXMLNode AddChild([In] string TagName, [In] string NamespaceURI, [DefaultParameterValue(false)] bool GenPrefix, [DefaultParameterValue(-1)] int Index)
        {
            IXMLNode Result  = base.AddChild(TagName, NamespaceURI, GenPrefix, Index);
            return Result;
        }
        IXMLNode IXMLNode.AddChild(string TagName, string NamespaceURI, bool GenPrefix, int Index)
        {
            return AddChild(TagName, NamespaceURI, GenPrefix, Index);
        }
        /// <summary>
        /// Deep is passed through both layers as given.
        /// </summary>
        protected internal IXMLNode CloneNode(bool Deep)
        {
            IXMLNode Result  = base.CloneNode(Deep);
            return Result;
        }
        IXMLNode IXMLNode.CloneNode(bool Deep)
        {
            return CloneNode(Deep);
        }
        protected internal void DeclareNamespace([In] string Prefix, [In] string URI)
        {
            base.DeclareNamespace(Prefix, URI);
        }
        void IXMLNode.DeclareNamespace(string Prefix, string URI)
        {
            DeclareNamespace(Prefix, URI);
        }
        protected internal string FindNamespaceURI([In] string TagOrPrefix)
        {
            string Result  = base.FindNamespaceURI(TagOrPrefix);
            return Result;
        }
        string IXMLNode.FindNamespaceURI(string TagOrPrefix)
        {
            return FindNamespaceURI(TagOrPrefix);
        }
        protected internal IXMLNode FindNamespaceDecl([In] string NamespaceURI)
        {
            IXMLNode Result  = base.FindNamespaceDecl(NamespaceURI);
            return Result;
        }
        IXMLNode IXMLNode.FindNamespaceDecl(string NamespaceURI)
        {
            return FindNamespaceDecl(NamespaceURI);
        }
        [return: Elrevia.Delphi.OleVariant]
        protected internal object GetAttributeNS([In] string AttrName, [In] string NamespaceURI)
        {
            object Result  = base.GetAttributeNS(AttrName, NamespaceURI);
            return Result;
        }
        object IXMLNode.GetAttributeNS(string AttrName, string NamespaceURI)
        {
            return GetAttributeNS(AttrName, NamespaceURI);
        }
        protected internal bool HasAttribute([In] string Name)
        {
            bool Result  = base.HasAttribute(Name);
            return Result;
        }
        bool IXMLNode.HasAttribute(string Name)
        {
            return HasAttribute(Name);
        }
        protected internal bool HasAttribute([In] string Name, [In] string NamespaceURI)
        {
            bool Result  = base.HasAttribute(Name, NamespaceURI);
            return Result;
        }
        bool IXMLNode.HasAttribute(string Name, string NamespaceURI)
        {
            return HasAttribute(Name, NamespaceURI);
        }
        protected internal IXMLNode NextSibling()
        {
            IXMLNode Result  = base.NextSibling();
            return Result;
        }
        IXMLNode IXMLNode.NextSibling()
        {
            return NextSibling();
        }
        protected internal void Normalize()
        {
            base.Normalize();
        }
        void IXMLNode.Normalize()
        {
            Normalize();
        }
        protected internal IXMLNode PreviousSibling()
        {
            IXMLNode Result  = base.PreviousSibling();
            return Result;
        }
        IXMLNode IXMLNode.PreviousSibling()
        {
            return PreviousSibling();
        }
        protected internal void Resync()
        {
            base.Resync();
        }
        void IXMLNode.Resync()
        {
            Resync();
        }
        protected internal void SetAttributeNS([In] string AttrName, [In] string NamespaceURI, [In, Elrevia.Delphi.OleVariant] object Value)
        {
            base.SetAttributeNS(AttrName, NamespaceURI, Value);
        }
        void IXMLNode.SetAttributeNS(string AttrName, string NamespaceURI, object Value)
        {
            SetAttributeNS(AttrName, NamespaceURI, Value);
        }
        /// <summary>
        /// No explicit IXMLNode member is declared here for the ref string overload; only the
        /// IXMLDocument overload below gets one in this class.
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
            TransformNode(stylesheet, output);
        }
        /// <summary>
        /// The collection members come last but work the same way, each going through the parent's
        /// forwarder to TXMLNodeCollection. GetCount and GetNode give untyped results, while
        /// GetItem is the typed access.
        /// </summary>
        protected internal int GetCount()
        {
            int Result  = base.GetCount();
            return Result;
        }
        int IXMLNodeCollection.GetCount()
        {
            return GetCount();
        }
        protected internal IXMLNode GetNode(int Index)
        {
            IXMLNode Result  = base.GetNode(Index);
            return Result;
        }
        IXMLNode IXMLNodeCollection.GetNode(int Index)
        {
            return GetNode(Index);
        }
        /// <summary>
        /// Clear, Delete and Remove leave all changes to the base; nothing in this class tracks the
        /// entries they affect.
        /// </summary>
        protected internal void Clear()
        {
            base.Clear();
        }
        void IXMLNodeCollection.Clear()
        {
            Clear();
        }
        protected internal void Delete(int Index)
        {
            base.Delete(Index);
        }
        void IXMLNodeCollection.Delete(int Index)
        {
            Delete(Index);
        }
        /// <summary>
        /// The int from the parent chain is returned unchanged; its meaning is set in
        /// TXMLNodeCollection.
        /// </summary>
        protected internal int Remove([In] IXMLNode AItem)
        {
            int Result  = base.Remove(AItem);
            return Result;
        }
        int IXMLNodeCollection.Remove(IXMLNode AItem)
        {
            return Remove(AItem);
        }
        // // Interface properties over the accessor methods above.
        IXMLSchemaInclude IXMLSchemaIncludes.this[int Index] => GetItem(Index);
    }

}
