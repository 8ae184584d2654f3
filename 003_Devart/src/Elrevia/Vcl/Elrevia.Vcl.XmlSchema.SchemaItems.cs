/*
 * Provide typed collections of XML Schema items on top of the generic XML node collection.
 * TXMLSchemaItems finds its owning schema definition lazily, by walking up from the host node to
 * the first ancestor that supports IXMLSchemaDef, and caches that node for later calls. It looks
 * up items by a name that may carry a prefix, and it runs a parent check before the base class
 * creates a new item. TXMLSimpleTypeDefs narrows the items to simple type definitions: Add fills
 * in the new item's names, and Find falls back to the schema's built-in types when its own items
 * have no match. Most of the remaining members re-declare inherited node and collection methods
 * with new, forward to the base, and bind the interface slots to those re-declarations. The nested
 * factory registers TXMLSimpleTypeDefs as the class that its metaclass creates.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi.Units;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl
{
    /// <summary>
    /// Collection of simple type definitions. Adding, inserting and indexing all go through the
    /// TXMLSchemaItems machinery, so the parent check and the schema lookup apply here too.
    /// </summary>
    [TUnitName("Elrevia.Vcl.XmlSchema")]
    public class TXMLSimpleTypeDefs : TXMLSchemaItems, IXMLSimpleTypeDefs, IXMLNodeCollection, IXMLNode, IXMLSchemaItems
    {
        /// <summary>
        /// Creates one simple type definition and names it. Both Add and Insert go through the
        /// overridden AddItem, so the parent check runs before any node exists. Example: Add("zip",
        /// "string") sets Name and BaseTypeName, while Add("zip") sets only Name and leaves the new
        /// item's base type as the item itself starts out.
        /// </summary>
        protected internal new IXMLSimpleTypeDef Add([In] string Name, [DefaultParameterValue("")] string BaseTypeName)
        {
            // The index passed to AddItem is -1, whereas Insert passes the caller's index. If the
            // created node does not support IXMLSimpleTypeDef, the cast throws
            // InvalidCastException.
            var Result = (IXMLSimpleTypeDef)AddItem(-1);
            Result.Name = Name;
            // Both a null and an empty BaseTypeName skip the assignment, so the default argument
            // never writes an empty base type onto the item.
            if (!string.IsNullOrEmpty(BaseTypeName))
            {
                Result.BaseTypeName = BaseTypeName;
            }
            return Result;
        }

        /// <summary>
        /// The interface slot binds to the hiding Add above rather than to any Add the base
        /// declares, so callers that hold only IXMLSimpleTypeDefs still get the naming behavior.
        /// </summary>
        IXMLSimpleTypeDef IXMLSimpleTypeDefs.Add([In] string Name, [In, DefaultParameterValue("")] string BaseTypeName)
        {
            return Add(Name, BaseTypeName);
        }

        /// <summary>
        /// Lookup runs in two stages. First the collection's own items are searched through
        /// FindItem, which resolves the name's namespace against the schema definition. Only when
        /// that returns null is the schema's BuiltInTypes collection asked for the name. A
        /// user-defined type therefore shadows a built-in type that has the same name.
        /// </summary>
        protected internal new IXMLSimpleTypeDef Find([In] string Name)
        {
            // When FindItem returns null, the cast also yields null and no exception occurs. A
            // found item that is not a simple type definition makes the cast throw.
            var Result = (IXMLSimpleTypeDef)FindItem(Name);
            if (Result == null)
            {
                // This stage reads SchemaDef, which GetSchemaDef fills lazily from the host's
                // ancestors. Built-in types are thus reached only through the owning schema.
                Result = SchemaDef.BuiltInTypes.Find(Name);
            }
            return Result;
        }

        IXMLSimpleTypeDef IXMLSimpleTypeDefs.Find([In] string Name)
        {
            return Find(Name);
        }

        /// <summary>
        /// Virtual, and it indexes List directly with a narrower cast than GetSchemaItem uses. Each
        /// entry in List is expected to be an IXMLSimpleTypeDef.
        /// </summary>
        protected internal new virtual IXMLSimpleTypeDef GetItem(int Index)
        {
            return (IXMLSimpleTypeDef)List[Index];
        }

        IXMLSimpleTypeDef IXMLSimpleTypeDefs.GetItem([In] int Index)
        {
            return GetItem(Index);
        }

        /// <summary>
        /// Unlike Add, this sets neither Name nor BaseTypeName, so the caller must name the item it
        /// gets back. The parent check in AddItem still applies.
        /// </summary>
        protected internal new IXMLSimpleTypeDef Insert(int Index)
        {
            var Result = (IXMLSimpleTypeDef)AddItem(Index);
            return Result;
        }

        IXMLSimpleTypeDef IXMLSimpleTypeDefs.Insert([In] int Index)
        {
            return Insert(Index);
        }

        /// <summary>
        /// Runs the XmlSchema unit's class constructor before this type is first used, so that
        /// unit's static setup is complete before any collection is built.
        /// </summary>
        static TXMLSimpleTypeDefs()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.XmlSchema).TypeHandle);
        }

        /// <summary>
        /// Wraps an existing DOM node. The parent node and the owner document are passed unchanged
        /// to the base collection.
        /// </summary>
        public TXMLSimpleTypeDefs([In] IDOMNode ADOMNode, [In] TXMLNode AParentNode, [In] TXMLDocument OwnerDoc):base(ADOMNode, AParentNode, OwnerDoc)
        {
        }

        /// <summary>
        /// Exposed under the name CreateHosted. It builds the collection on a host node, and the
        /// search kind defaults to SearchKind.Default. GetSchemaDef starts its upward walk from
        /// HostNode.
        /// </summary>
        [TIdentifier("CreateHosted")]
        public TXMLSimpleTypeDefs(TXMLNode HostNode, [In, DefaultParameterValue(SearchKind.Default)] SearchKind Kind):base(HostNode, Kind)
        {
        }

        /// <summary>
        /// Forwards to TXMLSchemaItems.GetSchemaItem. A base call binds non-virtually, so the
        /// virtual override chain is not entered again here.
        /// </summary>
        protected internal new IXMLSchemaItem GetSchemaItem(int Index)
        {
            var Result = base.GetSchemaItem(Index);
            return Result;
        }

        /// <summary>
        /// Re-binds the IXMLSchemaItems slot to the forwarding method above, because this class
        /// lists that interface again.
        /// </summary>
        IXMLSchemaItem IXMLSchemaItems.GetSchemaItem([In] int Index)
        {
            return GetSchemaItem(Index);
        }

        /// <summary>
        /// Find calls this method as its first stage. It reaches TXMLSchemaItems.FindItem, which
        /// passes the name and its resolved namespace URI to XmlSchema.FindItemNS.
        /// </summary>
        protected internal new IXMLSchemaItem FindItem([In] string Name)
        {
            var Result = base.FindItem(Name);
            return Result;
        }

        IXMLSchemaItem IXMLSchemaItems.FindItem([In] string Name)
        {
            return FindItem(Name);
        }

        /// <summary>
        /// Forwards to the base lookup, which matches local names ordinally against the schema's
        /// target namespace and returns -1 when nothing matches.
        /// </summary>
        protected internal new int IndexOfItem([In] string Name)
        {
            var Result = base.IndexOfItem(Name);
            return Result;
        }

        int IXMLSchemaItems.IndexOfItem([In] string Name)
        {
            return IndexOfItem(Name);
        }

        /// <summary>
        /// From here down to Remove, each member re-declares an inherited IXMLNode or
        /// IXMLNodeCollection method with new and only forwards to the base. The behavior is
        /// therefore entirely the inherited one.
        /// </summary>
        [return: OleVariant]
        protected internal new object GetAttribute([In] string AttrName)
        {
            var Result = base.GetAttribute(AttrName);
            return Result;
        }

        /// <summary>
        /// The explicit implementation makes a caller that holds IXMLNode reach the hiding method
        /// declared just above, rather than an inherited interface mapping.
        /// </summary>
        object IXMLNode.GetAttribute([In] string AttrName)
        {
            return GetAttribute(AttrName);
        }

        protected internal new IXMLNodeList GetAttributeNodes()
        {
            var Result = base.GetAttributeNodes();
            return Result;
        }

        IXMLNodeList IXMLNode.GetAttributeNodes()
        {
            return GetAttributeNodes();
        }

        /// <summary>
        /// The child node list comes from the base unchanged. This collection's own item list is
        /// read through GetCount and GetNode, which appear further down.
        /// </summary>
        protected internal new IXMLNodeList GetChildNodes()
        {
            var Result = base.GetChildNodes();
            return Result;
        }

        IXMLNodeList IXMLNode.GetChildNodes()
        {
            return GetChildNodes();
        }

        [return: OleVariant]
        protected internal new object GetChildValue([In, OleVariant] object IndexOrName)
        {
            var Result = base.GetChildValue(IndexOrName);
            return Result;
        }

        object IXMLNode.GetChildValue([In, OleVariant] object IndexOrName)
        {
            return GetChildValue(IndexOrName);
        }

        protected internal new IXMLNodeCollection GetCollection()
        {
            var Result = base.GetCollection();
            return Result;
        }

        IXMLNodeCollection IXMLNode.GetCollection()
        {
            return GetCollection();
        }

        /// <summary>
        /// The IDOMNode returned here is the one the DOM constructor received, or the one the base
        /// obtained when the collection was hosted.
        /// </summary>
        protected internal new IDOMNode GetDOMNode()
        {
            var Result = base.GetDOMNode();
            return Result;
        }

        IDOMNode IXMLNode.GetDOMNode()
        {
            return GetDOMNode();
        }

        protected internal new bool GetHasChildNodes()
        {
            var Result = base.GetHasChildNodes();
            return Result;
        }

        bool IXMLNode.GetHasChildNodes()
        {
            return GetHasChildNodes();
        }

        protected internal new bool GetIsTextElement()
        {
            var Result = base.GetIsTextElement();
            return Result;
        }

        bool IXMLNode.GetIsTextElement()
        {
            return GetIsTextElement();
        }

        /// <summary>
        /// TXMLSchemaItems.AfterConstruction calls its own GetLocalName to decide whether the
        /// collection sits directly on the schema element.
        /// </summary>
        protected internal new string GetLocalName()
        {
            var Result = base.GetLocalName();
            return Result;
        }

        string IXMLNode.GetLocalName()
        {
            return GetLocalName();
        }

        protected internal new string GetNamespaceURI()
        {
            var Result = base.GetNamespaceURI();
            return Result;
        }

        string IXMLNode.GetNamespaceURI()
        {
            return GetNamespaceURI();
        }

        protected internal new string GetNodeName()
        {
            var Result = base.GetNodeName();
            return Result;
        }

        string IXMLNode.GetNodeName()
        {
            return GetNodeName();
        }

        protected internal new TNodeType GetNodeType()
        {
            var Result = base.GetNodeType();
            return Result;
        }

        TNodeType IXMLNode.GetNodeType()
        {
            return GetNodeType();
        }

        [return: OleVariant]
        protected internal new object GetNodeValue()
        {
            var Result = base.GetNodeValue();
            return Result;
        }

        object IXMLNode.GetNodeValue()
        {
            return GetNodeValue();
        }

        protected internal new IXMLDocument GetOwnerDocument()
        {
            var Result = base.GetOwnerDocument();
            return Result;
        }

        IXMLDocument IXMLNode.GetOwnerDocument()
        {
            return GetOwnerDocument();
        }

        /// <summary>
        /// The parent returned here is the one CheckParent tests. When it is null, AddItem reports
        /// a validation error before the base adds anything.
        /// </summary>
        protected internal new IXMLNode GetParentNode()
        {
            var Result = base.GetParentNode();
            return Result;
        }

        IXMLNode IXMLNode.GetParentNode()
        {
            return GetParentNode();
        }

        protected internal new string GetPrefix()
        {
            var Result = base.GetPrefix();
            return Result;
        }

        string IXMLNode.GetPrefix()
        {
            return GetPrefix();
        }

        protected internal new bool GetReadOnly()
        {
            var Result = base.GetReadOnly();
            return Result;
        }

        bool IXMLNode.GetReadOnly()
        {
            return GetReadOnly();
        }

        protected internal new string GetText()
        {
            var Result = base.GetText();
            return Result;
        }

        string IXMLNode.GetText()
        {
            return GetText();
        }

        protected internal new string GetXML()
        {
            var Result = base.GetXML();
            return Result;
        }

        string IXMLNode.GetXML()
        {
            return GetXML();
        }

        /// <summary>
        /// The value goes to the base as an OleVariant object, and nothing in this class converts
        /// it first.
        /// </summary>
        protected internal new void SetAttribute([In] string AttrName, [In, OleVariant] object Value)
        {
            base.SetAttribute(AttrName, Value);
        }

        void IXMLNode.SetAttribute([In] string AttrName, [In, OleVariant] object Value)
        {
            SetAttribute(AttrName, Value);
        }

        protected internal new void SetChildValue([In, OleVariant] object IndexOrName, [In, OleVariant] object Value)
        {
            base.SetChildValue(IndexOrName, Value);
        }

        void IXMLNode.SetChildValue([In, OleVariant] object IndexOrName, [In, OleVariant] object Value)
        {
            SetChildValue(IndexOrName, Value);
        }

        protected internal new void SetNodeValue([In, OleVariant] object Value)
        {
            base.SetNodeValue(Value);
        }

        void IXMLNode.SetNodeValue([In, OleVariant] object Value)
        {
            SetNodeValue(Value);
        }

        protected internal new void SetReadOnly([In] bool Value)
        {
            base.SetReadOnly(Value);
        }

        void IXMLNode.SetReadOnly([In] bool Value)
        {
            SetReadOnly(Value);
        }

        protected internal new void SetText([In] string Value)
        {
            base.SetText(Value);
        }

        void IXMLNode.SetText([In] string Value)
        {
            SetText(Value);
        }

        /// <summary>
        /// This adds a raw child element by tag name. It does not pass through AddItem, so neither
        /// the parent check nor the typing of Add and Insert applies to it.
        /// </summary>
        protected internal new IXMLNode AddChild([In] string TagName, [In, DefaultParameterValue(-1)] int Index)
        {
            var Result = base.AddChild(TagName, Index);
            return Result;
        }

        IXMLNode IXMLNode.AddChild([In] string TagName, [In, DefaultParameterValue(-1)] int Index)
        {
            return AddChild(TagName, Index);
        }

        /// <summary>
        /// This is the namespace-aware form of AddChild. GenPrefix defaults to false and Index
        /// defaults to -1, the same default as the single-name overload.
        /// </summary>
        protected internal new IXMLNode AddChild([In] string TagName, [In] string NamespaceURI, [In, DefaultParameterValue(false)] bool GenPrefix, [In, DefaultParameterValue(-1)] int Index)
        {
            var Result = base.AddChild(TagName, NamespaceURI, GenPrefix, Index);
            return Result;
        }

        IXMLNode IXMLNode.AddChild([In] string TagName, [In] string NamespaceURI, [In, DefaultParameterValue(false)] bool GenPrefix, [In, DefaultParameterValue(-1)] int Index)
        {
            return AddChild(TagName, NamespaceURI, GenPrefix, Index);
        }

        protected internal new IXMLNode CloneNode([In] bool Deep)
        {
            var Result = base.CloneNode(Deep);
            return Result;
        }

        IXMLNode IXMLNode.CloneNode([In] bool Deep)
        {
            return CloneNode(Deep);
        }

        protected internal new void DeclareNamespace([In] string Prefix, [In] string URI)
        {
            base.DeclareNamespace(Prefix, URI);
        }

        void IXMLNode.DeclareNamespace([In] string Prefix, [In] string URI)
        {
            DeclareNamespace(Prefix, URI);
        }

        /// <summary>
        /// Resolves a tag or prefix against this node's own scope. FindItem and IndexOfItem instead
        /// resolve names through SchemaDef.FindNamespaceURI.
        /// </summary>
        protected internal new string FindNamespaceURI([In] string TagOrPrefix)
        {
            var Result = base.FindNamespaceURI(TagOrPrefix);
            return Result;
        }

        string IXMLNode.FindNamespaceURI([In] string TagOrPrefix)
        {
            return FindNamespaceURI(TagOrPrefix);
        }

        protected internal new IXMLNode FindNamespaceDecl([In] string NamespaceURI)
        {
            var Result = base.FindNamespaceDecl(NamespaceURI);
            return Result;
        }

        IXMLNode IXMLNode.FindNamespaceDecl([In] string NamespaceURI)
        {
            return FindNamespaceDecl(NamespaceURI);
        }

        [return: OleVariant]
        protected internal new object GetAttributeNS([In] string AttrName, [In] string NamespaceURI)
        {
            var Result = base.GetAttributeNS(AttrName, NamespaceURI);
            return Result;
        }

        object IXMLNode.GetAttributeNS([In] string AttrName, [In] string NamespaceURI)
        {
            return GetAttributeNS(AttrName, NamespaceURI);
        }

        protected internal new bool HasAttribute([In] string Name)
        {
            var Result = base.HasAttribute(Name);
            return Result;
        }

        bool IXMLNode.HasAttribute([In] string Name)
        {
            return HasAttribute(Name);
        }

        protected internal new bool HasAttribute([In] string Name, [In] string NamespaceURI)
        {
            var Result = base.HasAttribute(Name, NamespaceURI);
            return Result;
        }

        bool IXMLNode.HasAttribute([In] string Name, [In] string NamespaceURI)
        {
            return HasAttribute(Name, NamespaceURI);
        }

        protected internal new IXMLNode NextSibling()
        {
            var Result = base.NextSibling();
            return Result;
        }

        IXMLNode IXMLNode.NextSibling()
        {
            return NextSibling();
        }

        protected internal new void Normalize()
        {
            base.Normalize();
        }

        void IXMLNode.Normalize()
        {
            Normalize();
        }

        protected internal new IXMLNode PreviousSibling()
        {
            var Result = base.PreviousSibling();
            return Result;
        }

        IXMLNode IXMLNode.PreviousSibling()
        {
            return PreviousSibling();
        }

        /// <summary>
        /// Forwards to the base resync, which rebuilds the node state from the DOM. The cached
        /// schema definition in FSchemaDef is left as it was.
        /// </summary>
        protected internal new void Resync()
        {
            base.Resync();
        }

        void IXMLNode.Resync()
        {
            Resync();
        }

        protected internal new void SetAttributeNS([In] string AttrName, [In] string NamespaceURI, [In, OleVariant] object Value)
        {
            base.SetAttributeNS(AttrName, NamespaceURI, Value);
        }

        void IXMLNode.SetAttributeNS([In] string AttrName, [In] string NamespaceURI, [In, OleVariant] object Value)
        {
            SetAttributeNS(AttrName, NamespaceURI, Value);
        }

        /// <summary>
        /// Of the two TransformNode overloads, only the one that writes into an IXMLDocument is
        /// bound to the IXMLNode slot in this class. The string-output overload is reached only
        /// through the class itself.
        /// </summary>
        protected internal new void TransformNode([In] IXMLNode stylesheet, ref string output)
        {
            base.TransformNode(stylesheet, ref output);
        }

        /// <summary>
        /// Forwards the stylesheet and the target document to the base transform, and the explicit
        /// IXMLNode member below binds to this overload.
        /// </summary>
        protected internal new void TransformNode([In] IXMLNode stylesheet, [In] IXMLDocument output)
        {
            base.TransformNode(stylesheet, output);
        }

        void IXMLNode.TransformNode([In] IXMLNode stylesheet, [In] IXMLDocument output)
        {
            TransformNode(stylesheet, output);
        }

        /// <summary>
        /// The item count comes from the base collection, and it is the same list that GetItem and
        /// GetSchemaItem index directly.
        /// </summary>
        protected internal new int GetCount()
        {
            var Result = base.GetCount();
            return Result;
        }

        int IXMLNodeCollection.GetCount()
        {
            return GetCount();
        }

        protected internal new IXMLNode GetNode(int Index)
        {
            var Result = base.GetNode(Index);
            return Result;
        }

        IXMLNode IXMLNodeCollection.GetNode([In] int Index)
        {
            return GetNode(Index);
        }

        /// <summary>
        /// Clears through the base collection. The cached schema definition and the IsGlobal flag
        /// are both kept.
        /// </summary>
        protected internal new void Clear()
        {
            base.Clear();
        }

        void IXMLNodeCollection.Clear()
        {
            Clear();
        }

        /// <summary>
        /// Deletes by position through the base. Any index held by a caller, for example one
        /// returned by IndexOfItem, shifts for every later item.
        /// </summary>
        protected internal new void Delete(int Index)
        {
            base.Delete(Index);
        }

        void IXMLNodeCollection.Delete([In] int Index)
        {
            Delete(Index);
        }

        /// <summary>
        /// The int result comes from the base Remove unchanged.
        /// </summary>
        protected internal new int Remove([In] IXMLNode AItem)
        {
            var Result = base.Remove(AItem);
            return Result;
        }

        int IXMLNodeCollection.Remove([In] IXMLNode AItem)
        {
            return Remove(AItem);
        }
        // // Interface properties over the accessor methods above.
        IXMLSimpleTypeDef IXMLSimpleTypeDefs.this[int Index] => GetItem(Index);
        // // Metaclass of this class under the name its callers use.
        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class SimpleTypeDefsFactory : TXMLNodeCollection.XmlNodeCollectionFactory
        {
            /// <summary>
            /// The single shared factory object, created by the static constructor below before any
            /// other static use of the factory.
            /// </summary>
            public static new SimpleTypeDefsFactory Instance;

            /// <summary>
            /// Instance is created first, and then the TXMLSimpleTypeDefs class constructor is
            /// forced to run. That constructor in turn runs the XmlSchema unit's class constructor,
            /// so both are ready once the factory is touched.
            /// </summary>
            static SimpleTypeDefsFactory()
            {
                Instance = new SimpleTypeDefsFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TXMLSimpleTypeDefs).TypeHandle);
            }

            /// <summary>
            /// FInstanceTypeHandle records which class this factory creates. FClassParent links
            /// this factory to the node-collection factory's shared instance, which is initialized
            /// when it is read here.
            /// </summary>
            public SimpleTypeDefsFactory()
            {
                FInstanceTypeHandle = typeof(TXMLSimpleTypeDefs).TypeHandle;
                FClassParent = TXMLNodeCollection.XmlNodeCollectionFactory.Instance;
            }
        }
    }

    /// <summary>
    /// Base collection for schema items of any kind. It caches the owning schema definition,
    /// resolves prefixed names against the target namespace, and runs CheckParent before any item
    /// is added.
    /// </summary>
    [TUnitName("Elrevia.Vcl.XmlSchema")]
    public class TXMLSchemaItems : TXMLNodeCollection, IXMLSchemaItems, IXMLNode, IXMLNodeCollection
    {
        /// <summary>
        /// Set once in AfterConstruction, and true only when this node's local name is exactly
        /// "schema", compared ordinally and so case-sensitively. Nothing else in this class writes
        /// it.
        /// </summary>
        internal bool FIsGlobal;
        /// <summary>
        /// The cached node object of the owning schema definition, stored as a TXMLNode and cast
        /// back to IXMLSchemaDef on each read. It stays null until GetSchemaDef finds an owner or
        /// SetSchemaDef assigns one.
        /// </summary>
        internal TXMLNode FSchemaDef;
        /// <summary>
        /// Lazy lookup with caching. When nothing is cached, it walks from HostNode through
        /// ParentNode and stops at the first node that supports IXMLSchemaDef. For example, if the
        /// host is a type element inside a schema element, the host fails the test and its parent
        /// succeeds. When no node in the chain qualifies, nothing is cached, the result is null,
        /// and the walk runs again on the next call.
        /// </summary>
        protected internal new IXMLSchemaDef GetSchemaDef()
        {
            IXMLSchemaDef FoundDef = default(IXMLSchemaDef);
            if (FSchemaDef == null)
            {
                var Node = HostNode;
                while (Node != null)
                {
                    object Found;
                    // Supports reports whether the node implements the interface and hands back
                    // the matching reference in Found. The loop breaks on the first success, so
                    // FoundDef then holds that node's definition.
                    var Supported = Elrevia.Vcl.Units.SysUtils.Supports(Node, typeof(IXMLSchemaDef).TypeHandle, out Found);
                    FoundDef = Found as IXMLSchemaDef;
                    if (Supported)
                        break;
                    Node = Node.ParentNode;
                }
                // The cache is written only when a definition was found, so a failed search does
                // not store a null that would block later searches.
                if (FoundDef != null)
                {
                    SetSchemaDef(FoundDef);
                }
            }
            // When FSchemaDef is still null, the cast yields null, and every caller that reads
            // SchemaDef receives that null.
            var Result = (IXMLSchemaDef)FSchemaDef;
            return Result;
        }

        /// <summary>
        /// Virtual, so subclasses can narrow the type. It indexes List directly, and the
        /// IXMLSchemaItems indexer at the end of the class reads items through this method.
        /// </summary>
        protected internal new virtual IXMLSchemaItem GetSchemaItem(int Index)
        {
            return (IXMLSchemaItem)List[Index];
        }

        IXMLSchemaItem IXMLSchemaItems.GetSchemaItem([In] int Index)
        {
            return GetSchemaItem(Index);
        }

        /// <summary>
        /// Resolves the namespace URI from the prefix of Name through the schema definition, then
        /// lets XmlSchema.FindItemNS search this collection by the name together with that URI. The
        /// method depends on SchemaDef being found.
        /// </summary>
        protected internal new IXMLSchemaItem FindItem([In] string Name)
        {
            var Result = XmlSchema.FindItemNS(this, Name, SchemaDef.FindNamespaceURI(Name));
            return Result;
        }

        IXMLSchemaItem IXMLSchemaItems.FindItem([In] string Name)
        {
            return FindItem(Name);
        }

        /// <summary>
        /// Returns the position of the first item whose Name equals the local part of Name, or -1.
        /// A prefixed name counts only when its prefix resolves to the schema's target namespace;
        /// for example, "tns:Price" is searched as "Price" when tns maps to that namespace, and
        /// returns -1 immediately otherwise. A name without a prefix is compared exactly as given.
        /// </summary>
        protected internal new virtual int IndexOfItem([In] string Name)
        {
            int Result = default(int);
            string LocalName = default(string);
            if (XmlDom.IsPrefixed(Name))
            {
                var NamespaceURI = SchemaDef.FindNamespaceURI(Name);
                // TargetNamespace is a variant, so VarToStr turns it into a string before
                // SameNamespace compares it with the URI that the prefix resolved to.
                if (XmlDom.SameNamespace(NamespaceURI, Variants.VarToStr(SchemaDef.TargetNamespace)))
                {
                    LocalName = Elrevia.Vcl.Units.XmlDom.ExtractLocalName(Name);
                }
                else
                {
                    // An early exit for a foreign namespace, so the item list is never scanned for
                    // a name that belongs to another namespace.
                    Result = -1;
                    return Result;
                }
            }
            else
            {
                LocalName = Name;
            }
            // The upper bound is inclusive, so an empty collection gives -1 as the bound and skips
            // the loop, which returns -1.
            for (int I = 0, _end_ = Count - 1; I <= _end_; ++I)
            {
                // The comparison is ordinal and case-sensitive, and the first match wins, so with
                // duplicate names the lowest index is returned. Null names are treated as empty
                // strings, so an item with no name matches an empty or null local name.
                if (string.CompareOrdinal(((IXMLSchemaItem)List[I]).Name ?? "", LocalName ?? "") == 0)
                {
                    Result = I;
                    return Result;
                }
            }
            Result = -1;
            return Result;
        }

        int IXMLSchemaItems.IndexOfItem([In] string Name)
        {
            return IndexOfItem(Name);
        }

        /// <summary>
        /// Stores the implementing node object rather than the interface reference. Value must
        /// support IXMLNodeAccess, otherwise the cast throws, and a null Value fails when
        /// GetNodeObject is called on it.
        /// </summary>
        protected internal new void SetSchemaDef([In] IXMLSchemaDef Value)
        {
            FSchemaDef = ((IXMLNodeAccess)Value).GetNodeObject();
        }

        /// <summary>
        /// Every typed Add and Insert in the subclasses reaches this override. The parent check
        /// comes first so that the base creates no node for a collection that has no parent node.
        /// </summary>
        protected internal override IXMLNode AddItem(int Index)
        {
            // Must stay ahead of base.AddItem, because the check is what stops item creation when
            // ParentNode is null.
            CheckParent();
            var Result = base.AddItem(Index);
            return Result;
        }

        /// <summary>
        /// Reports a schema validation error when the collection has no parent node. The message
        /// comes from the resource string named in the call, and no arguments are substituted into
        /// it.
        /// </summary>
        protected internal new void CheckParent()
        {
            if (ParentNode == null)
            {
                XmlSchema.SchemaValidationError(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.XmlConst), @"Elrevia.Vcl.XmlConst:SNoContentModel"), new object[0]);
            }
        }

        /// <summary>
        /// The getter goes through GetSchemaDef and can therefore start the upward search. The
        /// setter replaces the cached definition directly, so a later get skips the search.
        /// </summary>
        protected internal new IXMLSchemaDef SchemaDef
        {
            get
            {
                var Result = GetSchemaDef();
                return Result;
            }

            [param: In]
            set
            {
                SetSchemaDef(value);
            }
        }

        /// <summary>
        /// Read-only. It exposes the flag fixed in AfterConstruction, which is true when the
        /// collection is the schema element itself rather than a nested content model.
        /// </summary>
        protected internal new bool IsGlobal
        {
            get
            {
                var Result = FIsGlobal;
                return Result;
            }
        }

        /// <summary>
        /// Sets FIsGlobal and FCollectionClassType before base.AfterConstruction runs, so anything
        /// the base does at that point already sees both. The as cast leaves FCollectionClassType
        /// null when the metaclass is not a node-collection factory.
        /// </summary>
        public override void AfterConstruction()
        {
            // GetLocalName returns the node's local name without a prefix, so a prefixed schema
            // element still yields "schema".
            FIsGlobal = string.CompareOrdinal(GetLocalName(), "schema") == 0;
            FCollectionClassType = (object)ClassType() as TXMLNodeCollection.XmlNodeCollectionFactory;
            base.AfterConstruction();
        }

        /// <summary>
        /// Forces the XmlSchema unit's class constructor to run before this type is used, which is
        /// the same step the subclass's static constructor takes.
        /// </summary>
        static TXMLSchemaItems()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.XmlSchema).TypeHandle);
        }

        /// <summary>
        /// Wraps an existing DOM node, with its parent and owner document, and passes all three to
        /// the node-collection base.
        /// </summary>
        public TXMLSchemaItems([In] IDOMNode ADOMNode, [In] TXMLNode AParentNode, [In] TXMLDocument OwnerDoc):base(ADOMNode, AParentNode, OwnerDoc)
        {
        }

        /// <summary>
        /// Exposed under the name CreateHosted. HostNode is where GetSchemaDef begins its upward
        /// walk when no definition is cached.
        /// </summary>
        [TIdentifier("CreateHosted")]
        public TXMLSchemaItems(TXMLNode HostNode, [In, DefaultParameterValue(SearchKind.Default)] SearchKind Kind):base(HostNode, Kind)
        {
        }

        /// <summary>
        /// From here to the indexer, each member re-declares an inherited collection or node method
        /// with new and forwards to the base. The matching explicit members bind the interface
        /// slots to these methods.
        /// </summary>
        protected internal new int GetCount()
        {
            var Result = base.GetCount();
            return Result;
        }

        int IXMLNodeCollection.GetCount()
        {
            return GetCount();
        }

        protected internal new IXMLNode GetNode(int Index)
        {
            var Result = base.GetNode(Index);
            return Result;
        }

        IXMLNode IXMLNodeCollection.GetNode([In] int Index)
        {
            return GetNode(Index);
        }

        protected internal new void Clear()
        {
            base.Clear();
        }

        void IXMLNodeCollection.Clear()
        {
            Clear();
        }

        /// <summary>
        /// Positional delete. The items after the deleted one move down by one, so indexes that
        /// IndexOfItem returned earlier go stale.
        /// </summary>
        protected internal new void Delete(int Index)
        {
            base.Delete(Index);
        }

        void IXMLNodeCollection.Delete([In] int Index)
        {
            Delete(Index);
        }

        protected internal new int Remove([In] IXMLNode AItem)
        {
            var Result = base.Remove(AItem);
            return Result;
        }

        int IXMLNodeCollection.Remove([In] IXMLNode AItem)
        {
            return Remove(AItem);
        }

        [return: OleVariant]
        protected internal new object GetAttribute([In] string AttrName)
        {
            var Result = base.GetAttribute(AttrName);
            return Result;
        }

        object IXMLNode.GetAttribute([In] string AttrName)
        {
            return GetAttribute(AttrName);
        }

        protected internal new IXMLNodeList GetAttributeNodes()
        {
            var Result = base.GetAttributeNodes();
            return Result;
        }

        IXMLNodeList IXMLNode.GetAttributeNodes()
        {
            return GetAttributeNodes();
        }

        protected internal new IXMLNodeList GetChildNodes()
        {
            var Result = base.GetChildNodes();
            return Result;
        }

        IXMLNodeList IXMLNode.GetChildNodes()
        {
            return GetChildNodes();
        }

        [return: OleVariant]
        protected internal new object GetChildValue([In, OleVariant] object IndexOrName)
        {
            var Result = base.GetChildValue(IndexOrName);
            return Result;
        }

        object IXMLNode.GetChildValue([In, OleVariant] object IndexOrName)
        {
            return GetChildValue(IndexOrName);
        }

        protected internal new IXMLNodeCollection GetCollection()
        {
            var Result = base.GetCollection();
            return Result;
        }

        IXMLNodeCollection IXMLNode.GetCollection()
        {
            return GetCollection();
        }

        protected internal new IDOMNode GetDOMNode()
        {
            var Result = base.GetDOMNode();
            return Result;
        }

        IDOMNode IXMLNode.GetDOMNode()
        {
            return GetDOMNode();
        }

        protected internal new bool GetHasChildNodes()
        {
            var Result = base.GetHasChildNodes();
            return Result;
        }

        bool IXMLNode.GetHasChildNodes()
        {
            return GetHasChildNodes();
        }

        protected internal new bool GetIsTextElement()
        {
            var Result = base.GetIsTextElement();
            return Result;
        }

        bool IXMLNode.GetIsTextElement()
        {
            return GetIsTextElement();
        }

        /// <summary>
        /// AfterConstruction reads this value to set FIsGlobal, which is true when it equals
        /// "schema".
        /// </summary>
        protected internal new string GetLocalName()
        {
            var Result = base.GetLocalName();
            return Result;
        }

        string IXMLNode.GetLocalName()
        {
            return GetLocalName();
        }

        protected internal new string GetNamespaceURI()
        {
            var Result = base.GetNamespaceURI();
            return Result;
        }

        string IXMLNode.GetNamespaceURI()
        {
            return GetNamespaceURI();
        }

        protected internal new string GetNodeName()
        {
            var Result = base.GetNodeName();
            return Result;
        }

        string IXMLNode.GetNodeName()
        {
            return GetNodeName();
        }

        protected internal new TNodeType GetNodeType()
        {
            var Result = base.GetNodeType();
            return Result;
        }

        TNodeType IXMLNode.GetNodeType()
        {
            return GetNodeType();
        }

        [return: OleVariant]
        protected internal new object GetNodeValue()
        {
            var Result = base.GetNodeValue();
            return Result;
        }

        object IXMLNode.GetNodeValue()
        {
            return GetNodeValue();
        }

        protected internal new IXMLDocument GetOwnerDocument()
        {
            var Result = base.GetOwnerDocument();
            return Result;
        }

        IXMLDocument IXMLNode.GetOwnerDocument()
        {
            return GetOwnerDocument();
        }

        /// <summary>
        /// This is the ParentNode that CheckParent tests before any item is added.
        /// </summary>
        protected internal new IXMLNode GetParentNode()
        {
            var Result = base.GetParentNode();
            return Result;
        }

        IXMLNode IXMLNode.GetParentNode()
        {
            return GetParentNode();
        }

        protected internal new string GetPrefix()
        {
            var Result = base.GetPrefix();
            return Result;
        }

        string IXMLNode.GetPrefix()
        {
            return GetPrefix();
        }

        protected internal new bool GetReadOnly()
        {
            var Result = base.GetReadOnly();
            return Result;
        }

        bool IXMLNode.GetReadOnly()
        {
            return GetReadOnly();
        }

        protected internal new string GetText()
        {
            var Result = base.GetText();
            return Result;
        }

        string IXMLNode.GetText()
        {
            return GetText();
        }

        protected internal new string GetXML()
        {
            var Result = base.GetXML();
            return Result;
        }

        string IXMLNode.GetXML()
        {
            return GetXML();
        }

        protected internal new void SetAttribute([In] string AttrName, [In, OleVariant] object Value)
        {
            base.SetAttribute(AttrName, Value);
        }

        void IXMLNode.SetAttribute([In] string AttrName, [In, OleVariant] object Value)
        {
            SetAttribute(AttrName, Value);
        }

        protected internal new void SetChildValue([In, OleVariant] object IndexOrName, [In, OleVariant] object Value)
        {
            base.SetChildValue(IndexOrName, Value);
        }

        void IXMLNode.SetChildValue([In, OleVariant] object IndexOrName, [In, OleVariant] object Value)
        {
            SetChildValue(IndexOrName, Value);
        }

        protected internal new void SetNodeValue([In, OleVariant] object Value)
        {
            base.SetNodeValue(Value);
        }

        void IXMLNode.SetNodeValue([In, OleVariant] object Value)
        {
            SetNodeValue(Value);
        }

        protected internal new void SetReadOnly([In] bool Value)
        {
            base.SetReadOnly(Value);
        }

        void IXMLNode.SetReadOnly([In] bool Value)
        {
            SetReadOnly(Value);
        }

        protected internal new void SetText([In] string Value)
        {
            base.SetText(Value);
        }

        void IXMLNode.SetText([In] string Value)
        {
            SetText(Value);
        }

        /// <summary>
        /// Adds a raw child by tag name without passing through AddItem, so the CheckParent guard
        /// does not run for nodes added this way.
        /// </summary>
        protected internal new IXMLNode AddChild([In] string TagName, [In, DefaultParameterValue(-1)] int Index)
        {
            var Result = base.AddChild(TagName, Index);
            return Result;
        }

        IXMLNode IXMLNode.AddChild([In] string TagName, [In, DefaultParameterValue(-1)] int Index)
        {
            return AddChild(TagName, Index);
        }

        protected internal new IXMLNode AddChild([In] string TagName, [In] string NamespaceURI, [In, DefaultParameterValue(false)] bool GenPrefix, [In, DefaultParameterValue(-1)] int Index)
        {
            var Result = base.AddChild(TagName, NamespaceURI, GenPrefix, Index);
            return Result;
        }

        IXMLNode IXMLNode.AddChild([In] string TagName, [In] string NamespaceURI, [In, DefaultParameterValue(false)] bool GenPrefix, [In, DefaultParameterValue(-1)] int Index)
        {
            return AddChild(TagName, NamespaceURI, GenPrefix, Index);
        }

        protected internal new IXMLNode CloneNode([In] bool Deep)
        {
            var Result = base.CloneNode(Deep);
            return Result;
        }

        IXMLNode IXMLNode.CloneNode([In] bool Deep)
        {
            return CloneNode(Deep);
        }

        protected internal new void DeclareNamespace([In] string Prefix, [In] string URI)
        {
            base.DeclareNamespace(Prefix, URI);
        }

        void IXMLNode.DeclareNamespace([In] string Prefix, [In] string URI)
        {
            DeclareNamespace(Prefix, URI);
        }

        /// <summary>
        /// Resolves against this node's own scope. FindItem and IndexOfItem instead go through
        /// SchemaDef.FindNamespaceURI.
        /// </summary>
        protected internal new string FindNamespaceURI([In] string TagOrPrefix)
        {
            var Result = base.FindNamespaceURI(TagOrPrefix);
            return Result;
        }

        string IXMLNode.FindNamespaceURI([In] string TagOrPrefix)
        {
            return FindNamespaceURI(TagOrPrefix);
        }

        protected internal new IXMLNode FindNamespaceDecl([In] string NamespaceURI)
        {
            var Result = base.FindNamespaceDecl(NamespaceURI);
            return Result;
        }

        IXMLNode IXMLNode.FindNamespaceDecl([In] string NamespaceURI)
        {
            return FindNamespaceDecl(NamespaceURI);
        }

        [return: OleVariant]
        protected internal new object GetAttributeNS([In] string AttrName, [In] string NamespaceURI)
        {
            var Result = base.GetAttributeNS(AttrName, NamespaceURI);
            return Result;
        }

        object IXMLNode.GetAttributeNS([In] string AttrName, [In] string NamespaceURI)
        {
            return GetAttributeNS(AttrName, NamespaceURI);
        }

        protected internal new bool HasAttribute([In] string Name)
        {
            var Result = base.HasAttribute(Name);
            return Result;
        }

        bool IXMLNode.HasAttribute([In] string Name)
        {
            return HasAttribute(Name);
        }

        protected internal new bool HasAttribute([In] string Name, [In] string NamespaceURI)
        {
            var Result = base.HasAttribute(Name, NamespaceURI);
            return Result;
        }

        bool IXMLNode.HasAttribute([In] string Name, [In] string NamespaceURI)
        {
            return HasAttribute(Name, NamespaceURI);
        }

        protected internal new IXMLNode NextSibling()
        {
            var Result = base.NextSibling();
            return Result;
        }

        IXMLNode IXMLNode.NextSibling()
        {
            return NextSibling();
        }

        protected internal new void Normalize()
        {
            base.Normalize();
        }

        void IXMLNode.Normalize()
        {
            Normalize();
        }

        protected internal new IXMLNode PreviousSibling()
        {
            var Result = base.PreviousSibling();
            return Result;
        }

        IXMLNode IXMLNode.PreviousSibling()
        {
            return PreviousSibling();
        }

        /// <summary>
        /// Forwards the resync to the base. FSchemaDef is not cleared, so after a resync the cached
        /// schema definition is still used.
        /// </summary>
        protected internal new void Resync()
        {
            base.Resync();
        }

        void IXMLNode.Resync()
        {
            Resync();
        }

        protected internal new void SetAttributeNS([In] string AttrName, [In] string NamespaceURI, [In, OleVariant] object Value)
        {
            base.SetAttributeNS(AttrName, NamespaceURI, Value);
        }

        void IXMLNode.SetAttributeNS([In] string AttrName, [In] string NamespaceURI, [In, OleVariant] object Value)
        {
            SetAttributeNS(AttrName, NamespaceURI, Value);
        }

        /// <summary>
        /// The overload that writes its output into a string is not bound to an IXMLNode slot in
        /// this class. Only the IXMLDocument overload below is.
        /// </summary>
        protected internal new void TransformNode([In] IXMLNode stylesheet, ref string output)
        {
            base.TransformNode(stylesheet, ref output);
        }

        /// <summary>
        /// This overload is bound to IXMLNode.TransformNode through the explicit member that
        /// follows it.
        /// </summary>
        protected internal new void TransformNode([In] IXMLNode stylesheet, [In] IXMLDocument output)
        {
            base.TransformNode(stylesheet, output);
        }

        void IXMLNode.TransformNode([In] IXMLNode stylesheet, [In] IXMLDocument output)
        {
            TransformNode(stylesheet, output);
        }
        // // Interface properties over the accessor methods above.
        IXMLSchemaItem IXMLSchemaItems.this[int Index] => GetSchemaItem(Index);
    }
}
