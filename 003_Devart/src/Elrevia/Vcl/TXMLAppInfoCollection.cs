/*
 * Holds the appinfo children of an annotation as a typed node collection. GetAppInfo scans the
 * items in order for the first one of a requested runtime type; when nothing matches and a factory
 * is supplied, it adds a new appinfo element built by that factory. Add and Insert go through the
 * base AddItem, and GetItem reads the base List by index, with each result cast to IXMLAppInfo.
 * TXMLAnnotation creates one of these lazily through AppInfoCollectionFactory. The remaining
 * members forward to TXMLNodeCollection through explicit interface implementations.
 */
namespace Elrevia.Vcl
{
	/// <summary>
	/// The static constructor below forces the XmlSchema unit's class constructor, as
	/// TXMLAnnotation does for the same unit.
	/// </summary>
	[global::Elrevia.Delphi.TUnitName("Elrevia.Vcl.XmlSchema")]
	public class TXMLAppInfoCollection : global::Elrevia.Vcl.TXMLNodeCollection, global::Elrevia.Vcl.IXMLAppInfoCollection, global::Elrevia.Vcl.IXMLNode, global::Elrevia.Vcl.IXMLNodeCollection
	{
		/// <summary>
		/// Finds or creates an app-info item of a given type. The scan stops at the first item
		/// whose runtime type matches, so if two items match, the lower index wins. On a miss, a
		/// null factory makes this a plain lookup that returns null; otherwise a new item is added.
		/// For example, on an empty collection Count is 0, the loop bound is -1, the body never
		/// runs, and the result depends only on whether a factory was passed.
		/// </summary>
		protected internal global::Elrevia.Vcl.IXMLAppInfo GetAppInfo([global::System.Runtime.InteropServices.In] global::System.Type AppInfoType, [global::System.Runtime.InteropServices.DefaultParameterValue(null)] global::Elrevia.Vcl.TXMLNode.XmlNodeFactory AppInfoClassType)
		{
			// The bound is inclusive; with Count 3 the loop visits indexes 0, 1 and 2.
			int lastIndex = this.Count - 1;
			for (int index = 0; index <= lastIndex; index++)
			{
				// This goes through the virtual GetItem, so a subclass override changes what the
				// search sees.
				global::Elrevia.Vcl.IXMLNode item = this.GetItem(index);
				// IsInstanceOfType is true when the item's runtime type equals AppInfoType,
				// derives from it, or implements it when AppInfoType is an interface; a null item
				// gives false.
				if (AppInfoType.IsInstanceOfType(item))
				{
					return (global::Elrevia.Vcl.IXMLAppInfo)item;
				}
			}
			global::Elrevia.Vcl.IXMLAppInfo result;
			// The factory argument decides whether a miss creates an item or ends the lookup.
			if (AppInfoClassType != null)
			{
				// Uses the base AddChild overload that takes a factory, not the overloads declared
				// in this class. The element name joins this collection's prefix with the local
				// name appinfo, the collection's own namespace URI is used, and -1 is passed as
				// the position.
				result = (global::Elrevia.Vcl.IXMLAppInfo)this.AddChild(global::Elrevia.Vcl.Units.XmlDom.MakeNodeName(this.GetPrefix(), "appinfo"), this.GetNamespaceURI(), AppInfoClassType, -1);
			}
			else
			{
				// No match and no factory: the caller gets null and the collection is left
				// unchanged.
				result = null;
			}
			return result;
		}
		
		global::Elrevia.Vcl.IXMLAppInfo global::Elrevia.Vcl.IXMLAppInfoCollection.GetAppInfo(global::System.Type AppInfoType, global::Elrevia.Vcl.TXMLNode.XmlNodeFactory AppInfoClassType)
		{
			return this.GetAppInfo(AppInfoType, AppInfoClassType);
		}
		
		/// <summary>
		/// Behaves like Insert with index -1; the base AddItem builds the item, and the result is
		/// cast to IXMLAppInfo.
		/// </summary>
		protected internal global::Elrevia.Vcl.IXMLAppInfo Add()
		{
			global::Elrevia.Vcl.IXMLAppInfo result = (global::Elrevia.Vcl.IXMLAppInfo)this.AddItem(-1);
			return result;
		}
		
		global::Elrevia.Vcl.IXMLAppInfo global::Elrevia.Vcl.IXMLAppInfoCollection.Add()
		{
			return this.Add();
		}
		
		/// <summary>
		/// Converts the integer index to the OleVariant that the List indexer takes, then casts the
		/// item to IXMLAppInfo. An item that does not implement that interface makes the cast throw
		/// InvalidCastException.
		/// </summary>
		protected internal virtual global::Elrevia.Vcl.IXMLAppInfo GetItem(int Index)
		{
			global::Elrevia.Vcl.IXMLAppInfo result = (global::Elrevia.Vcl.IXMLAppInfo)this.List[global::Elrevia.Vcl.OleVariantHelper.op_Implicit(Index)];
			return result;
		}
		
		global::Elrevia.Vcl.IXMLAppInfo global::Elrevia.Vcl.IXMLAppInfoCollection.GetItem(int Index)
		{
			return this.GetItem(Index);
		}
		
		/// <summary>
		/// Passes the caller's index straight to AddItem; range handling is left to the base.
		/// </summary>
		protected internal global::Elrevia.Vcl.IXMLAppInfo Insert(int Index)
		{
			global::Elrevia.Vcl.IXMLAppInfo result = (global::Elrevia.Vcl.IXMLAppInfo)this.AddItem(Index);
			return result;
		}
		
