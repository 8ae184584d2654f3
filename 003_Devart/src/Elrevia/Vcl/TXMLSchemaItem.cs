/*
 * Wraps an XML schema component element with name, reference and annotation handling. A "ref"
 * attribute is resolved lazily against the collection from GlobalCollection and cached in
 * FRefItem. SetRefName clears that cache, so the next read resolves the new text again. GetName
 * prefers the referenced item's name, then the "name" attribute, then the raw "ref" text. The
 * "annotation" child is found or created on first access and cached in FAnnotation. Most remaining
 * members forward to TXMLSchemaNode and back explicit IXMLNode implementations.
 */
using System;
using Elrevia.Delphi;
using System.Runtime.InteropServices;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
namespace Elrevia.Vcl
{
	
	[Elrevia.Delphi.TUnitName("Elrevia.Vcl.XmlSchema")]
	public class TXMLSchemaItem 
		: TXMLSchemaNode, IXMLAnnotatedItem, IXMLSchemaItem, IXMLSchemaRefItem, 
		IXMLNode, IXMLSchemaNode
	{
        /// <summary>
        /// Cache of the item that the "ref" attribute resolves to. It stays null until GetRefItem
        /// finds a match, and SetRefName resets it to null.
        /// </summary>
        internal IXMLSchemaRefItem FRefItem;
        /// <summary>
        /// Cached annotation child, filled by GetAnnotation and cleared by RemoveAnnotation.
        /// HasAnnotation does not fill it, so RemoveAnnotation has nothing to remove until
        /// Annotation has been read once.
        /// </summary>
        internal IXMLAnnotation FAnnotation;

		/// <summary>
		/// Returns null in this class, so GetRefItem never looks anything up and RefItem stays
		/// null. A type overriding this supplies the collection of global items that a reference
		/// can name.
		/// </summary>
		protected internal virtual IXMLSchemaItems GlobalCollection()
		{
			IXMLSchemaItems result = null;
			return result;
		}
		
		IXMLSchemaItems IXMLSchemaRefItem.GlobalCollection()
		{
			return GlobalCollection();
		}
		
		/// <summary>
		/// A lookup runs only when nothing is cached, a "ref" attribute exists and a global
		/// collection is available. The attribute text is passed to FindItem and the result is
		/// cast. When FindItem finds nothing, the cache stays null and the lookup repeats on the
		/// next call.
		/// </summary>
		protected internal IXMLSchemaRefItem GetRefItem()
		{
			if (FRefItem == null && HasAttribute("ref") 
				&& GlobalCollection() != null)
				 FRefItem = (IXMLSchemaRefItem) GlobalCollection().FindItem(
					Elrevia.Vcl.Units.Variants.VarToWideStr(GetAttribute("ref")));
			IXMLSchemaRefItem result = FRefItem;
			return result;
		}
		
		protected internal virtual void SetRefItem(
			[System.Runtime.InteropServices.In] IXMLSchemaRefItem Value)
		{
			// A global item cannot hold a reference, so this check runs before any attribute is
			// touched.
			if (IsGlobal())
				XmlSchema.SchemaValidationError(
					Elrevia.Delphi.Units.System.LoadResString(
						typeof(Elrevia.Vcl.Units.XmlConst), "Elrevia.Vcl.XmlConst:SNoGlobalRef"),
					new object[0]);
			// A null Value clears the reference: SetRefName("") removes the "ref" attribute.
			// Otherwise the "name" attribute is set to Null so the item carries only the
			// reference. The ref text then comes from the target's Name and may get the target
			// namespace prefix in SetRefName.
			if (Value == null)
				 SetRefName("");
			else
			{
				 SetAttribute("name", 
					Elrevia.Vcl.Units.Variants.Null());
				 SetRefName(Value.Name);
			}
		}
		
		protected internal bool IsGlobal()
		{
			bool result;
			// An item is global when its parent's local name is "schema". For example, an element
			// directly under xs:schema is global, but one nested in a complexType is not.
			result = "schema".CompareTo((((IXMLNode) ParentNode).LocalName)) == 0;
			return result;
		}
		
		bool IXMLSchemaItem.IsGlobal()
		{
			return IsGlobal();
		}
		
		/// <summary>
		/// Finds an existing "annotation" child, or inserts one at index 0 so it comes before the
		/// other content. Reading Annotation can therefore change the document.
		/// </summary>
		protected internal IXMLAnnotation GetAnnotation()
		{
			if (FAnnotation == null)
			{
				 FAnnotation = (IXMLAnnotation) ChildNodes.FindNode(
					"annotation");
				if (FAnnotation == null)
					 FAnnotation = (IXMLAnnotation) AddChild(
						"annotation", 0);
			}
			IXMLAnnotation result = FAnnotation;
			return result;
		}
		
		protected internal IXMLAppInfoCollection GetAppInfoCollection()
		{
			// Goes through Annotation, so reading AppInfo adds an empty annotation child when none
			// exists. RemoveAnnotation with its default argument can drop it again.
			IXMLAppInfoCollection result = Annotation.AppInfo;
			return result;
		}
		
		IXMLAppInfoCollection IXMLAnnotatedItem.GetAppInfoCollection()
		{
			return GetAppInfoCollection();
		}
		
		protected internal IXMLDocumentationCollection GetDocumentationCollection()
		{
			// Goes through Annotation like GetAppInfoCollection, with the same side effect of
			// creating the annotation child.
			IXMLDocumentationCollection result = Annotation.Documentation;
			return result;
		}
		
		IXMLDocumentationCollection IXMLAnnotatedItem.GetDocumentationCollection()
		{
			return GetDocumentationCollection();
		}
		
		/// <summary>
		/// Checks in this order: the resolved item's name, the "name" attribute, the raw "ref"
		/// text, then an empty string. For example, ref="tns:Order" with no match in the global
		/// collection yields "tns:Order"; with a match it yields the target's Name.
		/// </summary>
		protected internal virtual string GetName()
		{
			string result;
			if (RefItem != null)
				 result = RefItem.Name;
			else
				if (HasAttribute("name"))
				 result = Elrevia.Vcl.Units.Variants.VarToWideStr(GetAttribute("name"));
				else
				if (HasAttribute("ref"))
				result = Elrevia.Vcl.Units.Variants.VarToWideStr(GetAttribute("ref"));
				else
				result = "";
			return result;
		}
		
		string IXMLSchemaItem.GetName()
		{
			return GetName();
		}
		
		protected internal virtual string GetRefName()
		{
			// Returns the attribute text exactly as stored, including any prefix added by
			// SetRefName.
			string result = Elrevia.Vcl.Units.Variants.VarToWideStr(GetAttribute("ref"));
			return result;
		}
		
		string IXMLSchemaRefItem.GetRefName()
		{
			return GetRefName();
		}
		
		protected internal virtual void SetName(
			[System.Runtime.InteropServices.In] string Value)
		{
			// Reading RefItem here may run a lookup. An item that resolves to a reference gets its
			// name from the target, so naming it is reported as a validation error.
			if (RefItem != null)
				XmlSchema.SchemaValidationError(
					Elrevia.Delphi.Units.System.LoadResString(
						typeof(Elrevia.Vcl.Units.XmlConst), "Elrevia.Vcl.XmlConst:SNoNameOnRef"),
					new object[0]);
			 SetAttribute("name", Value);
		}
		
		void IXMLSchemaItem.SetName(string Value)
		{
			SetName(Value);
		}
		
		protected internal virtual void SetRefName(
			[System.Runtime.InteropServices.In] string Value)
		{
			// Null or empty removes the attribute. An unprefixed value is qualified with the
			// schema's target namespace prefix when one exists, so with prefix "tns", "Order" is
			// passed to MakeNodeName with "tns". A value that is already prefixed, or any value
			// when no prefix is set, is written unchanged.
			if (string.IsNullOrEmpty(Value))
			{
				 SetAttribute("ref", 
					Elrevia.Vcl.Units.Variants.Null());
			}
			else
				if (!string.IsNullOrEmpty(SchemaDef.TargetNSPrefix) 
					&& !Elrevia.Vcl.Units.XmlDom.IsPrefixed(Value))
				 SetAttribute("ref", 
					Elrevia.Vcl.Units.XmlDom.MakeNodeName(SchemaDef.TargetNSPrefix, 
					Value));
			else
				 SetAttribute("ref", 
					Value);
			 // Clears the cache after every change, so RefItem resolves against the new text
			 // instead of returning the old target.
			 FRefItem = null;
		}
		
		void IXMLSchemaRefItem.SetRefName(string Value)
		{
			SetRefName(Value);
		}
		
		protected internal bool HasAnnotation()
		{
			// Checks the child list directly, without creating an annotation or filling
			// FAnnotation.
			bool result = HasChildNode("annotation");
			return result;
		}
		
		bool IXMLAnnotatedItem.HasAnnotation()
		{
			return HasAnnotation();
		}
		
		/// <summary>
		/// Strips any prefix from GetName, so the local part is used even when the name came from
		/// the raw "ref" text.
		/// </summary>
		protected internal string ItemLocalName()
		{
			string result = Elrevia.Vcl.Units.XmlDom.ExtractLocalName(
				GetName());
			return result;
		}
		
		string IXMLSchemaItem.ItemLocalName()
		{
			return ItemLocalName();
		}
	
		protected internal void RemoveAnnotation(
			[System.Runtime.InteropServices.Optional()] 
			[ DefaultParameterValue(true)] bool OnlyIfEmpty)
		{
			// Acts only on the cached annotation. With OnlyIfEmpty true (the default), an
			// annotation that has child nodes is kept. Clearing the field lets GetAnnotation
			// search or create the annotation again later.
			if (FAnnotation != null && (! OnlyIfEmpty 
				|| ! FAnnotation.HasChildNodes))
			{
				 ChildNodes.Remove(FAnnotation);
				 FAnnotation = null;
			}
		}
		
		void IXMLAnnotatedItem.RemoveAnnotation(bool OnlyIfEmpty)
		{
			RemoveAnnotation(OnlyIfEmpty);
		}
		
		protected internal IXMLAnnotation Annotation
		{
			get
			{
				// Every read goes through GetAnnotation and so may create the child.
				IXMLAnnotation result = GetAnnotation();
				return result;
			}
		}
		
		protected internal IXMLSchemaRefItem RefItem
		{
			get
			{
				// Each read may trigger a lookup when nothing is cached yet.
				IXMLSchemaRefItem result = GetRefItem();
				return result;
			}
			[param: System.Runtime.InteropServices.In]
			set
			{
				// Setting applies SetRefItem's global-item check and rewrites "name" and "ref".
				SetRefItem(value);
			}
		}

		protected internal IXMLSchemaDef SchemaDef
		{
			get
			{
				// SetRefName reads TargetNSPrefix from this schema definition.
				IXMLSchemaDef result = base.GetSchemaDef();
				return result;
			}
		}
		
		public 
			override 
			void AfterConstruction()
		{
			 // Registers "annotation" with the annotation factory, so annotation children are
			 // built as annotation nodes and the casts in GetAnnotation hold.
			 RegisterChildNode("annotation", 
				TXMLAnnotation.AnnotationFactory.Instance, 
				"");
			base.AfterConstruction();
		}
		
		static
		TXMLSchemaItem()
		{
			// Forces the XmlSchema unit's static constructor to run before this type is used. Its
			// setup is then in place for calls like SchemaValidationError.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
				typeof(Elrevia.Vcl.Units.XmlSchema).TypeHandle);
		}

