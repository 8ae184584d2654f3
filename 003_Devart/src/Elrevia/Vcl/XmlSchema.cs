/*
 * Defines two exception types for schema errors, two typed lists of attribute and element
 * definitions, and a base class for nodes inside an XML schema tree. Every class here has a static
 * constructor that forces the XmlSchema unit's type initializer to run before the class is first
 * used. The lists keep their storage, counting and locking in TInterfaceList and only add a cast
 * on typed reads. The schema node sends each IXMLNode call through an explicit interface member to
 * a protected internal method, which calls TXMLNode. It also finds its owning schema definition by
 * walking up the parent chain and tests maxOccurs values.
 */
namespace Elrevia.Vcl
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Elrevia.Delphi;

    /// <summary>
    /// A separate ESchemaError subtype, so a handler can catch it apart from ESchemaParse by type
    /// alone; it adds no fields, and each constructor hands its arguments straight to the base.
    /// </summary>
    [TUnitName("Elrevia.Vcl.XmlSchema")]
    public class ESchemaValidation : ESchemaError
    {
        /// <summary>
        /// RunClassConstructor runs the XmlSchema unit class's type initializer if it has not run
        /// yet, so the unit is set up even when this exception is the first type from it to be
        /// touched; the runtime runs a type initializer at most once, so the same call in the
        /// sibling classes costs nothing more.
        /// </summary>
        static ESchemaValidation()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.XmlSchema).TypeHandle);
        }

        public ESchemaValidation()
            : base()
        {
        }
        
        public ESchemaValidation(string message)
            : base(message)
        {
        }
        
        public ESchemaValidation(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }

    /// <summary>
    /// Has the same shape as ESchemaValidation but is a separate type, so catch clauses can tell
    /// the two schema error kinds apart; it holds no state of its own.
    /// </summary>
    [TUnitName("Elrevia.Vcl.XmlSchema")]
    public class ESchemaParse : ESchemaError
    {
        /// <summary>
        /// Does the same unit initialization as the other classes here, so throwing this exception
        /// first still leaves the XmlSchema unit initialized.
        /// </summary>
        static ESchemaParse()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.XmlSchema).TypeHandle);
        }

        public ESchemaParse()
            : base()
        {
        }
        
        public ESchemaParse(string message)
            : base(message)
        {
        }
        
        public ESchemaParse(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }

    /// <summary>
    /// A typed view over TInterfaceList. Items, count, capacity and the lock all live in the base.
    /// This class only adds GetAttributeDef and the IXMLAttributeDefList indexer, which cast the
    /// stored item to IXMLAttributeDef.
    /// </summary>
    [TUnitName("Elrevia.Vcl.XmlSchema")]
    public class TXMLAttributeDefList : TInterfaceList, IXMLAttributeDefList, IInterfaceList
    {
        /// <summary>
        /// Fetches the raw item through Get, then casts it. A null slot comes back as null, an item
        /// that does not implement IXMLAttributeDef throws InvalidCastException, and index range
        /// checks are left to base.Get.
        /// </summary>
        public IXMLAttributeDef GetAttributeDef([In] int Index)
        {
            IXMLAttributeDef _GetAttributeDef__result;
            _GetAttributeDef__result = ((IXMLAttributeDef)(Get(Index)));
            return _GetAttributeDef__result;
        }
        
        /// <summary>
        /// Ensures the XmlSchema unit is initialized before the first list of this type is created
        /// or used.
        /// </summary>
        static TXMLAttributeDefList()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.XmlSchema).TypeHandle);
        }
        
        public TXMLAttributeDefList()
            : base()
        {
        }
        
        /// <summary>
        /// This is protected internal, so only this assembly and subclasses call it directly; other
        /// callers reach it through IInterfaceList.Get below, and both paths end in base.Get.
        /// </summary>
        [return: IInterface()]
        protected internal object Get(int Index)
        {
            object _Get__result;
            _Get__result = base.Get(Index);
            return _Get__result;
        }
        
        /// <summary>
        /// The explicit interface member only forwards to the protected internal method, so a
        /// change to Get covers callers using the class and callers using the interface alike.
        /// </summary>
        object IInterfaceList.Get(int Index)
        {
            return this.Get(Index);
        }
        
        protected internal int GetCapacity()
        {
            int _GetCapacity__result;
            _GetCapacity__result = base.GetCapacity();
            return _GetCapacity__result;
        }
        
        int IInterfaceList.GetCapacity()
        {
            return this.GetCapacity();
        }
        
        protected internal int GetCount()
        {
            int _GetCount__result;
            _GetCount__result = base.GetCount();
            return _GetCount__result;
        }
        
        int IInterfaceList.GetCount()
        {
            return this.GetCount();
        }
        
        /// <summary>
        /// Replaces the item at Index through the base; any range check or release of the old item
        /// is whatever base.Put does.
        /// </summary>
        protected internal void Put(int Index, [In] [IInterface()] object Item)
        {
            base.Put(Index, Item);
        }
        
        void IInterfaceList.Put(int Index, object Item)
        {
            this.Put(Index, Item);
        }
        
        protected internal void SetCapacity(int NewCapacity)
        {
            base.SetCapacity(NewCapacity);
        }
        
        void IInterfaceList.SetCapacity(int NewCapacity)
        {
            this.SetCapacity(NewCapacity);
        }
        
        /// <summary>
        /// Forwards the new count to the base unchanged; what fills added slots or happens to
        /// dropped ones is decided there.
        /// </summary>
        protected internal void SetCount(int NewCount)
        {
            base.SetCount(NewCount);
        }
        
        void IInterfaceList.SetCount(int NewCount)
        {
            this.SetCount(NewCount);
        }
        
        public void Clear()
        {
            base.Clear();
        }
        
        /// <summary>
        /// No bounds check is made here; an out-of-range Index gets whatever handling base.Delete
        /// gives it.
        /// </summary>
        public void Delete(int Index)
        {
            base.Delete(Index);
        }
        
        public void Exchange(int Index1, int Index2)
        {
            base.Exchange(Index1, Index2);
        }
        
        [return: IInterface()]
        public object First()
        {
            object _First__result;
            _First__result = base.First();
            return _First__result;
        }
        
        /// <summary>
        /// Returns the base result unchanged, including whatever value the base uses when Item is
        /// not in the list.
        /// </summary>
        public int IndexOf([In] [IInterface()] object Item)
        {
            int _IndexOf__result;
            _IndexOf__result = base.IndexOf(Item);
            return _IndexOf__result;
        }
        
        /// <summary>
        /// Returns the position the base reports for the newly appended item.
        /// </summary>
        public int Add([In] [IInterface()] object Item)
        {
            int _Add__result;
            _Add__result = base.Add(Item);
            return _Add__result;
        }
        
        public void Insert(int Index, [In] [IInterface()] object Item)
        {
            base.Insert(Index, Item);
        }
        
        [return: IInterface()]
        public object Last()
        {
            object _Last__result;
            _Last__result = base.Last();
            return _Last__result;
        }
        
        /// <summary>
        /// The base decides what to return when Item is absent; this method adds no handling of its
        /// own.
        /// </summary>
        public int Remove([In] [IInterface()] object Item)
        {
            int _Remove__result;
            _Remove__result = base.Remove(Item);
            return _Remove__result;
        }
        
        /// <summary>
        /// Lock and Unlock only forward to the base, so any pairing the base requires between them
        /// also applies to callers of this list.
        /// </summary>
        public void Lock()
        {
            base.Lock();
        }
        
        public void Unlock()
        {
            base.Unlock();
        }
        // // Interface properties over the accessor methods above.
        IXMLAttributeDef IXMLAttributeDefList.this[int Index] => GetAttributeDef(Index);
    }

    /// <summary>
    /// Mirrors TXMLAttributeDefList member for member; the only difference is that typed reads cast
    /// to IXMLElementDef instead.
    /// </summary>
    [TUnitName("Elrevia.Vcl.XmlSchema")]
    public class TXMLElementDefList : TInterfaceList, IXMLElementDefList, IInterfaceList
    {
        /// <summary>
        /// Reads the raw item through Get and casts it. A null item stays null, and an item that is
        /// not an IXMLElementDef throws InvalidCastException.
        /// </summary>
        public IXMLElementDef GetElementDef([In] int Index)
        {
            IXMLElementDef _GetElementDef__result;
            _GetElementDef__result = ((IXMLElementDef)(Get(Index)));
            return _GetElementDef__result;
        }
        
        /// <summary>
        /// Ensures the XmlSchema unit is initialized before this list type is first used.
        /// </summary>
        static TXMLElementDefList()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.XmlSchema).TypeHandle);
        }
        
        public TXMLElementDefList()
            : base()
        {
        }
        
        [return: IInterface()]
        protected internal object Get(int Index)
        {
            object _Get__result;
            _Get__result = base.Get(Index);
            return _Get__result;
        }
        
        /// <summary>
        /// Forwards to the protected internal Get, so both the interface path and the class path
        /// read through base.Get.
        /// </summary>
        object IInterfaceList.Get(int Index)
        {
            return this.Get(Index);
        }
        
        protected internal int GetCapacity()
        {
            int _GetCapacity__result;
            _GetCapacity__result = base.GetCapacity();
            return _GetCapacity__result;
        }
        
        int IInterfaceList.GetCapacity()
        {
            return this.GetCapacity();
        }
        
        protected internal int GetCount()
        {
            int _GetCount__result;
            _GetCount__result = base.GetCount();
            return _GetCount__result;
        }
        
        int IInterfaceList.GetCount()
        {
            return this.GetCount();
        }
        
        protected internal void Put(int Index, [In] [IInterface()] object Item)
        {
            base.Put(Index, Item);
        }
        
        void IInterfaceList.Put(int Index, object Item)
        {
            this.Put(Index, Item);
        }
        
        protected internal void SetCapacity(int NewCapacity)
        {
            base.SetCapacity(NewCapacity);
        }
        
        void IInterfaceList.SetCapacity(int NewCapacity)
        {
            this.SetCapacity(NewCapacity);
        }
        
        protected internal void SetCount(int NewCount)
        {
            base.SetCount(NewCount);
        }
        
        void IInterfaceList.SetCount(int NewCount)
        {
            this.SetCount(NewCount);
        }
        
        public void Clear()
        {
            base.Clear();
        }
        
        public void Delete(int Index)
        {
            base.Delete(Index);
        }
        
        public void Exchange(int Index1, int Index2)
        {
            base.Exchange(Index1, Index2);
        }
        
        [return: IInterface()]
        public object First()
        {
            object _First__result;
            _First__result = base.First();
            return _First__result;
        }
        
        public int IndexOf([In] [IInterface()] object Item)
        {
            int _IndexOf__result;
            _IndexOf__result = base.IndexOf(Item);
            return _IndexOf__result;
        }
        
        public int Add([In] [IInterface()] object Item)
        {
            int _Add__result;
            _Add__result = base.Add(Item);
            return _Add__result;
        }
        
        public void Insert(int Index, [In] [IInterface()] object Item)
        {
            base.Insert(Index, Item);
        }
        
        [return: IInterface()]
        public object Last()
        {
            object _Last__result;
            _Last__result = base.Last();
            return _Last__result;
        }
        
        public int Remove([In] [IInterface()] object Item)
        {
            int _Remove__result;
            _Remove__result = base.Remove(Item);
            return _Remove__result;
        }
        
        public void Lock()
        {
            base.Lock();
        }
        
        public void Unlock()
        {
            base.Unlock();
        }
        // // Interface properties over the accessor methods above.
        IXMLElementDef IXMLElementDefList.this[int Index] => GetElementDef(Index);
    }

    /// <summary>
    /// The base for schema tree nodes. It wraps a DOM node like TXMLNode does and adds a way to
    /// find the enclosing schema definition. All the IXMLNode members below forward to TXMLNode,
    /// without changes, through explicit interface implementations.
    /// </summary>
    [TUnitName("Elrevia.Vcl.XmlSchema")]
    public class TXMLSchemaNode : TXMLNode, IXMLSchemaNode, IXMLNode
    {
        /// <summary>
        /// Walks up ParentNode from this node and stops at the first node that is a TXMLSchemaDef,
        /// which may be this node itself. If the chain ends at a null parent first, Obj is null,
        /// and the cast gives null instead of throwing. Example: an element node under a complex
        /// type under a schema definition goes up two steps and returns that schema.
        /// </summary>
        protected internal TXMLSchemaDef SchemaObject()
        {
            TXMLSchemaDef result = default(TXMLSchemaDef);
            TXMLNode Obj;
            Obj = this;
            while (Obj != null && !(Obj is TXMLSchemaDef))
            {
                Obj = Obj.ParentNode;
            }
            result = ((TXMLSchemaDef)(Obj));
            return result;
        }
        
        /// <summary>
        /// Widens the SchemaObject result to the interface; a node with no schema ancestor gives
        /// null here too.
        /// </summary>
        protected internal IXMLSchemaDef GetSchemaDef()
        {
            IXMLSchemaDef _GetSchemaDef__result;
            _GetSchemaDef__result = SchemaObject();
            return _GetSchemaDef__result;
        }

        IXMLSchemaDef IXMLSchemaNode.GetSchemaDef()
        {
            return this.GetSchemaDef();
        }

        /// <summary>
        /// The property form of GetSchemaDef, so it also repeats the parent walk on every read and
        /// caches nothing.
        /// </summary>
        protected internal IXMLSchemaDef SchemaDef
        {
            get
            {
                IXMLSchemaDef _GetSchemaDef__result;
                _GetSchemaDef__result = this.GetSchemaDef();
                return _GetSchemaDef__result;
            }
        }
        
        /// <summary>
        /// Ensures the XmlSchema unit is initialized before any schema node is built.
        /// </summary>
        static TXMLSchemaNode()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.XmlSchema).TypeHandle);
        }
        
        /// <summary>
        /// Wraps an existing DOM node under the given parent and owner document; nothing
        /// schema-specific happens at construction.
        /// </summary>
        public TXMLSchemaNode([In] IDOMNode ADOMNode, [In] TXMLNode AParentNode, [In] TXMLDocument OwnerDoc)
            : base(ADOMNode, AParentNode, OwnerDoc)
        {
        }
        
        /// <summary>
        /// Exposed under the identifier CreateHosted. It builds a node hosted by another node and
        /// passes HostKind straight to the base; when no value is given, HostKind takes the default
        /// value of HostedMarker.
        /// </summary>
        [TIdentifier("CreateHosted")]
        public TXMLSchemaNode(TXMLNode HostNode, [DefaultParameterValue(default(HostedMarker))] [In] HostedMarker HostKind)
            : base(HostNode, HostKind)
        {
        }

        /// <summary>
        /// This method and the ones after it follow one pattern: a protected internal method calls
        /// TXMLNode, and an explicit IXMLNode member calls that method. Changing the protected
        /// internal method therefore changes what interface callers see too.
        /// </summary>
        [return: OleVariant()]
        protected internal object GetAttribute([In] string AttrName)
        {
            object _GetAttribute__result;
            _GetAttribute__result = base.GetAttribute(AttrName);
            return _GetAttribute__result;
        }

        object IXMLNode.GetAttribute(string AttrName)
        {
            return this.GetAttribute(AttrName);
        }

        protected internal IXMLNodeList GetAttributeNodes()
        {
            IXMLNodeList _GetAttributeNodes__result;
            _GetAttributeNodes__result = base.GetAttributeNodes();
            return _GetAttributeNodes__result;
        }

        IXMLNodeList IXMLNode.GetAttributeNodes()
        {
            return this.GetAttributeNodes();
        }

        protected internal IXMLNodeList GetChildNodes()
        {
            IXMLNodeList _GetChildNodes__result;
            _GetChildNodes__result = base.GetChildNodes();
            return _GetChildNodes__result;
        }

        IXMLNodeList IXMLNode.GetChildNodes()
        {
            return this.GetChildNodes();
        }

        /// <summary>
        /// IndexOrName is passed through untouched, so the kinds of value it accepts and its lookup
        /// rules are those of the base.
        /// </summary>
        [return: OleVariant()]
        protected internal object GetChildValue([In] [OleVariant()] object IndexOrName)
        {
            object _GetChildValue__result;
            _GetChildValue__result = base.GetChildValue(IndexOrName);
            return _GetChildValue__result;
        }

        object IXMLNode.GetChildValue(object IndexOrName)
        {
            return this.GetChildValue(IndexOrName);
        }

        protected internal IXMLNodeCollection GetCollection()
        {
            IXMLNodeCollection _GetCollection__result;
            _GetCollection__result = base.GetCollection();
            return _GetCollection__result;
        }

        IXMLNodeCollection IXMLNode.GetCollection()
        {
            return this.GetCollection();
        }

        protected internal IDOMNode GetDOMNode()
        {
            IDOMNode _GetDOMNode__result;
            _GetDOMNode__result = base.GetDOMNode();
            return _GetDOMNode__result;
        }

        IDOMNode IXMLNode.GetDOMNode()
        {
            // Hands out the same DOM node the base holds, so changes made through it act on the
            // underlying document.
            return this.GetDOMNode();
        }

        protected internal bool GetHasChildNodes()
        {
            bool _GetHasChildNodes__result;
            _GetHasChildNodes__result = base.GetHasChildNodes();
            return _GetHasChildNodes__result;
        }

        bool IXMLNode.GetHasChildNodes()
        {
            return this.GetHasChildNodes();
        }

        protected internal bool GetIsTextElement()
        {
            bool _GetIsTextElement__result;
            _GetIsTextElement__result = base.GetIsTextElement();
            return _GetIsTextElement__result;
        }

        bool IXMLNode.GetIsTextElement()
        {
            return this.GetIsTextElement();
        }

        protected internal string GetLocalName()
        {
            string _GetLocalName__result;
            _GetLocalName__result = base.GetLocalName();
            return _GetLocalName__result;
        }

        string IXMLNode.GetLocalName()
        {
            return this.GetLocalName();
        }

        protected internal string GetNamespaceURI()
        {
            string _GetNamespaceURI__result;
            _GetNamespaceURI__result = base.GetNamespaceURI();
            return _GetNamespaceURI__result;
        }

        string IXMLNode.GetNamespaceURI()
        {
            return this.GetNamespaceURI();
        }

        protected internal string GetNodeName()
        {
            string _GetNodeName__result;
            _GetNodeName__result = base.GetNodeName();
            return _GetNodeName__result;
        }

        string IXMLNode.GetNodeName()
        {
            return this.GetNodeName();
        }

        protected internal TNodeType GetNodeType()
        {
            TNodeType _GetNodeType__result;
            _GetNodeType__result = base.GetNodeType();
            return _GetNodeType__result;
        }

        TNodeType IXMLNode.GetNodeType()
        {
            return this.GetNodeType();
        }

        [return: OleVariant()]
        protected internal object GetNodeValue()
        {
            object _GetNodeValue__result;
            _GetNodeValue__result = base.GetNodeValue();
            return _GetNodeValue__result;
        }

        object IXMLNode.GetNodeValue()
        {
            return this.GetNodeValue();
        }

        protected internal IXMLDocument GetOwnerDocument()
        {
            IXMLDocument _GetOwnerDocument__result;
            _GetOwnerDocument__result = base.GetOwnerDocument();
            return _GetOwnerDocument__result;
        }

        IXMLDocument IXMLNode.GetOwnerDocument()
        {
            return this.GetOwnerDocument();
        }

        protected internal IXMLNode GetParentNode()
        {
            IXMLNode _GetParentNode__result;
            _GetParentNode__result = base.GetParentNode();
            return _GetParentNode__result;
        }

        IXMLNode IXMLNode.GetParentNode()
        {
            return this.GetParentNode();
        }

        protected internal string GetPrefix()
        {
            string _GetPrefix__result;
            _GetPrefix__result = base.GetPrefix();
            return _GetPrefix__result;
        }

        string IXMLNode.GetPrefix()
        {
            return this.GetPrefix();
        }

        protected internal bool GetReadOnly()
        {
            bool _GetReadOnly__result;
            _GetReadOnly__result = base.GetReadOnly();
            return _GetReadOnly__result;
        }

        bool IXMLNode.GetReadOnly()
        {
            return this.GetReadOnly();
        }

        protected internal string GetText()
        {
            string _GetText__result;
            _GetText__result = base.GetText();
            return _GetText__result;
        }

        string IXMLNode.GetText()
        {
            return this.GetText();
        }

        protected internal string GetXML()
        {
            string _GetXML__result;
            _GetXML__result = base.GetXML();
            return _GetXML__result;
        }

        string IXMLNode.GetXML()
        {
            return this.GetXML();
        }

        /// <summary>
        /// The value is passed to the base without conversion; any conversion of the variant to
        /// attribute text happens there.
        /// </summary>
        protected internal void SetAttribute([In] string AttrName, [In] [OleVariant()] object Value)
        {
            base.SetAttribute(AttrName, Value);
        }

        void IXMLNode.SetAttribute(string AttrName, object Value)
        {
            this.SetAttribute(AttrName, Value);
        }

        protected internal void SetChildValue([In] [OleVariant()] object IndexOrName, [In] [OleVariant()] object Value)
        {
            base.SetChildValue(IndexOrName, Value);
        }

        void IXMLNode.SetChildValue(object IndexOrName, object Value)
        {
            this.SetChildValue(IndexOrName, Value);
        }

        protected internal void SetNodeValue([In] [OleVariant()] object Value)
        {
            base.SetNodeValue(Value);
        }

        void IXMLNode.SetNodeValue(object Value)
        {
            this.SetNodeValue(Value);
        }

        protected internal void SetReadOnly([In] bool Value)
        {
            base.SetReadOnly(Value);
        }

        void IXMLNode.SetReadOnly(bool Value)
        {
            this.SetReadOnly(Value);
        }

        protected internal void SetText([In] string Value)
        {
            base.SetText(Value);
        }

        void IXMLNode.SetText(string Value)
        {
            this.SetText(Value);
        }

        /// <summary>
        /// When the caller omits Index, -1 is passed on to the base, which decides where the new
        /// child goes in that case.
        /// </summary>
        protected internal IXMLNode AddChild([In] string TagName, [DefaultParameterValue(-1)] int Index)
        {
            IXMLNode _AddChild__result;
            _AddChild__result = base.AddChild(TagName, Index);
            return _AddChild__result;
        }

        IXMLNode IXMLNode.AddChild(string TagName, int Index)
        {
            return this.AddChild(TagName, Index);
        }

        /// <summary>
        /// When omitted, GenPrefix is false and Index is -1; both go to the base unchanged along
        /// with the namespace URI.
        /// </summary>
        protected internal IXMLNode AddChild([In] string TagName, [In] string NamespaceURI, [DefaultParameterValue(false)] bool GenPrefix, [DefaultParameterValue(-1)] int Index)
        {
            IXMLNode _AddChild__result;
            _AddChild__result = base.AddChild(TagName, NamespaceURI, GenPrefix, Index);
            return _AddChild__result;
        }

        IXMLNode IXMLNode.AddChild(string TagName, string NamespaceURI, bool GenPrefix, int Index)
        {
            return this.AddChild(TagName, NamespaceURI, GenPrefix, Index);
        }

        /// <summary>
        /// Returns whatever node the base produces, so the type of the copy and how deep it goes
        /// follow the base for the given Deep flag.
        /// </summary>
        protected internal IXMLNode CloneNode(bool Deep)
        {
            IXMLNode _CloneNode__result;
            _CloneNode__result = base.CloneNode(Deep);
            return _CloneNode__result;
        }

        IXMLNode IXMLNode.CloneNode(bool Deep)
        {
            return this.CloneNode(Deep);
        }

        protected internal void DeclareNamespace([In] string Prefix, [In] string URI)
        {
            base.DeclareNamespace(Prefix, URI);
        }

        void IXMLNode.DeclareNamespace(string Prefix, string URI)
        {
            this.DeclareNamespace(Prefix, URI);
        }

        /// <summary>
        /// TagOrPrefix goes to the base as given; an unresolved prefix gets the base's result.
        /// </summary>
        protected internal string FindNamespaceURI([In] string TagOrPrefix)
        {
            string _FindNamespaceURI__result;
            _FindNamespaceURI__result = base.FindNamespaceURI(TagOrPrefix);
            return _FindNamespaceURI__result;
        }

        string IXMLNode.FindNamespaceURI(string TagOrPrefix)
        {
            return this.FindNamespaceURI(TagOrPrefix);
        }

        protected internal IXMLNode FindNamespaceDecl([In] string NamespaceURI)
        {
            IXMLNode _FindNamespaceDecl__result;
            _FindNamespaceDecl__result = base.FindNamespaceDecl(NamespaceURI);
            return _FindNamespaceDecl__result;
        }

        IXMLNode IXMLNode.FindNamespaceDecl(string NamespaceURI)
        {
            return this.FindNamespaceDecl(NamespaceURI);
        }

        [return: OleVariant()]
        protected internal object GetAttributeNS([In] string AttrName, [In] string NamespaceURI)
        {
            object _GetAttributeNS__result;
            _GetAttributeNS__result = base.GetAttributeNS(AttrName, NamespaceURI);
            return _GetAttributeNS__result;
        }

        object IXMLNode.GetAttributeNS(string AttrName, string NamespaceURI)
        {
            return this.GetAttributeNS(AttrName, NamespaceURI);
        }

        protected internal bool HasAttribute([In] string Name)
        {
            bool _HasAttribute__result;
            _HasAttribute__result = base.HasAttribute(Name);
            return _HasAttribute__result;
        }

        bool IXMLNode.HasAttribute(string Name)
        {
            return this.HasAttribute(Name);
        }

        protected internal bool HasAttribute([In] string Name, [In] string NamespaceURI)
        {
            bool _HasAttribute__result;
            _HasAttribute__result = base.HasAttribute(Name, NamespaceURI);
            return _HasAttribute__result;
        }

        bool IXMLNode.HasAttribute(string Name, string NamespaceURI)
        {
            return this.HasAttribute(Name, NamespaceURI);
        }

        protected internal IXMLNode NextSibling()
        {
            IXMLNode _NextSibling__result;
            _NextSibling__result = base.NextSibling();
            return _NextSibling__result;
        }

        IXMLNode IXMLNode.NextSibling()
        {
            return this.NextSibling();
        }

        protected internal void Normalize()
        {
            base.Normalize();
        }

        void IXMLNode.Normalize()
        {
            this.Normalize();
        }

        protected internal IXMLNode PreviousSibling()
        {
            IXMLNode _PreviousSibling__result;
            _PreviousSibling__result = base.PreviousSibling();
            return _PreviousSibling__result;
        }

        IXMLNode IXMLNode.PreviousSibling()
        {
            return this.PreviousSibling();
        }

        /// <summary>
        /// Resync only forwards, so whatever state the base rebuilds is rebuilt here in the same
        /// way.
        /// </summary>
        protected internal void Resync()
        {
            base.Resync();
        }

        void IXMLNode.Resync()
        {
            this.Resync();
        }

        protected internal void SetAttributeNS([In] string AttrName, [In] string NamespaceURI, [In] [OleVariant()] object Value)
        {
            base.SetAttributeNS(AttrName, NamespaceURI, Value);
        }
        
        void IXMLNode.SetAttributeNS(string AttrName, string NamespaceURI, object Value)
        {
            this.SetAttributeNS(AttrName, NamespaceURI, Value);
        }
        
        /// <summary>
        /// This overload writes its result into the caller's string through ref. Only the document
        /// overload below has an IXMLNode mapping in this class.
        /// </summary>
        protected internal void TransformNode([In] IXMLNode stylesheet, ref string output)
        {
            base.TransformNode(stylesheet, ref output);
        }
        
        /// <summary>
        /// The result of the transform goes into the given output document instead of a string.
        /// </summary>
        protected internal void TransformNode([In] IXMLNode stylesheet, [In] IXMLDocument output)
        {
            base.TransformNode(stylesheet, output);
        }
        
        void IXMLNode.TransformNode(IXMLNode stylesheet, IXMLDocument output)
        {
            this.TransformNode(stylesheet, output);
        }
        // // Interface properties over the accessor methods above.
        IXMLSchemaDef IXMLSchemaNode.SchemaDef => GetSchemaDef();
        // Members the subclasses call that this class lacked.
        /// <summary>The hosted constructor under the marker the schema classes pass.</summary>
        [TIdentifier("CreateHosted")]
        public TXMLSchemaNode(TXMLNode HostNode, [DefaultParameterValue(default(SearchKind))] [In] SearchKind Kind)
            : base(HostNode, Kind)
        {
        }

        /// <summary>True when maxOccurs lets the item occur at most once (unset, or a number up to 1).</summary>
        protected internal static bool IsNillableMaxOccurs([In] object MaxOccurs)
        {
            // A null variant becomes an empty string; any other value is converted to text first.
            // So a numeric 1 and the string "1" are tested the same way.
            string text = Elrevia.Vcl.Units.Variants.VarIsNull(MaxOccurs) ? "" : Elrevia.Vcl.Units.Variants.VarToWideStr(MaxOccurs);
            int count;
            // Empty text counts as true. Otherwise the text must parse as an int no greater than
            // 1. Examples: "1" and "0" give true, "2" gives false, "unbounded" fails to parse and
            // gives false, and a number too large for int also fails to parse and gives false.
            return text.Length == 0 || (int.TryParse(text, out count) && count <= 1);
        }
    }
}
