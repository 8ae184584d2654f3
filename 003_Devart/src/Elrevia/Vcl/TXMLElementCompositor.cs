/*
 * Wraps an XML Schema compositor element (all, choice or sequence) as a typed node, and exposes
 * its nested compositors, element definitions and group references as collections.
 * AfterConstruction does the setup. It registers a factory for each child tag, derives the
 * compositor type from the node's local name, and builds the three collections that the getters
 * later return. minOccurs and maxOccurs are read and written as plain attributes, and reads fall
 * back to "1" when the value is a null variant. Nearly every other member only forwards to the
 * TXMLSchemaItem base, and each explicit interface implementation routes to the matching protected
 * method, so interface callers and subclasses get the same result.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
namespace Elrevia.Vcl
{
	[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.XmlSchema")]
    public partial class TXMLElementCompositor : TXMLSchemaItem, IXMLElementCompositor, IXMLSchemaNode, IXMLNode, IXMLAnnotatedItem
	{
		/// <summary>
		/// Assigned once in AfterConstruction from the local name: ctAll for "all", ctChoice for
		/// "choice", and ctSequence for every other name.
		/// </summary>
		internal TCompositorType FCompositorType;
		/// <summary>
		/// Built in AfterConstruction by CreateCollection with the tag "sequence". It holds null
		/// until then, like the two fields below.
		/// </summary>
		internal IXMLElementCompositors FCompositors;
		/// <summary>
		/// Built in AfterConstruction by CreateCollection with the tag "element" and item interface
		/// IXMLElementDef.
		/// </summary>
		internal IXMLElementDefs FElementDefs;
		/// <summary>
		/// Built in AfterConstruction by CreateCollection with the tag "group" and item interface
		/// IXMLElementGroup.
		/// </summary>
		internal IXMLElementGroups FElementGroups;
        /// <summary>
        /// Returns the cached collection without rebuilding it, so repeated calls hand back the
        /// same reference, or null if AfterConstruction has not run.
        /// </summary>
        protected internal new IXMLElementCompositors GetCompositors()
        {
            var Result = FCompositors;
            return Result;
        }

        /// <summary>
        /// The interface member only forwards, so changing the protected method changes what
        /// IXMLElementCompositor callers see as well.
        /// </summary>
        IXMLElementCompositors IXMLElementCompositor.GetCompositors()
        {
            return GetCompositors();
        }
        /// <summary>
        /// Returns the type fixed in AfterConstruction. Renaming the node later does not update it.
        /// </summary>
        protected internal new TCompositorType GetCompositorType()
        {
            var Result = FCompositorType;
            return Result;
        }

        TCompositorType IXMLElementCompositor.GetCompositorType()
        {
            return GetCompositorType();
        }
        /// <summary>
        /// Returns the element-definition collection cached by AfterConstruction.
        /// </summary>
        protected internal new IXMLElementDefs GetElementDefs()
        {
            var Result = FElementDefs;
            return Result;
        }

        IXMLElementDefs IXMLElementCompositor.GetElementDefs()
        {
            return GetElementDefs();
        }
        /// <summary>
        /// Returns the group collection cached by AfterConstruction.
        /// </summary>
        protected internal new IXMLElementGroups GetElementGroups()
        {
            var Result = FElementGroups;
            return Result;
        }

        IXMLElementGroups IXMLElementCompositor.GetElementGroups()
        {
            return GetElementGroups();
        }
		/// <summary>
		/// Reads the maxOccurs attribute through this class's GetAttribute and converts it with
		/// OleVariantHelper. Only a null variant is replaced, so an attribute value such as
		/// "unbounded" or "5" is returned unchanged.
		/// </summary>
		[return: Variant]
		protected internal virtual object GetMaxOccurs()
        {
            object Result;
            Result = OleVariantHelper.op_Implicit(
                GetAttribute(@"maxOccurs")
            );
            if (Elrevia.Vcl.Units.Variants.VarIsNull(
                Result
            ))
            {
                // The fallback is the string "1", not the integer 1, so a caller reading a missing
                // maxOccurs gets a string variant the same way as for a value present in the
                // document.
                Result = VariantHelper.op_Implicit("1");
            };
            return Result;
        }

        object IXMLElementCompositor.GetMaxOccurs()
        {
            return GetMaxOccurs();
        }
		/// <summary>
		/// Mirrors GetMaxOccurs for minOccurs: the attribute value passes through unchanged and a
		/// null variant becomes the string "1".
		/// </summary>
		[return: Variant]
		protected internal virtual object GetMinOccurs()
        {
            object Result;
            Result = OleVariantHelper.op_Implicit(
                GetAttribute(@"minOccurs")
            );
            if (Elrevia.Vcl.Units.Variants.VarIsNull(
                Result
            ))
            {
                // Same string fallback as for maxOccurs, so both occurrence getters give matching
                // types when the attributes are absent.
                Result = VariantHelper.op_Implicit("1");
            };
            return Result;
        }

        object IXMLElementCompositor.GetMinOccurs()
        {
            return GetMinOccurs();
        }
		/// <summary>
		/// Writes the value straight into the maxOccurs attribute via SetAttribute, with no range
		/// or format check in this method. A later GetMaxOccurs returns whatever was stored.
		/// </summary>
		protected internal virtual void SetMaxOccurs(
		                               [In] [Variant] object Value)
        {
            SetAttribute(
                @"maxOccurs",
                OleVariantHelper.op_Implicit(
                    Value
                )
            );
        }

        void IXMLElementCompositor.SetMaxOccurs(object Value)
        {
            SetMaxOccurs(Value);
        }
		/// <summary>
		/// Counterpart of SetMaxOccurs for minOccurs. Storing a null variant makes GetMinOccurs
		/// report "1" again.
		/// </summary>
		protected internal virtual void SetMinOccurs(
		                               [In] [Variant] object Value)
        {
            SetAttribute(
                @"minOccurs",
                OleVariantHelper.op_Implicit(
                    Value
                )
            );
        }

        void IXMLElementCompositor.SetMinOccurs(object Value)
        {
            SetMinOccurs(Value);
        }
        /// <summary>
        /// Setup runs in a fixed order: child factories first, then the compositor type, then the
        /// collections, and last the base call.
        /// </summary>
        public override void AfterConstruction()
        {
            // This array and ChildNodeClasses are paired by index, so "element" goes with the
            // element-def factory and "group" with the group factory. Reordering one array without
            // the other would pair tags with the wrong node classes.
            string[] ChildTagNames = new string[] {
                @"element",
                @"group",
                @"all",
                @"choice",
                @"sequence"
                };
            // The last three entries share ElementCompositorFactory, so nested all, choice and
            // sequence children all become TXMLElementCompositor nodes. Each one then works out
            // its own type in its own AfterConstruction.
            TXMLNode.XmlNodeFactory[] ChildNodeClasses = new TXMLNode.XmlNodeFactory[] {
                TXMLElementDef.ElementDefFactory.Instance,
                TXMLElementGroup.ElementGroupFactory.Instance,
                TXMLElementCompositor.ElementCompositorFactory.Instance,
                TXMLElementCompositor.ElementCompositorFactory.Instance,
                TXMLElementCompositor.ElementCompositorFactory.Instance
                };
            // Registration comes before the collections are created, so child nodes reached
            // through them are built by the factories registered here.
            RegisterChildNodes(
                ChildTagNames,
                ChildNodeClasses
            );
            // The ordinal comparison is case-sensitive. A local name of "All" or "CHOICE" does not
            // match and ends up as ctSequence.
            if (string.CompareOrdinal(
                GetLocalName(),
                @"all"
                ) == 0)
            {
                FCompositorType = TCompositorType.ctAll;
            }
            else if (string.CompareOrdinal(
                GetLocalName(),
                @"choice"
                ) == 0)
            {
                FCompositorType = TCompositorType.ctChoice;
            }
            else
            {
                // Reached for "sequence" and for any other local name, so the type is never left
                // unset once AfterConstruction has run.
                FCompositorType = TCompositorType.ctSequence;
            };
            // The double cast through object converts CreateCollection's return into the specific
            // collection interface. A result that does not implement IXMLElementCompositors would
            // throw InvalidCastException here.
            FCompositors = (IXMLElementCompositors)(object)
                CreateCollection(
                    TXMLElementCompositors.ElementCompositorsFactory.Instance,
                    typeof(IXMLElementCompositor),
                    @"sequence",
                    "");
            // Same pattern for element definitions: the factory builds the collection and
            // "element" is the tag passed in.
            FElementDefs = (IXMLElementDefs)(object)
                CreateCollection(
                    TXMLElementDefs.ElementDefsFactory.Instance,
                    typeof(IXMLElementDef),
                    @"element",
                    "");
            // Same pattern for group references, with the "group" tag and the IXMLElementGroup
            // item type.
            FElementGroups = (IXMLElementGroups)(object)
                CreateCollection(
                    TXMLElementGroups.ElementGroupsFactory.Instance,
                    typeof(IXMLElementGroup),
                    @"group",
                    "");
            // The base call comes after this class has filled its fields, so FCompositorType and
            // the three collections are already assigned when it runs.
            base.AfterConstruction();
        }
		/// <summary>
		/// Forces the static constructor of the XmlSchema unit type to run before this class is
		/// first used, so that unit's static state is initialised before any compositor node is
		/// created.
		/// </summary>
		static TXMLElementCompositor()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.XmlSchema).TypeHandle);
        }
		/// <summary>
		/// Wraps an existing DOM node under a parent within an owning document. It adds no logic of
		/// its own; all per-instance setup happens in AfterConstruction.
		/// </summary>
		public TXMLElementCompositor([In] IDOMNode ADOMNode,
		                              [In] TXMLNode AParentNode,
		                              [In] TXMLDocument OwnerDoc) : base(
		                                                              ADOMNode, 
		                                                              AParentNode, 
		                                                              OwnerDoc)
        {
        }
		/// <summary>
		/// Exposed under the identifier "CreateHosted". It attaches to a host node and passes the
		/// SearchKind argument, which defaults to its zero value, to the base.
		/// </summary>
		[TIdentifierAttribute("CreateHosted")]
		public TXMLElementCompositor(TXMLNode HostNode,
		                              [In] [DefaultParameterValue(default(SearchKind))] SearchKind a) : base(
		                                                              HostNode, 
		                                                              a)
        {
        }
		/// <summary>
		/// Forwards to the base annotation support. This and the next three annotation members add
		/// nothing beyond routing IXMLAnnotatedItem calls.
		/// </summary>
		protected internal new IXMLAppInfoCollection GetAppInfoCollection()
        {
            var Result = base.GetAppInfoCollection();
            return Result;
        }

        IXMLAppInfoCollection IXMLAnnotatedItem.GetAppInfoCollection()
        {
            return GetAppInfoCollection();
        }
		protected internal new IXMLDocumentationCollection GetDocumentationCollection()
        {
            var Result = base.GetDocumentationCollection();
            return Result;
        }

        IXMLDocumentationCollection IXMLAnnotatedItem.GetDocumentationCollection()
        {
            return GetDocumentationCollection();
        }
		/// <summary>
		/// Reports the base's answer on whether an annotation is present, unchanged.
		/// </summary>
		protected internal new bool HasAnnotation()
        {
            var Result = base.HasAnnotation();
            return Result;
        }

        bool IXMLAnnotatedItem.HasAnnotation()
        {
            return HasAnnotation();
        }
		/// <summary>
		/// OnlyIfEmpty defaults to true here, and the explicit interface version passes the
		/// caller's value through as given.
		/// </summary>
		protected internal new void RemoveAnnotation(
		                        [DefaultParameterValue(true)] 
		                         bool OnlyIfEmpty)
        {
            base.RemoveAnnotation(
                OnlyIfEmpty
            );
        }

        void IXMLAnnotatedItem.RemoveAnnotation(
                                                   bool OnlyIfEmpty)
        {
            RemoveAnnotation(OnlyIfEmpty);
        }
		/// <summary>
		/// Hides the base GetAttribute. GetMaxOccurs and GetMinOccurs call this version, so
		/// overriding behaviour here would change their results.
		/// </summary>
		[return: OleVariant]
		protected internal new object GetAttribute(
		                            [In] string AttrName)
        {
            var Result = base.GetAttribute(
                AttrName
            );
            return Result;
        }

        object IXMLNode.GetAttribute(string AttrName)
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
		/// Child-node access forwards to the base, and the collections built in AfterConstruction
		/// are separate from the list returned here.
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
		protected internal new object GetChildValue(
		                            [In] [OleVariant] object IndexOrName)
        {
            var Result = base.GetChildValue(
                IndexOrName
            );
            return Result;
        }

        object IXMLNode.GetChildValue(object IndexOrName)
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
		/// AfterConstruction compares this value to "all" and "choice", so the base's local name
		/// decides the compositor type.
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
		/// <summary>
		/// Text access is passed straight to the base without any compositor-specific handling.
		/// </summary>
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
		/// SetMaxOccurs and SetMinOccurs both write through this method, so it is the single path
		/// by which occurrence values reach the node.
		/// </summary>
		protected internal new void SetAttribute(
		                          [In] string AttrName,
		                          [In][OleVariant] object Value)
        {
            base.SetAttribute(
                AttrName,
                Value
            );
        }

        void IXMLNode.SetAttribute(string AttrName, object Value)
        {
            SetAttribute(AttrName, Value);
        }
		protected internal new void SetChildValue(
		                          [In] [OleVariant] object IndexOrName,
		                          [In] [OleVariant] object Value)
        {
            base.SetChildValue(
                IndexOrName,
                Value
            );
        }

        void IXMLNode.SetChildValue(object IndexOrName, object Value)
        {
            SetChildValue(IndexOrName, Value);
        }
		protected internal new void SetNodeValue(
		                          [In] [OleVariant] object Value)
        {
            base.SetNodeValue(
                Value
            );
        }

        void IXMLNode.SetNodeValue(object Value)
        {
            SetNodeValue(Value);
        }
		protected internal new void SetReadOnly(
		                          [In] bool Value)
        {
            base.SetReadOnly(
                Value
            );
        }

        void IXMLNode.SetReadOnly(bool Value)
        {
            SetReadOnly(Value);
        }
		protected internal new void SetText(
		                          [In] string Value)
        {
            base.SetText(
                Value
            );
        }

        void IXMLNode.SetText(string Value)
        {
            SetText(Value);
        }
		/// <summary>
		/// Index defaults to -1, which this method passes unchanged to the base AddChild.
		/// </summary>
		protected internal new IXMLNode AddChild(
		                        [In] string TagName,
		                        [DefaultParameterValue(-1)] 
		                         int Index)
        {
            var Result = base.AddChild(
                TagName,
                Index
            );
            return Result;
        }

        IXMLNode IXMLNode.AddChild(string TagName, int Index)
        {
            return AddChild(TagName, Index);
        }
		/// <summary>
		/// The namespace-aware overload keeps GenPrefix false and Index -1 as defaults and forwards
		/// all four arguments in the same order.
		/// </summary>
		protected internal new IXMLNode AddChild(
		                        [In] string TagName,
		                        [In] string NamespaceURI,
		                        [DefaultParameterValue(false)] 
		                         bool GenPrefix,
		                        [DefaultParameterValue(-1)] 
		                         int Index)
        {
            var Result = base.AddChild(
                TagName,
                NamespaceURI,
                GenPrefix,
                Index
            );
            return Result;
        }

        IXMLNode IXMLNode.AddChild(string TagName, string NamespaceURI, bool GenPrefix, int Index)
        {
            return AddChild(TagName, NamespaceURI, GenPrefix, Index);
        }
		/// <summary>
		/// Cloning is left entirely to the base. The returned node is typed only as IXMLNode.
		/// </summary>
		protected internal new IXMLNode CloneNode(
		                        bool Deep)
        {
            var Result = base.CloneNode(
                Deep
            );
            return Result;
        }

        IXMLNode IXMLNode.CloneNode(bool Deep)
        {
            return CloneNode(Deep);
        }
		/// <summary>
		/// Declares a prefix-to-URI mapping through the base. FindNamespaceURI and
		/// FindNamespaceDecl below read declarations through the base as well.
		/// </summary>
		protected internal new void DeclareNamespace(
		                          [In] string Prefix,
		                          [In] string URI)
        {
            base.DeclareNamespace(
                Prefix,
                URI
            );
        }

        void IXMLNode.DeclareNamespace(string Prefix, string URI)
        {
            DeclareNamespace(Prefix, URI);
        }
		protected internal new string FindNamespaceURI(
		                            [In] string TagOrPrefix)
        {
            var Result = base.FindNamespaceURI(
                TagOrPrefix
            );
            return Result;
        }

        string IXMLNode.FindNamespaceURI(string TagOrPrefix)
        {
            return FindNamespaceURI(TagOrPrefix);
        }
		protected internal new IXMLNode FindNamespaceDecl(
		                                [In] string NamespaceURI)
        {
            var Result = base.FindNamespaceDecl(
                NamespaceURI
            );
            return Result;
        }

        IXMLNode IXMLNode.FindNamespaceDecl(string NamespaceURI)
        {
            return FindNamespaceDecl(NamespaceURI);
        }
		/// <summary>
		/// The namespace-qualified read bypasses the minOccurs/maxOccurs defaults, which apply only
		/// through GetMaxOccurs and GetMinOccurs.
		/// </summary>
		[return: OleVariant]
		protected internal new object GetAttributeNS(
		                            [In] string AttrName,
		                            [In] string NamespaceURI)
        {
            var Result = base.GetAttributeNS(
                AttrName,
                NamespaceURI
            );
            return Result;
        }

        object IXMLNode.GetAttributeNS(string AttrName, string NamespaceURI)
        {
            return GetAttributeNS(AttrName, NamespaceURI);
        }
		/// <summary>
		/// Two overloads are forwarded: one checks by name alone and one by name plus namespace
		/// URI.
		/// </summary>
		protected internal new bool HasAttribute(
		                     [In] string Name)
        {
            var Result = base.HasAttribute(
                Name
            );
            return Result;
        }

        bool IXMLNode.HasAttribute(string Name)
        {
            return HasAttribute(Name);
        }
		protected internal new bool HasAttribute(
		                     [In] string Name,
		                     [In] string NamespaceURI)
        {
            var Result = base.HasAttribute(
                Name,
                NamespaceURI
            );
            return Result;
        }

        bool IXMLNode.HasAttribute(string Name, string NamespaceURI)
        {
            return HasAttribute(Name, NamespaceURI);
        }
		/// <summary>
		/// Sibling navigation forwards to the base and returns IXMLNode, not a typed compositor.
		/// </summary>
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
		/// Resync is forwarded as is. This class holds no state of its own to refresh beyond the
		/// fields set in AfterConstruction.
		/// </summary>
		protected internal new void Resync()
        {
            base.Resync();
        }

        void IXMLNode.Resync()
        {
            Resync();
        }
		protected internal new void SetAttributeNS(
		                          [In] string AttrName,
		                          [In] string NamespaceURI,
		                          [In][OleVariant] object Value)
        {
            base.SetAttributeNS(
                AttrName,
                NamespaceURI,
                Value
            );
        }

        void IXMLNode.SetAttributeNS(string AttrName, string NamespaceURI, object Value)
        {
            SetAttributeNS(AttrName, NamespaceURI, Value);
        }
		/// <summary>
		/// Only the IXMLDocument overload of TransformNode has an explicit IXMLNode mapping in this
		/// class. This string-output overload is reachable only through the class or its
		/// subclasses.
		/// </summary>
		protected internal new void TransformNode(
		                          [In] IXMLNode stylesheet,
		                          ref string output)
        {
            base.TransformNode(
                stylesheet,
                ref output
            );
        }

		/// <summary>
		/// The document-output overload, which the explicit IXMLNode.TransformNode below routes to.
		/// </summary>
		protected internal new void TransformNode(
		                          [In] IXMLNode stylesheet,
		                          [In] IXMLDocument output)
        {
            base.TransformNode(
                stylesheet,
                output
            );
        }

        void IXMLNode.TransformNode(IXMLNode stylesheet, IXMLDocument output)
        {
            TransformNode(stylesheet, output);
        }
		/// <summary>
		/// Returns the schema definition from the base, linking this compositor to its enclosing
		/// schema through IXMLSchemaNode.
		/// </summary>
		protected internal new IXMLSchemaDef GetSchemaDef()
        {
            var Result = base.GetSchemaDef();
            return Result;
        }

        IXMLSchemaDef IXMLSchemaNode.GetSchemaDef()
        {
            return GetSchemaDef();
        }
    }
}
