/*
 * Exposes a collection of schema document-reference nodes on top of TXMLNodeCollection, typing
 * each stored item as IXMLSchemaDocRef. GetSchemaDocRef and the IXMLSchemaDocRefs indexer read the
 * inherited List and cast the entry, and that cast is the only logic the class adds. The remaining
 * members each forward to the same-named base method. Each also has an explicit IXMLNode or
 * IXMLNodeCollection implementation that calls the forwarder, so an interface call runs interface
 * member, then forwarder, then base. The static constructor makes the XmlSchema unit's type
 * initializer run before the class is first used.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Vcl;

namespace Elrevia.Vcl
{
    /// <summary>
    /// Listing IXMLNode and IXMLNodeCollection on this class makes C# map those interfaces here.
    /// The explicit members below are therefore the ones an interface call on a TXMLSchemaDocRefs
    /// reaches, ahead of any mapping inherited from TXMLNodeCollection.
    /// </summary>
    [Elrevia.Delphi.TUnitName("Elrevia.Vcl.XmlSchema")]
    public class TXMLSchemaDocRefs : TXMLNodeCollection, IXMLSchemaDocRefs, IXMLNode, IXMLNodeCollection
    {
        /// <summary>
        /// Indexes the inherited List directly rather than calling GetNode, then casts the entry.
        /// An entry that does not implement IXMLSchemaDocRef makes the cast throw
        /// InvalidCastException, and a null entry comes back as null. The method is virtual and
        /// both the explicit interface member and the IXMLSchemaDocRefs indexer call it, so an
        /// override in a subclass changes what both return.
        /// </summary>
        protected internal virtual IXMLSchemaDocRef GetSchemaDocRef(int Index)
        {
            IXMLSchemaDocRef Result  = (IXMLSchemaDocRef)List[Index];
            return Result;
        }
        /// <summary>
        /// Interface callers can't see the protected internal method above, so this explicit member
        /// is their route to it, and it still dispatches virtually.
        /// </summary>
        IXMLSchemaDocRef IXMLSchemaDocRefs.GetSchemaDocRef(int Index)
        {
            return GetSchemaDocRef(Index);
        }
        /// <summary>
        /// RunClassConstructor forces the static initializer of the XmlSchema unit type to run
        /// before the first use of this class. The runtime runs a type initializer at most once, so
        /// whatever it sets up is already in place for every constructor and method here.
        /// </summary>
        static TXMLSchemaDocRefs()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.XmlSchema).TypeHandle);
        }
        /// <summary>
        /// Wraps an existing DOM node. The node, parent and owner document go unchanged to the base
        /// constructor, and this class declares no fields of its own to set.
        /// </summary>
        public TXMLSchemaDocRefs([In] IDOMNode ADOMNode, [In] TXMLNode AParentNode, [In] TXMLDocument OwnerDoc) : 
                base(ADOMNode, AParentNode, OwnerDoc)
        {
        }
        /// <summary>
        /// The TIdentifier attribute gives this overload the name CreateHosted. HostNode and Kind
        /// go straight to the base; Kind defaults to default(SearchKind), the enum's zero value.
        /// </summary>
        [Elrevia.Delphi.TIdentifier("CreateHosted")]
        public TXMLSchemaDocRefs(TXMLNode HostNode, [In, DefaultParameterValue(default(SearchKind))] SearchKind Kind) : 
                base(HostNode, Kind)
        {
        }
        /// <summary>
        /// From here on, each protected internal method only calls the same-named base method and
        /// returns its result. Empty, null or out-of-range arguments therefore get whatever the
        /// base does with them; the Result local only names the return value.
        /// </summary>
        protected internal int GetCount()
        {
            int Result  = base.GetCount();
            return Result;
        }
        /// <summary>
        /// Each explicit interface member like this one calls the forwarder just above it, giving
        /// interface callers a path to members that are otherwise protected internal.
        /// </summary>
        int IXMLNodeCollection.GetCount()
        {
            return GetCount();
        }
        /// <summary>
        /// Returns the untyped node from the base. GetSchemaDocRef is the typed counterpart and
        /// reads List itself instead of calling this.
        /// </summary>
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
        /// Clear, Delete and Remove are pure pass-throughs, so what they do to the DOM and to List
        /// is decided entirely by the base.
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
        /// The int result comes from the base unchanged; this class attaches no meaning to it.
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
        /// <summary>
        /// The object result carries the OleVariant marker and is returned exactly as the base
        /// gives it, with no conversion here.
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
        /// IndexOrName accepts any object and is passed on unexamined; no type check on it happens
        /// in this class.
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
        /// Setters, like the getters, add no validation: AttrName and Value reach the base exactly
        /// as given.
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
        /// Index defaults to -1 through DefaultParameterValue and is passed on unchanged, so what
        /// -1 selects is decided by the base.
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
        /// <summary>
        /// The namespace overload likewise passes TagName, NamespaceURI, GenPrefix (default false)
        /// and Index (default -1) through untouched.
        /// </summary>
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
        /// Deep is passed on as given, and whether children are copied is left to the base.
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
        /// <summary>
        /// Sibling navigation is taken from the base, so a null or missing sibling is returned
        /// however the base reports it.
        /// </summary>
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
        /// The ref parameter lets the base write the transformed text into the caller's variable.
        /// No explicit IXMLNode member is declared here for this overload; only the IXMLDocument
        /// overload below is re-mapped in this class.
        /// </summary>
        protected internal void TransformNode([In] IXMLNode stylesheet, ref string output)
        {
            base.TransformNode(stylesheet, ref output);
        }
        protected internal void TransformNode([In] IXMLNode stylesheet, [In] IXMLDocument output)
        {
            base.TransformNode(stylesheet, output);
        }
        /// <summary>
        /// Routes the interface's document-output transform to the forwarder above, and through it
        /// to the base.
        /// </summary>
        void IXMLNode.TransformNode(IXMLNode stylesheet, IXMLDocument output)
        {
            TransformNode(stylesheet, output);
        }
        // // Interface properties over the accessor methods above.
        IXMLSchemaDocRef IXMLSchemaDocRefs.this[int Index] => GetSchemaDocRef(Index);
    }

}
