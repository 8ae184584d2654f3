/*
 * Represents a simple-type definition node in an XML schema document tree. It reads and writes
 * that type's derivation through child nodes and attributes of the node. Base-type and facet
 * lookups branch on the schema object's IsLegacyFormat flag. In legacy form the base name and
 * facets sit directly on this node; otherwise they live on a restriction or list child found by
 * interface type through ChildNodes.FindNode. AfterConstruction registers the factories for
 * restriction, list, union and enumeration children so that those lookups find typed nodes, and
 * most other members forward to the base class. The nested factory builds instances either from a
 * DOM node or from a host node.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
namespace Elrevia.Vcl
{
	/// <summary>
	/// Each explicit interface method calls the same-named protected internal member declared with
	/// new. Because the class lists the interfaces again, calls made through IXMLNode, IXMLTypeDef,
	/// IXMLSimpleTypeDef and the others reach this class's members rather than the base class's
	/// interface mapping.
	/// </summary>
	[TUnitName("Elrevia.Vcl.XmlSchema")]
	public class TXMLSimpleTypeDef : TXMLTypeDef, IXMLSimpleTypeDef, IXMLSchemaItem, IXMLSchemaNode, IXMLNode, IXMLAnnotatedItem, IXMLTypeDef
	{
		/// <summary>
		/// A built-in type is never anonymous, whatever the base test says. For example, a type
		/// whose parent is TXMLBuiltInTypes returns false here even when base.IsAnonymous() would
		/// return true.
		/// </summary>
		new protected internal bool IsAnonymous()
		{
			return (!this.IsBuiltInType() && base.IsAnonymous());
		}
		bool IXMLTypeDef.IsAnonymous()
		{
			return this.IsAnonymous();
		}
		new protected internal bool IsBuiltInType()
		{
			// Built-in status depends only on where the node sits: its direct parent must be a
			// TXMLBuiltInTypes container. The type's name and attributes play no part.
			return (this.ParentNode != null && this.ParentNode is TXMLBuiltInTypes);
		}
		bool IXMLSimpleTypeDef.IsBuiltInType()
		{
			return this.IsBuiltInType();
		}
		/// <summary>
		/// Resolves the base type by name through SchemaDef.SimpleTypes.Find, so only simple types
		/// can be returned. The result is null when there is no SchemaDef, when the modern form has
		/// no restriction child or has an empty BaseName, when the legacy form has no base
		/// attribute, or when Find matches nothing.
		/// </summary>
		protected internal override IXMLTypeDef GetBaseType()
		{
			IXMLTypeDef Result = null;
			if (this.SchemaDef != null)
			{
				// Modern schemas carry the base name on the restriction child's BaseName. A type
				// derived by list or union has no restriction child, so in this branch it yields
				// null.
				if (!this.SchemaObject().IsLegacyFormat)
				{
					IXMLSimpleTypeRestriction LRestrictionNode = this.GetRestrictionNode();
					if (LRestrictionNode != null && !string.IsNullOrEmpty(LRestrictionNode.BaseName))
					{
						Result = this.SchemaDef.SimpleTypes.Find(LRestrictionNode.BaseName);
					}
				}
				else
				{
					if (this.HasAttribute("base"))
					{
						// The base attribute comes back as an OLE variant and is converted to a
						// string before the lookup.
						Result = this.SchemaDef.SimpleTypes.Find(OleVariantHelper.op_Implicit(this.GetAttribute("base")));
					}
				}
			}
			return Result;
		}
		/// <summary>
		/// Writes the base name, with the schema prefix added by PrefixedTypeName, to the same
		/// place GetBaseType reads it from. Unlike GetBaseType, it does not check SchemaDef for
		/// null, so the node must already belong to a schema.
		/// </summary>
		protected internal override void SetBaseTypeName(string Value)
		{
			if (!this.SchemaObject().IsLegacyFormat)
			{
				IXMLSimpleTypeRestriction LRestrictionNode = this.GetRestrictionNode();
				// The restriction child is created on demand. The as-cast gives a typed node
				// because AfterConstruction registered the restriction factory. Without that
				// registration the cast would yield null, and setting BaseName on the next step
				// would throw.
				if (LRestrictionNode == null)
				{
					LRestrictionNode = (this.AddChild("restriction", -1) as IXMLSimpleTypeRestriction);
				}
				LRestrictionNode.BaseName = this.SchemaDef.PrefixedTypeName(Value);
			}
			else
			{
				this.SetAttribute("base", OleVariantHelper.op_Implicit(this.SchemaDef.PrefixedTypeName(Value)));
			}
		}
		/// <summary>
		/// Reads the final attribute and passes it through VarToWideStr, so callers always receive
		/// a string rather than a raw variant.
		/// </summary>
		protected internal virtual string GetFinal()
		{
			string Result = Elrevia.Vcl.Units.Variants.VarToWideStr(OleVariantHelper.op_Implicit(this.GetAttribute("final")));
			return Result;
		}
		string IXMLSimpleTypeDef.GetFinal()
		{
			return this.GetFinal();
		}
		/// <summary>
		/// Returns the first child that implements IXMLSimpleContent, or null if there is none.
		/// GetDerivationMethod then tests this one node to tell restriction, list and union apart.
		/// </summary>
		protected internal IXMLSimpleContent GetContentNode()
		{
			IXMLSimpleContent Result = (this.ChildNodes.FindNode(typeof(IXMLSimpleContent)) as IXMLSimpleContent);
			return Result;
		}
		IXMLSimpleContent IXMLSimpleTypeDef.GetContentNode()
		{
			return this.GetContentNode();
		}
		/// <summary>
		/// Tests the content node against restriction first, then list, then union, and the first
		/// match wins. The result stays sdmNone when there is no content node or when it matches
		/// none of the three.
		/// </summary>
		protected internal TSimpleDerivationMethod GetDerivationMethod()
		{
			TSimpleDerivationMethod Result = TSimpleDerivationMethod.sdmNone;
			IXMLSimpleContent LContentNode = this.GetContentNode();
			if (LContentNode != null)
			{
				if (typeof(IXMLSimpleTypeRestriction).IsInstanceOfType(LContentNode))
				{
					Result = TSimpleDerivationMethod.sdmRestriction;
				}
				else
				{
					if (typeof(IXMLSimpleTypeList).IsInstanceOfType(LContentNode))
					{
						Result = TSimpleDerivationMethod.sdmList;
					}
					else
					{
						if (typeof(IXMLSimpleTypeUnion).IsInstanceOfType(LContentNode))
						{
							Result = TSimpleDerivationMethod.sdmUnion;
						}
					}
				}
			}
			return Result;
		}
		TSimpleDerivationMethod IXMLSimpleTypeDef.GetDerivationMethod()
		{
			return this.GetDerivationMethod();
		}
		/// <summary>
		/// Finds the node that holds facet elements. In legacy format that is this node itself. For
		/// a list derivation the call recurses into the list's SimpleTypeNode, so facets go on the
		/// item type. Otherwise it is the restriction child, or null. For example, a union-derived
		/// type has no restriction child, so with Required true it reports SNoFacetsAllowed.
		/// </summary>
		protected internal override IXMLNode GetFacetParentNode(bool Required /* = true */)
		{
			IXMLNode Result;
			// The legacy branch needs a SchemaDef; when SchemaDef is null the method falls through
			// to the modern child-node search instead.
			if (this.SchemaDef != null && this.SchemaObject().IsLegacyFormat)
			{
				Result = this;
			}
			else
			{
				if (this.GetDerivationMethod() == TSimpleDerivationMethod.sdmList)
				{
					// The cast matches what GetDerivationMethod just confirmed. The recursive call
					// always passes true, so if the item type has no facet parent, the error is
					// raised inside that call, whatever Required was here.
					Result = ((IXMLSimpleTypeList)this.GetContentNode()).SimpleTypeNode.GetFacetParentNode(true);
				}
				else
				{
					Result = this.ChildNodes.FindNode(typeof(IXMLSimpleTypeRestriction));
				}
			}
			// When Required is false, a missing facet parent is returned as null instead of
			// raising an error, and the caller must handle the null.
			if (Required && Result == null)
			{
				Elrevia.Vcl.Units.XmlSchema.SchemaValidationError(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.XmlConst), "Elrevia.Vcl.XmlConst:SNoFacetsAllowed"), new object[1]
				{
					this.GetName()
				});
			}
			return Result;
		}
		/// <summary>
		/// Returns null when the type derives by list or union or has no content yet.
		/// SetBaseTypeName creates the restriction child when it is absent.
		/// </summary>
		protected internal IXMLSimpleTypeRestriction GetRestrictionNode()
		{
			IXMLSimpleTypeRestriction Result = (this.ChildNodes.FindNode(typeof(IXMLSimpleTypeRestriction)) as IXMLSimpleTypeRestriction);
			return Result;
		}
		IXMLSimpleTypeRestriction IXMLSimpleTypeDef.GetRestrictionNode()
		{
			return this.GetRestrictionNode();
		}
		/// <summary>
		/// Passes the value through SchemaDef.PrefixedTypeName before it writes the final
		/// attribute, so SchemaDef must be non-null when this runs.
		/// </summary>
		protected internal virtual void SetFinal(string Value)
		{
			this.SetAttribute("final", OleVariantHelper.op_Implicit(this.SchemaDef.PrefixedTypeName(Value)));
		}
		void IXMLSimpleTypeDef.SetFinal(string Value)
		{
			this.SetFinal(Value);
		}
		/// <summary>
		/// The factories are registered before base.AfterConstruction runs, so the element names
		/// restriction, list, union and enumeration map to typed node classes. The FindNode lookups
		/// by interface in GetRestrictionNode, GetContentNode and GetFacetParentNode depend on the
		/// children being built through these factories.
		/// </summary>
		public override void AfterConstruction()
		{
			this.RegisterChildNode("restriction", TXMLSimpleTypeRestriction.SimpleTypeRestrictionFactory.Instance, "");
			this.RegisterChildNode("list", TXMLSimpleTypeList.SimpleTypeListFactory.Instance, "");
			this.RegisterChildNode("union", TXMLSimpleTypeUnion.SimpleTypeUnionFactory.Instance, "");
			this.RegisterChildNode("enumeration", TXMLEnumeration.EnumerationFactory.Instance, "");
			base.AfterConstruction();
		}
		/// <summary>
		/// Forces the XmlSchema unit class's static initialiser to run before this type is first
		/// used.
		/// </summary>
		static TXMLSimpleTypeDef()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.XmlSchema).TypeHandle);
		}
		/// <summary>
		/// Wraps an existing DOM node under the given parent and owner document. The factory's
		/// NewInstance calls this constructor.
		/// </summary>
		public TXMLSimpleTypeDef([In] IDOMNode ADOMNode, [In] TXMLNode AParentNode, [In] TXMLDocument OwnerDoc) : 
				base(ADOMNode, AParentNode, OwnerDoc)
		{
		}
		/// <summary>
		/// This is the hosted constructor, exposed under the identifier CreateHosted. It builds the
		/// node from a host node rather than from a DOM node, and NewHostedInstance calls it.
		/// </summary>
		[TIdentifier("CreateHosted")]
		public TXMLSimpleTypeDef(TXMLNode HostNode, [In, DefaultParameterValue(((HostedMarker) 0))] HostedMarker Marker) : 
				base(HostNode, Marker)
		{
		}
		/// <summary>
		/// GetBaseTypeName and the facet accessors that follow redeclare the base members with new
		/// and forward to them unchanged. Each one is paired with an explicit IXMLTypeDef
		/// implementation so that interface calls route through this class.
		/// </summary>
		new protected internal string GetBaseTypeName()
		{
			string Result = base.GetBaseTypeName();
			return Result;
		}
		string IXMLTypeDef.GetBaseTypeName()
		{
			return this.GetBaseTypeName();
		}
		[return: Variant]
		new protected internal object GetBounded()
		{
			object Result = base.GetBounded();
			return Result;
		}
		object IXMLTypeDef.GetBounded()
		{
			return this.GetBounded();
		}
		[return: Variant]
		new protected internal object GetCardinality()
		{
			object Result = base.GetCardinality();
			return Result;
		}
		object IXMLTypeDef.GetCardinality()
		{
			return this.GetCardinality();
		}
		/// <summary>
		/// Enumerations come from the base class. The enumeration child factory registered in
		/// AfterConstruction gives those child elements their typed node class.
		/// </summary>
		new protected internal IXMLEnumerationCollection GetEnumerations()
		{
			IXMLEnumerationCollection Result = base.GetEnumerations();
			return Result;
		}
		IXMLEnumerationCollection IXMLTypeDef.GetEnumerations()
		{
			return this.GetEnumerations();
		}
		[return: Variant]
		new protected internal object GetFractionalDigits()
		{
			object Result = base.GetFractionalDigits();
			return Result;
		}
		object IXMLTypeDef.GetFractionalDigits()
		{
			return this.GetFractionalDigits();
		}
		[return: Variant]
		new protected internal object GetLength()
		{
			object Result = base.GetLength();
			return Result;
		}
		object IXMLTypeDef.GetLength()
		{
			return this.GetLength();
		}
		[return: Variant]
		new protected internal object GetMaxExclusive()
		{
			object Result = base.GetMaxExclusive();
			return Result;
		}
		object IXMLTypeDef.GetMaxExclusive()
		{
			return this.GetMaxExclusive();
		}
		[return: Variant]
		new protected internal object GetMaxInclusive()
		{
			object Result = base.GetMaxInclusive();
			return Result;
		}
		object IXMLTypeDef.GetMaxInclusive()
		{
			return this.GetMaxInclusive();
		}
		[return: Variant]
		new protected internal object GetMaxLength()
		{
			object Result = base.GetMaxLength();
			return Result;
		}
		object IXMLTypeDef.GetMaxLength()
		{
			return this.GetMaxLength();
		}
		[return: Variant]
		new protected internal object GetMinExclusive()
		{
			object Result = base.GetMinExclusive();
			return Result;
		}
		object IXMLTypeDef.GetMinExclusive()
		{
			return this.GetMinExclusive();
		}
		[return: Variant]
		new protected internal object GetMinInclusive()
		{
			object Result = base.GetMinInclusive();
			return Result;
		}
		object IXMLTypeDef.GetMinInclusive()
		{
			return this.GetMinInclusive();
		}
		[return: Variant]
		new protected internal object GetMinLength()
		{
			object Result = base.GetMinLength();
			return Result;
		}
		object IXMLTypeDef.GetMinLength()
		{
			return this.GetMinLength();
		}
		[return: Variant]
		new protected internal object GetNumeric()
		{
			object Result = base.GetNumeric();
			return Result;
		}
		object IXMLTypeDef.GetNumeric()
		{
			return this.GetNumeric();
		}
		[return: Variant]
		new protected internal object GetOrdered()
		{
			object Result = base.GetOrdered();
			return Result;
		}
		object IXMLTypeDef.GetOrdered()
		{
			return this.GetOrdered();
		}
		[return: Variant]
		new protected internal object GetPattern()
		{
			object Result = base.GetPattern();
			return Result;
		}
		object IXMLTypeDef.GetPattern()
		{
			return this.GetPattern();
		}
		[return: Variant]
		new protected internal object GetTotalDigits()
		{
			object Result = base.GetTotalDigits();
			return Result;
		}
		object IXMLTypeDef.GetTotalDigits()
		{
			return this.GetTotalDigits();
		}
		[return: Variant]
		new protected internal object GetWhitespace()
		{
			object Result = base.GetWhitespace();
			return Result;
		}
		object IXMLTypeDef.GetWhitespace()
		{
			return this.GetWhitespace();
		}
		/// <summary>
		/// The facet setters forward to TXMLTypeDef unchanged. No prefixing or validation is added
		/// at this level, unlike in SetBaseTypeName and SetFinal.
		/// </summary>
		new protected internal void SetBounded([In, Variant] object Value)
		{
			base.SetBounded(Value);
		}
		void IXMLTypeDef.SetBounded(object Value)
		{
			this.SetBounded(Value);
		}
		new protected internal void SetCardinality([In, Variant] object Value)
		{
			base.SetCardinality(Value);
		}
		void IXMLTypeDef.SetCardinality(object Value)
		{
			this.SetCardinality(Value);
		}
		new protected internal void SetFractionalDigits([In, Variant] object Value)
		{
			base.SetFractionalDigits(Value);
		}
		void IXMLTypeDef.SetFractionalDigits(object Value)
		{
			this.SetFractionalDigits(Value);
		}
		new protected internal void SetLength([In, Variant] object Value)
		{
			base.SetLength(Value);
		}
		void IXMLTypeDef.SetLength(object Value)
		{
			this.SetLength(Value);
		}
		new protected internal void SetMaxExclusive([In, Variant] object Value)
		{
			base.SetMaxExclusive(Value);
		}
		void IXMLTypeDef.SetMaxExclusive(object Value)
		{
			this.SetMaxExclusive(Value);
		}
		new protected internal void SetMaxInclusive([In, Variant] object Value)
		{
			base.SetMaxInclusive(Value);
		}
		void IXMLTypeDef.SetMaxInclusive(object Value)
		{
			this.SetMaxInclusive(Value);
		}
		new protected internal void SetMaxLength([In, Variant] object Value)
		{
			base.SetMaxLength(Value);
		}
		void IXMLTypeDef.SetMaxLength(object Value)
		{
			this.SetMaxLength(Value);
		}
		new protected internal void SetMinExclusive([In, Variant] object Value)
		{
			base.SetMinExclusive(Value);
		}
		void IXMLTypeDef.SetMinExclusive(object Value)
		{
			this.SetMinExclusive(Value);
		}
		new protected internal void SetMinInclusive([In, Variant] object Value)
		{
			base.SetMinInclusive(Value);
		}
		void IXMLTypeDef.SetMinInclusive(object Value)
		{
			this.SetMinInclusive(Value);
		}
		new protected internal void SetMinLength([In, Variant] object Value)
		{
			base.SetMinLength(Value);
		}
		void IXMLTypeDef.SetMinLength(object Value)
		{
			this.SetMinLength(Value);
		}
		new protected internal void SetNumeric([In, Variant] object Value)
		{
			base.SetNumeric(Value);
		}
		void IXMLTypeDef.SetNumeric(object Value)
		{
			this.SetNumeric(Value);
		}
		new protected internal void SetOrdered([In, Variant] object Value)
		{
			base.SetOrdered(Value);
		}
		void IXMLTypeDef.SetOrdered(object Value)
		{
			this.SetOrdered(Value);
		}
		new protected internal void SetPattern([In, Variant] object Value)
		{
			base.SetPattern(Value);
		}
		void IXMLTypeDef.SetPattern(object Value)
		{
			this.SetPattern(Value);
		}
		new protected internal void SetTotalDigits([In, Variant] object Value)
		{
			base.SetTotalDigits(Value);
		}
		void IXMLTypeDef.SetTotalDigits(object Value)
		{
			this.SetTotalDigits(Value);
		}
		new protected internal void SetWhitespace([In, Variant] object Value)
		{
			base.SetWhitespace(Value);
		}
		void IXMLTypeDef.SetWhitespace(object Value)
		{
			this.SetWhitespace(Value);
		}
		/// <summary>
		/// Overridden only to forward, so the result is whatever TXMLTypeDef decides.
		/// </summary>
		protected internal override bool IsComplex()
		{
			bool Result = base.IsComplex();
			return Result;
		}
		/// <summary>
		/// The annotation members forward to the base class and back the IXMLAnnotatedItem
		/// interface.
		/// </summary>
		new protected internal IXMLAppInfoCollection GetAppInfoCollection()
		{
			IXMLAppInfoCollection Result = base.GetAppInfoCollection();
			return Result;
		}
		IXMLAppInfoCollection IXMLAnnotatedItem.GetAppInfoCollection()
		{
			return this.GetAppInfoCollection();
		}
		new protected internal IXMLDocumentationCollection GetDocumentationCollection()
		{
			IXMLDocumentationCollection Result = base.GetDocumentationCollection();
			return Result;
		}
		IXMLDocumentationCollection IXMLAnnotatedItem.GetDocumentationCollection()
		{
			return this.GetDocumentationCollection();
		}
		new protected internal bool HasAnnotation()
		{
			bool Result = base.HasAnnotation();
			return Result;
		}
		bool IXMLAnnotatedItem.HasAnnotation()
		{
			return this.HasAnnotation();
		}
		/// <summary>
		/// The default of true for OnlyIfEmpty exists only as a comment here; the parameter carries
		/// no default value attribute, so callers of this method must pass it.
		/// </summary>
		new protected internal void RemoveAnnotation(bool OnlyIfEmpty /* = true */)
		{
			base.RemoveAnnotation(OnlyIfEmpty);
		}
		void IXMLAnnotatedItem.RemoveAnnotation(bool OnlyIfEmpty)
		{
			this.RemoveAnnotation(OnlyIfEmpty);
		}
		/// <summary>
		/// The IXMLNode members from here on re-expose the base node API. GetBaseType, GetFinal,
		/// SetFinal and SetBaseTypeName call GetAttribute, SetAttribute and HasAttribute through
		/// these methods, so a change here affects how the base and final attributes are read and
		/// written.
		/// </summary>
		[return: OleVariant]
		new protected internal object GetAttribute([In] string AttrName)
		{
			object Result = base.GetAttribute(AttrName);
			return Result;
		}
		object IXMLNode.GetAttribute(string AttrName)
		{
			return this.GetAttribute(AttrName);
		}
		new protected internal IXMLNodeList GetAttributeNodes()
		{
			IXMLNodeList Result = base.GetAttributeNodes();
			return Result;
		}
		IXMLNodeList IXMLNode.GetAttributeNodes()
		{
			return this.GetAttributeNodes();
		}
		new protected internal IXMLNodeList GetChildNodes()
		{
			IXMLNodeList Result = base.GetChildNodes();
			return Result;
		}
		IXMLNodeList IXMLNode.GetChildNodes()
		{
			return this.GetChildNodes();
		}
		[return: OleVariant]
		new protected internal object GetChildValue([In, OleVariant] object IndexOrName)
		{
			object Result = base.GetChildValue(IndexOrName);
			return Result;
		}
		object IXMLNode.GetChildValue(object IndexOrName)
		{
			return this.GetChildValue(IndexOrName);
		}
		new protected internal IXMLNodeCollection GetCollection()
		{
			IXMLNodeCollection Result = base.GetCollection();
			return Result;
		}
		IXMLNodeCollection IXMLNode.GetCollection()
		{
			return this.GetCollection();
		}
		new protected internal IDOMNode GetDOMNode()
		{
			IDOMNode Result = base.GetDOMNode();
			return Result;
		}
		IDOMNode IXMLNode.GetDOMNode()
		{
			return this.GetDOMNode();
		}
		new protected internal bool GetHasChildNodes()
		{
			bool Result = base.GetHasChildNodes();
			return Result;
		}
		bool IXMLNode.GetHasChildNodes()
		{
			return this.GetHasChildNodes();
		}
		new protected internal bool GetIsTextElement()
		{
			bool Result = base.GetIsTextElement();
			return Result;
		}
		bool IXMLNode.GetIsTextElement()
		{
			return this.GetIsTextElement();
		}
		new protected internal string GetLocalName()
		{
			string Result = base.GetLocalName();
			return Result;
		}
		string IXMLNode.GetLocalName()
		{
			return this.GetLocalName();
		}
		new protected internal string GetNamespaceURI()
		{
			string Result = base.GetNamespaceURI();
			return Result;
		}
		string IXMLNode.GetNamespaceURI()
		{
			return this.GetNamespaceURI();
		}
		new protected internal string GetNodeName()
		{
			string Result = base.GetNodeName();
			return Result;
		}
		string IXMLNode.GetNodeName()
		{
			return this.GetNodeName();
		}
		new protected internal TNodeType GetNodeType()
		{
			TNodeType Result = base.GetNodeType();
			return Result;
		}
		TNodeType IXMLNode.GetNodeType()
		{
			return this.GetNodeType();
		}
		[return: OleVariant]
		new protected internal object GetNodeValue()
		{
			object Result = base.GetNodeValue();
			return Result;
		}
		object IXMLNode.GetNodeValue()
		{
			return this.GetNodeValue();
		}
		new protected internal IXMLDocument GetOwnerDocument()
		{
			IXMLDocument Result = base.GetOwnerDocument();
			return Result;
		}
		IXMLDocument IXMLNode.GetOwnerDocument()
		{
			return this.GetOwnerDocument();
		}
		new protected internal IXMLNode GetParentNode()
		{
			IXMLNode Result = base.GetParentNode();
			return Result;
		}
		IXMLNode IXMLNode.GetParentNode()
		{
			return this.GetParentNode();
		}
		new protected internal string GetPrefix()
		{
			string Result = base.GetPrefix();
			return Result;
		}
		string IXMLNode.GetPrefix()
		{
			return this.GetPrefix();
		}
		new protected internal bool GetReadOnly()
		{
			bool Result = base.GetReadOnly();
			return Result;
		}
		bool IXMLNode.GetReadOnly()
		{
			return this.GetReadOnly();
		}
		new protected internal string GetText()
		{
			string Result = base.GetText();
			return Result;
		}
		string IXMLNode.GetText()
		{
			return this.GetText();
		}
		new protected internal string GetXML()
		{
			string Result = base.GetXML();
			return Result;
		}
		string IXMLNode.GetXML()
		{
			return this.GetXML();
		}
		/// <summary>
		/// SetBaseTypeName and SetFinal write the base and final attributes through this method,
		/// after converting the string to a variant.
		/// </summary>
		new protected internal void SetAttribute([In] string AttrName, [In, OleVariant] object Value)
		{
			base.SetAttribute(AttrName, Value);
		}
		void IXMLNode.SetAttribute(string AttrName, object Value)
		{
			this.SetAttribute(AttrName, Value);
		}
		new protected internal void SetChildValue([In, OleVariant] object IndexOrName, [In, OleVariant] object Value)
		{
			base.SetChildValue(IndexOrName, Value);
		}
		void IXMLNode.SetChildValue(object IndexOrName, object Value)
		{
			this.SetChildValue(IndexOrName, Value);
		}
		new protected internal void SetNodeValue([In, OleVariant] object Value)
		{
			base.SetNodeValue(Value);
		}
		void IXMLNode.SetNodeValue(object Value)
		{
			this.SetNodeValue(Value);
		}
		new protected internal void SetReadOnly([In] bool Value)
		{
			base.SetReadOnly(Value);
		}
		void IXMLNode.SetReadOnly(bool Value)
		{
			this.SetReadOnly(Value);
		}
		new protected internal void SetText([In] string Value)
		{
			base.SetText(Value);
		}
		void IXMLNode.SetText(string Value)
		{
			this.SetText(Value);
		}
		/// <summary>
		/// The Index default of -1 is passed on to the base. SetBaseTypeName calls this overload
		/// with -1 to add the restriction element.
		/// </summary>
		new protected internal IXMLNode AddChild([In] string TagName, [In, DefaultParameterValue((-1))] int Index /* = -1 */)
		{
			IXMLNode Result = base.AddChild(TagName, Index);
			return Result;
		}
		IXMLNode IXMLNode.AddChild(string TagName, int Index)
		{
			return this.AddChild(TagName, Index);
		}
		/// <summary>
		/// GenPrefix and Index are forwarded unchanged; the defaults are false and -1.
		/// </summary>
		new protected internal IXMLNode AddChild([In] string TagName, [In] string NamespaceURI, [In, DefaultParameterValue((false))] bool GenPrefix /* = false */, [In, DefaultParameterValue((-1))] int Index /* = -1 */)
		{
			IXMLNode Result = base.AddChild(TagName, NamespaceURI, GenPrefix, Index);
			return Result;
		}
		IXMLNode IXMLNode.AddChild(string TagName, string NamespaceURI, bool GenPrefix, int Index)
		{
			return this.AddChild(TagName, NamespaceURI, GenPrefix, Index);
		}
		/// <summary>
		/// Cloning is left entirely to the base class, including whether Deep copies the child
		/// nodes.
		/// </summary>
		new protected internal IXMLNode CloneNode(bool Deep)
		{
			IXMLNode Result = base.CloneNode(Deep);
			return Result;
		}
		IXMLNode IXMLNode.CloneNode(bool Deep)
		{
			return this.CloneNode(Deep);
		}
		new protected internal void DeclareNamespace([In] string Prefix, [In] string URI)
		{
			base.DeclareNamespace(Prefix, URI);
		}
		void IXMLNode.DeclareNamespace(string Prefix, string URI)
		{
			this.DeclareNamespace(Prefix, URI);
		}
		new protected internal string FindNamespaceURI([In] string TagOrPrefix)
		{
			string Result = base.FindNamespaceURI(TagOrPrefix);
			return Result;
		}
		string IXMLNode.FindNamespaceURI(string TagOrPrefix)
		{
			return this.FindNamespaceURI(TagOrPrefix);
		}
		new protected internal IXMLNode FindNamespaceDecl([In] string NamespaceURI)
		{
			IXMLNode Result = base.FindNamespaceDecl(NamespaceURI);
			return Result;
		}
		IXMLNode IXMLNode.FindNamespaceDecl(string NamespaceURI)
		{
			return this.FindNamespaceDecl(NamespaceURI);
		}
		[return: OleVariant]
		new protected internal object GetAttributeNS([In] string AttrName, [In] string NamespaceURI)
		{
			object Result = base.GetAttributeNS(AttrName, NamespaceURI);
			return Result;
		}
		object IXMLNode.GetAttributeNS(string AttrName, string NamespaceURI)
		{
			return this.GetAttributeNS(AttrName, NamespaceURI);
		}
		/// <summary>
		/// GetBaseType uses this single-argument overload to decide between the legacy base
		/// attribute and a null result.
		/// </summary>
		new protected internal bool HasAttribute([In] string Name)
		{
			bool Result = base.HasAttribute(Name);
			return Result;
		}
		bool IXMLNode.HasAttribute(string Name)
		{
			return this.HasAttribute(Name);
		}
		new protected internal bool HasAttribute([In] string Name, [In] string NamespaceURI)
		{
			bool Result = base.HasAttribute(Name, NamespaceURI);
			return Result;
		}
		bool IXMLNode.HasAttribute(string Name, string NamespaceURI)
		{
			return this.HasAttribute(Name, NamespaceURI);
		}
		new protected internal IXMLNode NextSibling()
		{
			IXMLNode Result = base.NextSibling();
			return Result;
		}
		IXMLNode IXMLNode.NextSibling()
		{
			return this.NextSibling();
		}
		new protected internal void Normalize()
		{
			base.Normalize();
		}
		void IXMLNode.Normalize()
		{
			this.Normalize();
		}
		new protected internal IXMLNode PreviousSibling()
		{
			IXMLNode Result = base.PreviousSibling();
			return Result;
		}
		IXMLNode IXMLNode.PreviousSibling()
		{
			return this.PreviousSibling();
		}
		new protected internal void Resync()
		{
			base.Resync();
		}
		void IXMLNode.Resync()
		{
			this.Resync();
		}
		new protected internal void SetAttributeNS([In] string AttrName, [In] string NamespaceURI, [In, OleVariant] object Value)
		{
			base.SetAttributeNS(AttrName, NamespaceURI, Value);
		}
		void IXMLNode.SetAttributeNS(string AttrName, string NamespaceURI, object Value)
		{
			this.SetAttributeNS(AttrName, NamespaceURI, Value);
		}
		/// <summary>
		/// Only the IXMLDocument overload gets an explicit IXMLNode mapping in this class; the
		/// string-output overload is declared here without one.
		/// </summary>
		new protected internal void TransformNode([In] IXMLNode stylesheet, ref string output)
		{
			base.TransformNode(stylesheet, ref output);
		}
		new protected internal void TransformNode([In] IXMLNode stylesheet, [In] IXMLDocument output)
		{
			base.TransformNode(stylesheet, output);
		}
		void IXMLNode.TransformNode(IXMLNode stylesheet, IXMLDocument output)
		{
			this.TransformNode(stylesheet, output);
		}
		/// <summary>
		/// Forwards to the base to back IXMLSchemaNode.GetSchemaDef.
		/// </summary>
		new protected internal IXMLSchemaDef GetSchemaDef()
		{
			IXMLSchemaDef Result = base.GetSchemaDef();
			return Result;
		}
		IXMLSchemaDef IXMLSchemaNode.GetSchemaDef()
		{
			return this.GetSchemaDef();
		}
		/// <summary>
		/// GetFacetParentNode calls this to put the type's name into the SNoFacetsAllowed error
		/// message.
		/// </summary>
		protected internal override string GetName()
		{
			string Result = base.GetName();
			return Result;
		}
		protected internal override void SetName([In] string Value)
		{
			base.SetName(Value);
		}
		/// <summary>
		/// Global status comes from the base class; it is forwarded for IXMLSchemaItem.
		/// </summary>
		new protected internal bool IsGlobal()
		{
			bool Result = base.IsGlobal();
			return Result;
		}
		bool IXMLSchemaItem.IsGlobal()
		{
			return this.IsGlobal();
		}
		new protected internal string ItemLocalName()
		{
			string Result = base.ItemLocalName();
			return Result;
		}
		string IXMLSchemaItem.ItemLocalName()
		{
			return this.ItemLocalName();
		}
		/// <summary>
		/// A metaclass-style factory. FInstanceTypeHandle names the class it produces, and
		/// FClassParent links to the TXMLTypeDef factory, which gives a chain that runs parallel to
		/// the class hierarchy.
		/// </summary>
		[ComVisible(false)]
		[CLSCompliant(false)]
		public class SimpleTypeDefFactory : TXMLTypeDef.TypeDefFactory
		{
			/// <summary>
			/// Creates the singleton first and then forces TXMLSimpleTypeDef's static constructor.
			/// That constructor in turn runs the XmlSchema unit initialiser.
			/// </summary>
			static SimpleTypeDefFactory()
			{
				TXMLSimpleTypeDef.SimpleTypeDefFactory.Instance = new TXMLSimpleTypeDef.SimpleTypeDefFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TXMLSimpleTypeDef).TypeHandle);
			}
			public SimpleTypeDefFactory()
			{
				base.FInstanceTypeHandle = typeof(TXMLSimpleTypeDef).TypeHandle;
				base.FClassParent = TXMLTypeDef.TypeDefFactory.Instance;
			}
			/// <summary>
			/// Builds a node that wraps the given DOM node. The return type is object, so callers
			/// cast the result.
			/// </summary>
			public override object NewInstance([In] IDOMNode ADOMNode, [In] TXMLNode AParentNode, [In] TXMLDocument OwnerDoc)
			{
				object Result = new TXMLSimpleTypeDef(ADOMNode, AParentNode, OwnerDoc);
				return Result;
			}
			/// <summary>
			/// Builds a node from a host node through the CreateHosted constructor, passing Marker
			/// through.
			/// </summary>
			public override object NewHostedInstance(TXMLNode HostNode, [In, DefaultParameterValue(((HostedMarker) 0))] HostedMarker Marker)
			{
				object Result = new TXMLSimpleTypeDef(HostNode, Marker);
				return Result;
			}
			// The singleton of this metaclass, set by the static constructor above.
			public static SimpleTypeDefFactory Instance;
		}
		// // Interface properties over the accessor methods above.
		IXMLSimpleContent IXMLSimpleTypeDef.ContentNode => GetContentNode();
		TSimpleDerivationMethod IXMLSimpleTypeDef.DerivationMethod => GetDerivationMethod();
		/// <summary>
		/// Setting Final goes through SetFinal, so the value gets the schema prefix and SchemaDef
		/// must be present.
		/// </summary>
		string IXMLSimpleTypeDef.Final { get => GetFinal(); set => SetFinal(value); }
		IXMLSimpleTypeRestriction IXMLSimpleTypeDef.RestrictionNode => GetRestrictionNode();
		// Another name that callers use for the metaclass singleton SimpleTypeDefFactory.Instance.
		public static class NodeKinds
		{
		    /// <summary>
		    /// Reading this triggers SimpleTypeDefFactory's static constructor if it has not run
		    /// yet, because that class declares one explicitly. The returned singleton is therefore
		    /// always set.
		    /// </summary>
		    public static SimpleTypeDefFactory SimpleTypeKind => SimpleTypeDefFactory.Instance;
		}
	}
}
