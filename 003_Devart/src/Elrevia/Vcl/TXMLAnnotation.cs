/*
 * Wraps an annotation node of a schema document and decides how its child elements become typed
 * nodes. AfterConstruction registers the child names documentation and appinfo against one item
 * factory. CreateChildNode can override that choice for an element whose first attribute has a
 * non-empty namespace URI that the schema object maps to an app-info factory. The two child
 * collections are built on first request and cached in FAppInfo and FDocumentation, so later
 * getter calls and interface property reads return the same objects. The other members forward to
 * TXMLSchemaNode and TXMLNode through explicit interface implementations, and the nested
 * AnnotationFactory lets callers create this class through a factory object.
 */
namespace Elrevia.Vcl
{
	/// <summary>
	/// The unit-name attribute and the static constructor below both tie this class to the
	/// XmlSchema unit, whose class constructor the static constructor forces to run first.
	/// </summary>
	[global::Elrevia.Delphi.TUnitName("Elrevia.Vcl.XmlSchema")]
	public class TXMLAnnotation : global::Elrevia.Vcl.TXMLSchemaNode, global::Elrevia.Vcl.IXMLAnnotation, global::Elrevia.Vcl.IXMLNode, global::Elrevia.Vcl.IXMLSchemaNode
	{
		/// <summary>
		/// Null until GetAppInfoCollection first runs; from then on it holds the collection that
		/// every later call and the AppInfo property return.
		/// </summary>
		internal global::Elrevia.Vcl.IXMLAppInfoCollection FAppInfo;
		
		/// <summary>
		/// The same lazy cache for the documentation collection, filled by
		/// GetDocumentationCollection and read through the Documentation property.
		/// </summary>
		internal global::Elrevia.Vcl.IXMLDocumentationCollection FDocumentation;
		
		/// <summary>
		/// Chooses the wrapper for a child DOM node. Only an element can take the app-info route,
		/// and only when three things hold: the schema object has at least one registered app-info
		/// class, the element has an attribute, and its first attribute's namespace URI differs
		/// from the empty string. For example, an element with no attributes, or any text node,
		/// skips the lookup and goes straight to the base call at the end.
		/// </summary>
		protected internal override global::Elrevia.Vcl.IXMLNode CreateChildNode([global::System.Runtime.InteropServices.In] global::Elrevia.Vcl.IDOMNode ADOMNode)
		{
			global::Elrevia.Vcl.TXMLNode.XmlNodeFactory factory;
			global::Elrevia.Vcl.IXMLNode result;
			// A node type of 1 is the DOM element type; every other kind of node falls through to
			// the base implementation.
			if (ADOMNode.nodeType == 1)
			{
				// The cast comes after the type check above, so it is never reached for
				// non-element nodes.
				global::Elrevia.Vcl.IDOMElement element = (global::Elrevia.Vcl.IDOMElement)ADOMNode;
				global::Elrevia.Vcl.TAppInfoClassInfo[] appInfoClasses = this.SchemaObject().FAppInfoClasses;
				// A null class array counts as length zero, so the test stops before the attribute
				// list is read. Only attribute index 0 is examined; a namespaced attribute in any
				// later position does not select a factory.
				if ((appInfoClasses != null ? appInfoClasses.Length : 0) > 0 && element.attributes.length > 0 && global::Elrevia.Delphi.Units.System.CompareStrings(element.attributes[0].namespaceURI, "") != 0)
				{
					// The factory is looked up by the first attribute's namespace URI; a null
					// result means no class is registered for that URI, and the method falls back
					// to the base.
					factory = this.SchemaObject().FindAppInfoClass(element.attributes[0].namespaceURI);
					if (factory != null)
					{
						// The new node gets this annotation as its parent and the same owner
						// document. The as-cast yields null if the created object is not a
						// TXMLNode, and in that case null is returned here, not the base result.
						result = factory.CreateInstance(ADOMNode, this, base.OwnerDocument) as global::Elrevia.Vcl.TXMLNode;
						return result;
					}
				}
			}
			// This is the default route for non-elements and for elements that no app-info factory
			// claims; the base implementation chooses the wrapper.
			result = base.CreateChildNode(ADOMNode);
			return result;
		}
		