		public
			TXMLSchemaItem(
			[System.Runtime.InteropServices.In] IDOMNode ADOMNode, 
			[System.Runtime.InteropServices.In] TXMLNode AParentNode, 
			[System.Runtime.InteropServices.In] TXMLDocument OwnerDoc) 
			: base(ADOMNode, AParentNode, OwnerDoc)
		{
		}

		/// <summary>
		/// Hosted constructor; the base class handles finding or wrapping within HostNode according
		/// to searchKind.
		/// </summary>
		[TIdentifier("CreateHosted")]
		public
			TXMLSchemaItem(
			TXMLNode HostNode, 
			[System.Runtime.InteropServices.In] [ DefaultParameterValue(global::Elrevia.Vcl.SearchKind.Default)] SearchKind searchKind) 
			: base(HostNode, searchKind)
		{
		}

		 /// <summary>
		 /// From here on, each protected member calls the TXMLSchemaNode member of the same name,
		 /// and most back an explicit IXMLNode or IXMLSchemaNode implementation.
		 /// </summary>
		 protected internal IXMLSchemaDef GetSchemaDef()
		{
			IXMLSchemaDef result = base.GetSchemaDef();
			return result;
		}
		
		IXMLSchemaDef IXMLSchemaNode.GetSchemaDef()
		{
			return GetSchemaDef();
		}
		