		global::Elrevia.Vcl.IXMLAppInfo global::Elrevia.Vcl.IXMLAppInfoCollection.Insert(int Index)
		{
			return this.Insert(Index);
		}
		
		/// <summary>
		/// Forces the XmlSchema unit's class constructor to run before this type is first used.
		/// </summary>
		static TXMLAppInfoCollection()
		{
			global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Units.XmlSchema).TypeHandle);
		}
		
		/// <summary>
		/// Wraps an existing DOM node under the given parent and owner document through the base
		/// constructor.
		/// </summary>
		public TXMLAppInfoCollection([global::System.Runtime.InteropServices.In] global::Elrevia.Vcl.IDOMNode ADOMNode, [global::System.Runtime.InteropServices.In] global::Elrevia.Vcl.TXMLNode AParentNode, [global::System.Runtime.InteropServices.In] global::Elrevia.Vcl.TXMLDocument OwnerDoc) : base(ADOMNode, AParentNode, OwnerDoc)
		{
		}
		
		/// <summary>
		/// Hosted form: takes a host node and a search kind and passes both to the base; the search
		/// kind defaults to the zero value of SearchKind.
		/// </summary>
		[global::Elrevia.Delphi.TIdentifier("CreateHosted")]
		public TXMLAppInfoCollection(global::Elrevia.Vcl.TXMLNode HostNode, [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.DefaultParameterValue(default(global::Elrevia.Vcl.SearchKind))] global::Elrevia.Vcl.SearchKind AKind) : base(HostNode, AKind)
		{
		}
		
		/// <summary>
		/// Count and item access: the members from here to Remove forward to TXMLNodeCollection and
		/// back the explicit IXMLNodeCollection methods.
		/// </summary>
		protected internal int GetCount()
		{
			int result = base.GetCount();
			return result;
		}
		
		int global::Elrevia.Vcl.IXMLNodeCollection.GetCount()
		{
			return this.GetCount();
		}
		
		protected internal global::Elrevia.Vcl.IXMLNode GetNode(int Index)
		{
			global::Elrevia.Vcl.IXMLNode result = base.GetNode(Index);
			return result;
		}
		
		global::Elrevia.Vcl.IXMLNode global::Elrevia.Vcl.IXMLNodeCollection.GetNode(int Index)
		{
			return this.GetNode(Index);
		}
		
		protected internal void Clear()
		{
			base.Clear();
		}
		
		void global::Elrevia.Vcl.IXMLNodeCollection.Clear()
		{
			this.Clear();
		}
		
		/// <summary>
		/// Removal by index and removal by item both happen in the base; this class keeps no item
		/// state of its own.
		/// </summary>
		protected internal void Delete(int Index)
		{
			base.Delete(Index);
		}
		
		void global::Elrevia.Vcl.IXMLNodeCollection.Delete(int Index)
		{
			this.Delete(Index);
		}
		
		protected internal int Remove([global::System.Runtime.InteropServices.In] global::Elrevia.Vcl.IXMLNode AItem)
		{
			int result = base.Remove(AItem);
			return result;
		}
		
		int global::Elrevia.Vcl.IXMLNodeCollection.Remove(global::Elrevia.Vcl.IXMLNode AItem)
		{
			return this.Remove(AItem);
		}
		
		/// <summary>
		/// The IXMLNode members from here on forward to the base node behavior unchanged, and each
		/// is paired with an explicit interface method.
		/// </summary>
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
		/// Read-only state lives in the base; this getter and the setter further down both forward
		/// to it.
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
		/// The Index default of -1 is passed to the base unchanged. GetAppInfo does not use these
		/// overloads; it uses the base overload that takes a factory.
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
		/// As in TXMLAnnotation, only the IXMLDocument overload of TransformNode has an explicit
		/// IXMLNode implementation here.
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
		global::Elrevia.Vcl.IXMLAppInfo global::Elrevia.Vcl.IXMLAppInfoCollection.this[int Index] => this.GetItem(Index);
		// // Metaclass of this class under the name its callers use.
		[System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
		public class AppInfoCollectionFactory : TXMLNodeCollection.XmlNodeCollectionFactory
		{
		    /// <summary>
		    /// Shared factory created once in the static constructor; TXMLAnnotation passes it to
		    /// CreateCollection when it first builds its app-info collection. new hides the
		    /// inherited Instance.
		    /// </summary>
		    public static new AppInfoCollectionFactory Instance;

		    /// <summary>
		    /// Creates the shared instance, then forces this collection class's static constructor,
		    /// and through it the XmlSchema unit's class constructor.
		    /// </summary>
		    static AppInfoCollectionFactory()
		    {
		        Instance = new AppInfoCollectionFactory();
		        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TXMLAppInfoCollection).TypeHandle);
		    }

		    /// <summary>
		    /// Records TXMLAppInfoCollection as the type to instantiate and links to the plain
		    /// node-collection factory instance as its parent entry.
		    /// </summary>
		    public AppInfoCollectionFactory()
		    {
		        FInstanceTypeHandle = typeof(TXMLAppInfoCollection).TypeHandle;
		        FClassParent = TXMLNodeCollection.XmlNodeCollectionFactory.Instance;
		    }
		}
	}
}