		/// <summary>
		/// Asks the base whether a child named appinfo exists; this method neither reads nor fills
		/// FAppInfo.
		/// </summary>
		protected internal bool HasAppInfo()
		{
			bool result = base.HasChildNode("appinfo");
			return result;
		}
		
		bool global::Elrevia.Vcl.IXMLAnnotation.HasAppInfo()
		{
			return this.HasAppInfo();
		}
		
		/// <summary>
		/// The same check for documentation children; FDocumentation is left untouched.
		/// </summary>
		protected internal bool HasDocumentation()
		{
			bool result = base.HasChildNode("documentation");
			return result;
		}
		
		bool global::Elrevia.Vcl.IXMLAnnotation.HasDocumentation()
		{
			return this.HasDocumentation();
		}
		
		/// <summary>
		/// Creates the app-info collection on the first call and returns the cached object on every
		/// later call, so repeated calls all return the same collection.
		/// </summary>
		protected internal global::Elrevia.Vcl.IXMLAppInfoCollection GetAppInfoCollection()
		{
			if (this.FAppInfo == null)
			{
				// The collection factory is set up to build TXMLAppInfoCollection, which
				// implements IXMLAppInfoCollection. Its items are typed as IXMLAppInfo and use the
				// tag name appinfo.
				this.FAppInfo = (global::Elrevia.Vcl.IXMLAppInfoCollection)base.CreateCollection(global::Elrevia.Vcl.TXMLAppInfoCollection.AppInfoCollectionFactory.Instance, typeof(global::Elrevia.Vcl.IXMLAppInfo), "appinfo", "");
			}
			global::Elrevia.Vcl.IXMLAppInfoCollection result = this.FAppInfo;
			return result;
		}
		
		global::Elrevia.Vcl.IXMLAppInfoCollection global::Elrevia.Vcl.IXMLAnnotation.GetAppInfoCollection()
		{
			return this.GetAppInfoCollection();
		}
		
		/// <summary>
		/// Lazy getter for the documentation collection; it is built on first use and cached in
		/// FDocumentation.
		/// </summary>
		protected internal global::Elrevia.Vcl.IXMLDocumentationCollection GetDocumentationCollection()
		{
			if (this.FDocumentation == null)
			{
				// Items of this collection are typed as IXMLDocumentation and use the tag name
				// documentation, in the same way as the app-info call above.
				this.FDocumentation = (global::Elrevia.Vcl.IXMLDocumentationCollection)base.CreateCollection(global::Elrevia.Vcl.TXMLDocumentationCollection.DocumentationCollectionFactory.Instance, typeof(global::Elrevia.Vcl.IXMLDocumentation), "documentation", "");
			}
			global::Elrevia.Vcl.IXMLDocumentationCollection result = this.FDocumentation;
			return result;
		}
		
		global::Elrevia.Vcl.IXMLDocumentationCollection global::Elrevia.Vcl.IXMLAnnotation.GetDocumentationCollection()
		{
			return this.GetDocumentationCollection();
		}
		
		/// <summary>
		/// Registers which factory builds each known child element. Both names map to
		/// AnnotationItemFactory, so documentation and appinfo children get the same item class
		/// unless CreateChildNode picks an app-info factory first.
		/// </summary>
		public override void AfterConstruction()
		{
			// Names and factories are paired by position, so the two arrays must keep the same
			// length and order.
			string[] childNames = new string[]
			{
				"documentation",
				"appinfo"
			};
			global::Elrevia.Vcl.TXMLNode.XmlNodeFactory[] childFactories = new global::Elrevia.Vcl.TXMLNode.XmlNodeFactory[]
			{
				global::Elrevia.Vcl.TXMLAnnotationItem.AnnotationItemFactory.Instance,
				global::Elrevia.Vcl.TXMLAnnotationItem.AnnotationItemFactory.Instance
			};
			// Registration comes before base.AfterConstruction, so it is already in place when the
			// base step runs.
			base.RegisterChildNodes(childNames, childFactories);
			base.AfterConstruction();
		}
		