		[return: OleVariant]
		 protected internal object GetAttribute(
			[System.Runtime.InteropServices.In] string AttrName)
		{
			// GetRefItem, GetName and GetRefName read "ref" and "name" through this method.
			object result = base.GetAttribute(AttrName);
			return result;
		}
		
		object IXMLNode.GetAttribute(
			string AttrName)
		{
			return GetAttribute(AttrName);
		}
		
		 protected internal IXMLNodeList GetAttributeNodes()
		{
			IXMLNodeList result = base.GetAttributeNodes();
			return result;
		}
		
		IXMLNodeList IXMLNode.GetAttributeNodes()
		{
			return GetAttributeNodes();
		}
		
		 protected internal IXMLNodeList GetChildNodes()
		{
			IXMLNodeList result = base.GetChildNodes();
			return result;
		}
		
		IXMLNodeList IXMLNode.GetChildNodes()
		{
			return GetChildNodes();
		}
		
		[return: OleVariant]
		 protected internal object GetChildValue(
			[System.Runtime.InteropServices.In] [OleVariant] object IndexOrName)
		{
			object result = base.GetChildValue(IndexOrName);
			return result;
		}
		
		object IXMLNode.GetChildValue(
			object IndexOrName)
		{
			return GetChildValue(IndexOrName);
		}
		