		/// <summary>
		/// Forces the XmlSchema unit's class constructor to run before this type is first used.
		/// </summary>
		static TXMLAnnotation()
		{
			global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Units.XmlSchema).TypeHandle);
		}
		
		/// <summary>
		/// Wraps an existing DOM node under the given parent node and owner document; all the work
		/// is done by the base constructor.
		/// </summary>
		public TXMLAnnotation([global::System.Runtime.InteropServices.In] global::Elrevia.Vcl.IDOMNode ADOMNode, [global::System.Runtime.InteropServices.In] global::Elrevia.Vcl.TXMLNode AParentNode, [global::System.Runtime.InteropServices.In] global::Elrevia.Vcl.TXMLDocument OwnerDoc) : base(ADOMNode, AParentNode, OwnerDoc)
		{
		}
		
		/// <summary>
		/// Hosted form: takes a host node and passes AKind to the base unchanged; AKind defaults to
		/// the zero value of SearchKind.
		/// </summary>
		[global::Elrevia.Delphi.TIdentifier("CreateHosted")]
		public TXMLAnnotation(global::Elrevia.Vcl.TXMLNode HostNode, [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.DefaultParameterValue(default(global::Elrevia.Vcl.SearchKind))] global::Elrevia.Vcl.SearchKind AKind) : base(HostNode, AKind)
		{
		}
		
		/// <summary>
		/// From here on the protected internal members forward straight to the base class. Each
		/// explicit interface method after them routes IXMLNode or IXMLSchemaNode calls to its
		/// forwarder, and none of them adds behavior of its own.
		/// </summary>
		protected internal global::Elrevia.Vcl.IXMLSchemaDef GetSchemaDef()
		{
			global::Elrevia.Vcl.IXMLSchemaDef result = base.GetSchemaDef();
			return result;
		}
		
		global::Elrevia.Vcl.IXMLSchemaDef global::Elrevia.Vcl.IXMLSchemaNode.GetSchemaDef()
		{
			return this.GetSchemaDef();
		}
		
		[return: global::Elrevia.Delphi.OleVariant]
		protected internal object GetAttribute([global::System.Runtime.InteropServices.In] string AttrName)
		{
			object result = base.GetAttribute(AttrName);
			return result;
		}
		
		object global::Elrevia.Vcl.IXMLNode.GetAttribute(string AttrName)
		{
			return this.GetAttribute(AttrName);
		}
		
		protected internal global::Elrevia.Vcl.IXMLNodeList GetAttributeNodes()
		{
			global::Elrevia.Vcl.IXMLNodeList result = base.GetAttributeNodes();
			return result;
		}
		
		global::Elrevia.Vcl.IXMLNodeList global::Elrevia.Vcl.IXMLNode.GetAttributeNodes()
		{
			return this.GetAttributeNodes();
		}
		
		protected internal global::Elrevia.Vcl.IXMLNodeList GetChildNodes()
		{
			global::Elrevia.Vcl.IXMLNodeList result = base.GetChildNodes();
			return result;
		}
		
		global::Elrevia.Vcl.IXMLNodeList global::Elrevia.Vcl.IXMLNode.GetChildNodes()
		{
			return this.GetChildNodes();
		}
		
		[return: global::Elrevia.Delphi.OleVariant]
		protected internal object GetChildValue([global::System.Runtime.InteropServices.In, global::Elrevia.Delphi.OleVariant] object IndexOrName)
		{
			object result = base.GetChildValue(IndexOrName);
			return result;
		}
		
		object global::Elrevia.Vcl.IXMLNode.GetChildValue(object IndexOrName)
		{
			return this.GetChildValue(IndexOrName);
		}
		
		protected internal global::Elrevia.Vcl.IXMLNodeCollection GetCollection()
		{
			global::Elrevia.Vcl.IXMLNodeCollection result = base.GetCollection();
			return result;
		}
		
		global::Elrevia.Vcl.IXMLNodeCollection global::Elrevia.Vcl.IXMLNode.GetCollection()
		{
			return this.GetCollection();
		}
		
		protected internal global::Elrevia.Vcl.IDOMNode GetDOMNode()
		{
			global::Elrevia.Vcl.IDOMNode result = base.GetDOMNode();
			return result;
		}
		
		global::Elrevia.Vcl.IDOMNode global::Elrevia.Vcl.IXMLNode.GetDOMNode()
		{
			return this.GetDOMNode();
		}
		
		protected internal bool GetHasChildNodes()
		{
			bool result = base.GetHasChildNodes();
			return result;
		}
		
		bool global::Elrevia.Vcl.IXMLNode.GetHasChildNodes()
		{
			return this.GetHasChildNodes();
		}
		
		protected internal bool GetIsTextElement()
		{
			bool result = base.GetIsTextElement();
			return result;
		}
		
		bool global::Elrevia.Vcl.IXMLNode.GetIsTextElement()
		{
			return this.GetIsTextElement();
		}
		
		protected internal string GetLocalName()
		{
			string result = base.GetLocalName();
			return result;
		}
		
		string global::Elrevia.Vcl.IXMLNode.GetLocalName()
		{
			return this.GetLocalName();
		}
		
		protected internal string GetNamespaceURI()
		{
			string result = base.GetNamespaceURI();
			return result;
		}
		
		string global::Elrevia.Vcl.IXMLNode.GetNamespaceURI()
		{
			return this.GetNamespaceURI();
		}
		
		protected internal string GetNodeName()
		{
			string result = base.GetNodeName();
			return result;
		}
		
		string global::Elrevia.Vcl.IXMLNode.GetNodeName()
		{
			return this.GetNodeName();
		}
		
		protected internal global::Elrevia.Vcl.TNodeType GetNodeType()
		{
			global::Elrevia.Vcl.TNodeType result = base.GetNodeType();
			return result;
		}
		
		global::Elrevia.Vcl.TNodeType global::Elrevia.Vcl.IXMLNode.GetNodeType()
		{
			return this.GetNodeType();
		}
		
		[return: global::Elrevia.Delphi.OleVariant]
		protected internal object GetNodeValue()
		{
			object result = base.GetNodeValue();
			return result;
		}
		
		object global::Elrevia.Vcl.IXMLNode.GetNodeValue()
		{
			return this.GetNodeValue();
		}
		
		protected internal global::Elrevia.Vcl.IXMLDocument GetOwnerDocument()
		{
			global::Elrevia.Vcl.IXMLDocument result = base.GetOwnerDocument();
			return result;
		}
		
		global::Elrevia.Vcl.IXMLDocument global::Elrevia.Vcl.IXMLNode.GetOwnerDocument()
		{
			return this.GetOwnerDocument();
		}
		
		protected internal global::Elrevia.Vcl.IXMLNode GetParentNode()
		{
			global::Elrevia.Vcl.IXMLNode result = base.GetParentNode();
			return result;
		}
		
		global::Elrevia.Vcl.IXMLNode global::Elrevia.Vcl.IXMLNode.GetParentNode()
		{
			return this.GetParentNode();
		}
		
		protected internal string GetPrefix()
		{
			string result = base.GetPrefix();
			return result;
		}
		
		string global::Elrevia.Vcl.IXMLNode.GetPrefix()
		{
			return this.GetPrefix();
		}
		
		/// <summary>
		/// The read-only flag is not stored in this class; both this getter and the setter further
		/// down forward to the base.
		/// </summary>
		protected internal bool GetReadOnly()
		{
			bool result = base.GetReadOnly();
			return result;
		}
		
		bool global::Elrevia.Vcl.IXMLNode.GetReadOnly()
		{
			return this.GetReadOnly();
		}
		
		protected internal string GetText()
		{
			string result = base.GetText();
			return result;
		}
		
		string global::Elrevia.Vcl.IXMLNode.GetText()
		{
			return this.GetText();
		}
		
		protected internal string GetXML()
		{
			string result = base.GetXML();
			return result;
		}
		
		string global::Elrevia.Vcl.IXMLNode.GetXML()
		{
			return this.GetXML();
		}
		
		/// <summary>
		/// Setters such as this one store nothing in this class; the value goes to the base
		/// implementation as passed.
		/// </summary>
		protected internal void SetAttribute([global::System.Runtime.InteropServices.In] string AttrName, [global::System.Runtime.InteropServices.In, global::Elrevia.Delphi.OleVariant] object Value)
		{
			base.SetAttribute(AttrName, Value);
		}
		
		void global::Elrevia.Vcl.IXMLNode.SetAttribute(string AttrName, object Value)
		{
			this.SetAttribute(AttrName, Value);
		}
		
		protected internal void SetChildValue([global::System.Runtime.InteropServices.In, global::Elrevia.Delphi.OleVariant] object IndexOrName, [global::System.Runtime.InteropServices.In, global::Elrevia.Delphi.OleVariant] object Value)
		{
			base.SetChildValue(IndexOrName, Value);
		}
		
		void global::Elrevia.Vcl.IXMLNode.SetChildValue(object IndexOrName, object Value)
		{
			this.SetChildValue(IndexOrName, Value);
		}
		
		protected internal void SetNodeValue([global::System.Runtime.InteropServices.In, global::Elrevia.Delphi.OleVariant] object Value)
		{
			base.SetNodeValue(Value);
		}
		
		void global::Elrevia.Vcl.IXMLNode.SetNodeValue(object Value)
		{
			this.SetNodeValue(Value);
		}
		
		protected internal void SetReadOnly([global::System.Runtime.InteropServices.In] bool Value)
		{
			base.SetReadOnly(Value);
		}
		
		void global::Elrevia.Vcl.IXMLNode.SetReadOnly(bool Value)
		{
			this.SetReadOnly(Value);
		}
		
		protected internal void SetText([global::System.Runtime.InteropServices.In] string Value)
		{
			base.SetText(Value);
		}
		
		void global::Elrevia.Vcl.IXMLNode.SetText(string Value)
		{
			this.SetText(Value);
		}
		
		/// <summary>
		/// The Index default of -1 is passed to the base as is; the overload below adds a namespace
		/// URI and a prefix flag.
		/// </summary>
		protected internal global::Elrevia.Vcl.IXMLNode AddChild([global::System.Runtime.InteropServices.In] string TagName, [global::System.Runtime.InteropServices.DefaultParameterValue(-1)] int Index)
		{
			global::Elrevia.Vcl.IXMLNode result = base.AddChild(TagName, Index);
			return result;
		}
		
		global::Elrevia.Vcl.IXMLNode global::Elrevia.Vcl.IXMLNode.AddChild(string TagName, int Index)
		{
			return this.AddChild(TagName, Index);
		}
		
		protected internal global::Elrevia.Vcl.IXMLNode AddChild([global::System.Runtime.InteropServices.In] string TagName, [global::System.Runtime.InteropServices.In] string NamespaceURI, [global::System.Runtime.InteropServices.DefaultParameterValue(false)] bool GenPrefix, [global::System.Runtime.InteropServices.DefaultParameterValue(-1)] int Index)
		{
			global::Elrevia.Vcl.IXMLNode result = base.AddChild(TagName, NamespaceURI, GenPrefix, Index);
			return result;
		}
		
		global::Elrevia.Vcl.IXMLNode global::Elrevia.Vcl.IXMLNode.AddChild(string TagName, string NamespaceURI, bool GenPrefix, int Index)
		{
			return this.AddChild(TagName, NamespaceURI, GenPrefix, Index);
		}
		
		protected internal global::Elrevia.Vcl.IXMLNode CloneNode(bool Deep)
		{
			global::Elrevia.Vcl.IXMLNode result = base.CloneNode(Deep);
			return result;
		}
		
		global::Elrevia.Vcl.IXMLNode global::Elrevia.Vcl.IXMLNode.CloneNode(bool Deep)
		{
			return this.CloneNode(Deep);
		}
		
		protected internal void DeclareNamespace([global::System.Runtime.InteropServices.In] string Prefix, [global::System.Runtime.InteropServices.In] string URI)
		{
			base.DeclareNamespace(Prefix, URI);
		}
		
		void global::Elrevia.Vcl.IXMLNode.DeclareNamespace(string Prefix, string URI)
		{
			this.DeclareNamespace(Prefix, URI);
		}
		
		protected internal string FindNamespaceURI([global::System.Runtime.InteropServices.In] string TagOrPrefix)
		{
			string result = base.FindNamespaceURI(TagOrPrefix);
			return result;
		}
		
		string global::Elrevia.Vcl.IXMLNode.FindNamespaceURI(string TagOrPrefix)
		{
			return this.FindNamespaceURI(TagOrPrefix);
		}
		
		protected internal global::Elrevia.Vcl.IXMLNode FindNamespaceDecl([global::System.Runtime.InteropServices.In] string NamespaceURI)
		{
			global::Elrevia.Vcl.IXMLNode result = base.FindNamespaceDecl(NamespaceURI);
			return result;
		}
		
		global::Elrevia.Vcl.IXMLNode global::Elrevia.Vcl.IXMLNode.FindNamespaceDecl(string NamespaceURI)
		{
			return this.FindNamespaceDecl(NamespaceURI);
		}
		
		[return: global::Elrevia.Delphi.OleVariant]
		protected internal object GetAttributeNS([global::System.Runtime.InteropServices.In] string AttrName, [global::System.Runtime.InteropServices.In] string NamespaceURI)
		{
			object result = base.GetAttributeNS(AttrName, NamespaceURI);
			return result;
		}
		
		object global::Elrevia.Vcl.IXMLNode.GetAttributeNS(string AttrName, string NamespaceURI)
		{
			return this.GetAttributeNS(AttrName, NamespaceURI);
		}
		
		protected internal bool HasAttribute([global::System.Runtime.InteropServices.In] string Name)
		{
			bool result = base.HasAttribute(Name);
			return result;
		}
		
		bool global::Elrevia.Vcl.IXMLNode.HasAttribute(string Name)
		{
			return this.HasAttribute(Name);
		}
		
		protected internal bool HasAttribute([global::System.Runtime.InteropServices.In] string Name, [global::System.Runtime.InteropServices.In] string NamespaceURI)
		{
			bool result = base.HasAttribute(Name, NamespaceURI);
			return result;
		}
		
		bool global::Elrevia.Vcl.IXMLNode.HasAttribute(string Name, string NamespaceURI)
		{
			return this.HasAttribute(Name, NamespaceURI);
		}
		
		protected internal global::Elrevia.Vcl.IXMLNode NextSibling()
		{
			global::Elrevia.Vcl.IXMLNode result = base.NextSibling();
			return result;
		}
		
		global::Elrevia.Vcl.IXMLNode global::Elrevia.Vcl.IXMLNode.NextSibling()
		{
			return this.NextSibling();
		}
		
		protected internal void Normalize()
		{
			base.Normalize();
		}
		
		void global::Elrevia.Vcl.IXMLNode.Normalize()
		{
			this.Normalize();
		}
		
		protected internal global::Elrevia.Vcl.IXMLNode PreviousSibling()
		{
			global::Elrevia.Vcl.IXMLNode result = base.PreviousSibling();
			return result;
		}
		
		global::Elrevia.Vcl.IXMLNode global::Elrevia.Vcl.IXMLNode.PreviousSibling()
		{
			return this.PreviousSibling();
		}
		
		protected internal void Resync()
		{
			base.Resync();
		}
		
		void global::Elrevia.Vcl.IXMLNode.Resync()
		{
			this.Resync();
		}
		
		protected internal void SetAttributeNS([global::System.Runtime.InteropServices.In] string AttrName, [global::System.Runtime.InteropServices.In] string NamespaceURI, [global::System.Runtime.InteropServices.In, global::Elrevia.Delphi.OleVariant] object Value)
		{
			base.SetAttributeNS(AttrName, NamespaceURI, Value);
		}
		
		void global::Elrevia.Vcl.IXMLNode.SetAttributeNS(string AttrName, string NamespaceURI, object Value)
		{
			this.SetAttributeNS(AttrName, NamespaceURI, Value);
		}
		
		/// <summary>
		/// There are two TransformNode overloads, but only the one that writes into an IXMLDocument
		/// has an explicit IXMLNode implementation here. The string-output form can be reached only
		/// from inside this assembly or from subclasses.
		/// </summary>
		protected internal void TransformNode([global::System.Runtime.InteropServices.In] global::Elrevia.Vcl.IXMLNode stylesheet, ref string output)
		{
			base.TransformNode(stylesheet, ref output);
		}
		
		protected internal void TransformNode([global::System.Runtime.InteropServices.In] global::Elrevia.Vcl.IXMLNode stylesheet, [global::System.Runtime.InteropServices.In] global::Elrevia.Vcl.IXMLDocument output)
		{
			base.TransformNode(stylesheet, output);
		}
		
		void global::Elrevia.Vcl.IXMLNode.TransformNode(global::Elrevia.Vcl.IXMLNode stylesheet, global::Elrevia.Vcl.IXMLDocument output)
		{
			this.TransformNode(stylesheet, output);
		}
		// // Interface properties over the accessor methods above.
		global::Elrevia.Vcl.IXMLAppInfoCollection global::Elrevia.Vcl.IXMLAnnotation.AppInfo => this.GetAppInfoCollection();
		/// <summary>
		/// Reading this property runs the lazy getter, so the first read creates the documentation
		/// collection.
		/// </summary>
		global::Elrevia.Vcl.IXMLDocumentationCollection global::Elrevia.Vcl.IXMLAnnotation.Documentation => this.GetDocumentationCollection();
		// // Metaclass of this class under the name its callers use.
		[System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
		public class AnnotationFactory : TXMLNode.XmlNodeFactory
		{
		    /// <summary>
		    /// Shared factory instance, set once by the static constructor; new hides the inherited
		    /// Instance, so this name returns the annotation factory.
		    /// </summary>
		    public static new AnnotationFactory Instance;

		    /// <summary>
		    /// Creates the shared instance first, then forces TXMLAnnotation's static constructor,
		    /// which in turn runs the XmlSchema unit's class constructor.
		    /// </summary>
		    static AnnotationFactory()
		    {
		        Instance = new AnnotationFactory();
		        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TXMLAnnotation).TypeHandle);
		    }

		    /// <summary>
		    /// Records TXMLAnnotation as the type this factory instantiates and links to the
		    /// TXMLNode factory instance as its parent entry.
		    /// </summary>
		    public AnnotationFactory()
		    {
		        FInstanceTypeHandle = typeof(TXMLAnnotation).TypeHandle;
		        FClassParent = TXMLNode.XmlNodeFactory.Instance;
		    }
		}
	}
}