		 protected internal IXMLNodeCollection GetCollection()
		{
			IXMLNodeCollection result = base.GetCollection();
			return result;
		}
		
		IXMLNodeCollection IXMLNode.GetCollection()
		{
			return GetCollection();
		}
		
		 protected internal IDOMNode GetDOMNode()
		{
			IDOMNode result = base.GetDOMNode();
			return result;
		}
		
		IDOMNode IXMLNode.GetDOMNode()
		{
			return GetDOMNode();
		}
		
		 protected internal bool GetHasChildNodes()
		{
			bool result = base.GetHasChildNodes();
			return result;
		}
		
		bool IXMLNode.GetHasChildNodes()
		{
			return GetHasChildNodes();
		}
		
		 protected internal bool GetIsTextElement()
		{
			bool result = base.GetIsTextElement();
			return result;
		}
		
		bool IXMLNode.GetIsTextElement()
		{
			return GetIsTextElement();
		}
		
		 protected internal string GetLocalName()
		{
			string result = base.GetLocalName();
			return result;
		}
		
		string IXMLNode.GetLocalName()
		{
			return GetLocalName();
		}
		
		 protected internal string GetNamespaceURI()
		{
			string result = base.GetNamespaceURI();
			return result;
		}
		
		string IXMLNode.GetNamespaceURI()
		{
			return GetNamespaceURI();
		}
		
		 protected internal string GetNodeName()
		{
			string result = base.GetNodeName();
			return result;
		}
		
		string IXMLNode.GetNodeName()
		{
			return GetNodeName();
		}
		
		 protected internal TNodeType GetNodeType()
		{
			TNodeType result = base.GetNodeType();
			return result;
		}
		
		TNodeType IXMLNode.GetNodeType()
		{
			return GetNodeType();
		}
		
		[return: OleVariant]
		 protected internal object GetNodeValue()
		{
			object result = base.GetNodeValue();
			return result;
		}
		
		object IXMLNode.GetNodeValue()
		{
			return GetNodeValue();
		}
		
		 protected internal IXMLDocument GetOwnerDocument()
		{
			IXMLDocument result = base.GetOwnerDocument();
			return result;
		}
		
		IXMLDocument IXMLNode.GetOwnerDocument()
		{
			return GetOwnerDocument();
		}
		
		 protected internal IXMLNode GetParentNode()
		{
			IXMLNode result = base.GetParentNode();
			return result;
		}
		
		IXMLNode IXMLNode.GetParentNode()
		{
			return GetParentNode();
		}
		
		 protected internal string GetPrefix()
		{
			string result = base.GetPrefix();
			return result;
		}
		
		string IXMLNode.GetPrefix()
		{
			return GetPrefix();
		}
		
		 protected internal bool GetReadOnly()
		{
			bool result = base.GetReadOnly();
			return result;
		}
		
		bool IXMLNode.GetReadOnly()
		{
			return GetReadOnly();
		}
		
		 protected internal string GetText()
		{
			string result = base.GetText();
			return result;
		}
		
		string IXMLNode.GetText()
		{
			return GetText();
		}
		
		 protected internal string GetXML()
		{
			string result = base.GetXML();
			return result;
		}
		
		string IXMLNode.GetXML()
		{
			return GetXML();
		}
		
		 /// <summary>
		 /// SetRefItem and SetRefName pass Null through this method to remove an attribute.
		 /// </summary>
		 protected internal void SetAttribute(
			[System.Runtime.InteropServices.In] string AttrName, 
			[System.Runtime.InteropServices.In] [OleVariant] object Value)
		{
			base.SetAttribute(AttrName, Value);
		}
		
		void IXMLNode.SetAttribute(
			string AttrName, 
			object Value)
		{
			SetAttribute(AttrName, Value);
		}
		
		 protected internal void SetChildValue(
			[System.Runtime.InteropServices.In] [OleVariant] object IndexOrName, 
			[System.Runtime.InteropServices.In] [OleVariant] object Value)
		{
			base.SetChildValue(IndexOrName, Value);
		}
		
		void IXMLNode.SetChildValue(
			object IndexOrName, 
			object Value)
		{
			SetChildValue(IndexOrName, Value);
		}
		
		 protected internal void SetNodeValue(
			[System.Runtime.InteropServices.In] [OleVariant] object Value)
		{
			base.SetNodeValue(Value);
		}
		
		void IXMLNode.SetNodeValue(
			object Value)
		{
			SetNodeValue(Value);
		}
		
		 protected internal void SetReadOnly(
			[System.Runtime.InteropServices.In] bool Value)
		{
			base.SetReadOnly(Value);
		}
		
		void IXMLNode.SetReadOnly(
			bool Value)
		{
			SetReadOnly(Value);
		}
		
		 protected internal void SetText(
			[System.Runtime.InteropServices.In] string Value)
		{
			base.SetText(Value);
		}
		
		void IXMLNode.SetText(
			string Value)
		{
			SetText(Value);
		}

		 /// <summary>
		 /// Index -1 is the default; GetAnnotation passes 0 to insert at the front.
		 /// </summary>
		 protected internal IXMLNode AddChild(
			[System.Runtime.InteropServices.In] string TagName, 
			[System.Runtime.InteropServices.Optional()] 
			[ DefaultParameterValue(- 1)] int Index)
		{
			IXMLNode result = base.AddChild(TagName, Index);
			return result;
		}
		
		IXMLNode IXMLNode.AddChild(
			string TagName, 
			int Index)
		{
			return AddChild(TagName, Index);
		}

		 protected internal IXMLNode AddChild(
			[System.Runtime.InteropServices.In] string TagName, 
			[System.Runtime.InteropServices.In] string NamespaceURI, 
			[System.Runtime.InteropServices.Optional()] 
			[ DefaultParameterValue(false)] bool GenPrefix, 
			[System.Runtime.InteropServices.Optional()] 
			[ DefaultParameterValue(- 1)] int Index)
		{
			IXMLNode result = base.AddChild(TagName, NamespaceURI, GenPrefix, Index);
			return result;
		}
		
		IXMLNode IXMLNode.AddChild(
			string TagName, 
			string NamespaceURI, 
			bool GenPrefix, 
			int Index)
		{
			return AddChild(TagName, NamespaceURI, GenPrefix, Index);
		}
		
		 /// <summary>
		 /// Copies through the base class; it does not touch FRefItem or FAnnotation on this
		 /// instance.
		 /// </summary>
		 protected internal IXMLNode CloneNode(
			bool Deep)
		{
			IXMLNode result = base.CloneNode(Deep);
			return result;
		}

		IXMLNode IXMLNode.CloneNode(
			bool Deep)
		{
			return CloneNode(Deep);
		}

		 protected internal void DeclareNamespace(
			[System.Runtime.InteropServices.In] string Prefix, 
			[System.Runtime.InteropServices.In] string URI)
		{
			base.DeclareNamespace(Prefix, URI);
		}
		
		void IXMLNode.DeclareNamespace(
			string Prefix, 
			string URI)
		{
			DeclareNamespace(Prefix, URI);
		}
		
		 protected internal string FindNamespaceURI(
			[System.Runtime.InteropServices.In] string TagOrPrefix)
		{
			string result = base.FindNamespaceURI(TagOrPrefix);
			return result;
		}
		
		string IXMLNode.FindNamespaceURI(
			string TagOrPrefix)
		{
			return FindNamespaceURI(TagOrPrefix);
		}
		
		 protected internal IXMLNode FindNamespaceDecl(
			[System.Runtime.InteropServices.In] string NamespaceURI)
		{
			IXMLNode result = base.FindNamespaceDecl(NamespaceURI);
			return result;
		}
		
		IXMLNode IXMLNode.FindNamespaceDecl(
			string NamespaceURI)
		{
			return FindNamespaceDecl(NamespaceURI);
		}
		
		[return: OleVariant]
		 protected internal object GetAttributeNS(
			[System.Runtime.InteropServices.In] string AttrName, 
			[System.Runtime.InteropServices.In] string NamespaceURI)
		{
			object result = base.GetAttributeNS(AttrName, NamespaceURI);
			return result;
		}
		
		object IXMLNode.GetAttributeNS(
			string AttrName, 
			string NamespaceURI)
		{
			return GetAttributeNS(AttrName, NamespaceURI);
		}
		
		 /// <summary>
		 /// GetRefItem and GetName use this to choose between the "name" and "ref" attributes.
		 /// </summary>
		 protected internal bool HasAttribute(
			[System.Runtime.InteropServices.In] string Name)
		{
			bool result = base.HasAttribute(Name);
			return result;
		}
		
		bool IXMLNode.HasAttribute(
			string Name)
		{
			return HasAttribute(Name);
		}
		
		 protected internal bool HasAttribute(
			[System.Runtime.InteropServices.In] string Name, 
			[System.Runtime.InteropServices.In] string NamespaceURI)
		{
			bool result = base.HasAttribute(Name, NamespaceURI);
			return result;
		}
		
		bool IXMLNode.HasAttribute(
			string Name, 
			string NamespaceURI)
		{
			return HasAttribute(Name, NamespaceURI);
		}
		
		 protected internal IXMLNode NextSibling()
		{
			IXMLNode result = base.NextSibling();
			return result;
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
			IXMLNode result = base.PreviousSibling();
			return result;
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
		
		 protected internal void SetAttributeNS(
			[System.Runtime.InteropServices.In] string AttrName, 
			[System.Runtime.InteropServices.In] string NamespaceURI, 
			[System.Runtime.InteropServices.In] [OleVariant] object Value)
		{
			base.SetAttributeNS(AttrName, NamespaceURI, Value);
		}
		
		void IXMLNode.SetAttributeNS(
			string AttrName, 
			string NamespaceURI, 
			object Value)
		{
			SetAttributeNS(AttrName, NamespaceURI, Value);
		}
		
		 /// <summary>
		 /// Overload with string output; it has no explicit interface counterpart here and is
		 /// reachable only through this class.
		 /// </summary>
		 protected internal void TransformNode(
			[System.Runtime.InteropServices.In] IXMLNode stylesheet, 
			ref string output)
		{
			base.TransformNode(stylesheet, ref output);
		}

        /// <summary>
        /// The IXMLDocument overload is the one exposed through IXMLNode below.
        /// </summary>
        protected internal void TransformNode(
			[System.Runtime.InteropServices.In] IXMLNode stylesheet, 
			[System.Runtime.InteropServices.In] IXMLDocument output)
		{
			base.TransformNode(stylesheet, output);
		}
		
		void IXMLNode.TransformNode(
			IXMLNode stylesheet, 
			IXMLDocument output)
		{
			TransformNode(stylesheet, output);
		}
		// // Interface properties over the accessor methods above.
		IXMLAppInfoCollection IXMLAnnotatedItem.AppInfo => GetAppInfoCollection();
		IXMLDocumentationCollection IXMLAnnotatedItem.Documentation => GetDocumentationCollection();
		/// <summary>
		/// The setter goes through SetName, so the check against a resolved reference applies to
		/// interface callers as well.
		/// </summary>
		string IXMLSchemaItem.Name { get => GetName(); set => SetName(value); }
		/// <summary>
		/// The setter goes through SetRefName, so interface writes also add the target prefix and
		/// clear the cached reference.
		/// </summary>
		string IXMLSchemaRefItem.RefName { get => GetRefName(); set => SetRefName(value); }
	}
}
