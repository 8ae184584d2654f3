/*
 * Wraps a schema document-reference collection whose items are treated as IXMLSchemaImport
 * objects, adding typed Add, Insert, GetItem and an interface indexer on top of what
 * TXMLSchemaDocRefs provides. Add and Insert create items through the inherited AddItem, and Add
 * also assigns the given schema location to the new item. GetItem and the indexer read the
 * inherited List and cast the entry. The remaining members each call the same-named base method
 * and return its result, and most are paired with an explicit IXMLNode, IXMLNodeCollection or
 * IXMLSchemaDocRefs implementation that forwards to them, so interface calls and direct calls
 * follow one path.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Elrevia.Delphi;
using System.Runtime.InteropServices;
using Elrevia.Vcl.Units;
using Variant = System.Object;
using BSTR = System.String;

namespace Elrevia.Vcl
{
	/// <summary>
	/// <para>
	/// TXMLSchemaImports implements the IXMLSchemaImports interface, providing
	/// support for a collection of Import objects.
	/// </para>
	/// </summary>
	[Elrevia.Delphi.TUnitName("Elrevia.Vcl.XmlSchema")]
	public class TXMLSchemaImports : TXMLSchemaDocRefs, IXMLSchemaImports, IXMLNodeCollection, IXMLNode, IXMLSchemaDocRefs
	{
		/// <summary>
		/// <para>
		/// Adds another Import element to the end of the collection.
		/// </para>
		/// </summary>
		protected internal IXMLSchemaImport Add([In]BSTR SchemaLocation)
		{
			IXMLSchemaImport result;
			// Appends by passing -1 to AddItem. The hard cast throws InvalidCastException if
			// AddItem returns a non-null object that does not implement IXMLSchemaImport.
			result = (IXMLSchemaImport) this.AddItem(-1);
			// The location is assigned only after AddItem has returned, so whatever AddItem did is
			// not undone if this assignment throws. SchemaLocation is handed to the setter as
			// given, with no check here for null or empty.
			result.SchemaLocation = SchemaLocation;
			return result;
		}
		/// <summary>
		/// This is the interface route for Add, and the location argument is forwarded unchanged.
		/// </summary>
		IXMLSchemaImport IXMLSchemaImports.Add(BSTR SchemaLocation)
		{
			return this.Add( SchemaLocation);
		}
		
		/// <summary>
		/// <para>
		/// Inserts another Import element at a specified location within the collection.
		/// </para>
		/// </summary>
		protected internal IXMLSchemaImport Insert(int Index)
		{
			IXMLSchemaImport result;
			// Unlike Add, Insert sets no SchemaLocation, so a caller that needs one must assign it
			// on the returned import. Index goes to AddItem exactly as given.
			result = (IXMLSchemaImport) this.AddItem(Index);
			return result;
		}
		IXMLSchemaImport IXMLSchemaImports.Insert(int Index)
		{
			return this.Insert( Index);
		}
		
		/// <summary>
		/// <para>
		/// Returns an Import from the collection based on its location within the collection.
		/// </para>
		/// </summary>
		protected internal virtual IXMLSchemaImport GetItem(int Index)
		{
			// GetItem is virtual, so a subclass can change the lookup. Both the interface method
			// below and the indexer at the end call it, so they pick up such an override.
			IXMLSchemaImport result;
			// Indexes the inherited List directly and casts the entry, with no range check here. A
			// null entry stays null, and an entry of another type throws InvalidCastException.
			result = (IXMLSchemaImport) this.List[Index];
			return result;
		}
		IXMLSchemaImport IXMLSchemaImports.GetItem(int Index)
		{
			return this.GetItem( Index);
		}
		#region constructors
		
		/// <summary>
		/// Wraps an existing DOM node by passing all three arguments straight to the
		/// TXMLSchemaDocRefs constructor. No extra state is set up.
		/// </summary>
		public TXMLSchemaImports ( [In]IDOMNode ADOMNode, [In]TXMLNode AParentNode, [In]TXMLDocument OwnerDoc ) : base(  ADOMNode,  AParentNode,  OwnerDoc  )
		{
		}
		
		/// <summary>
		/// In the hosted form, the collection is built on HostNode. An omitted Kind becomes
		/// default(SearchKind), the enum's zero value.
		/// </summary>
		[Elrevia.Delphi.TIdentifier("CreateHosted")]
		public TXMLSchemaImports(TXMLNode HostNode, [In, DefaultParameterValue(default(SearchKind))] SearchKind Kind) : base(HostNode, Kind)
		{
		}
		#endregion
		/// <summary>
		/// Returns the base class's IXMLSchemaDocRef for Index, the less specific counterpart of
		/// GetItem. Both address entries by position.
		/// </summary>
		protected internal IXMLSchemaDocRef GetSchemaDocRef(int Index)
		{
			IXMLSchemaDocRef result;
			result = base.GetSchemaDocRef( Index);
			return result;
		}
		IXMLSchemaDocRef IXMLSchemaDocRefs.GetSchemaDocRef(int Index)
		{
			return this.GetSchemaDocRef( Index);
		}
		/// <summary>
		/// From here to the end, each member calls the same-named base method with the same
		/// arguments and returns its result, so its behaviour on bad input is the base class's.
		/// </summary>
		[return: OleVariant]
		protected internal Variant GetAttribute([In]BSTR AttrName)
		{
			Variant result;
			result = base.GetAttribute( AttrName);
			return result;
		}
		Variant IXMLNode.GetAttribute(BSTR AttrName)
		{
			return this.GetAttribute( AttrName);
		}
		protected internal IXMLNodeList GetAttributeNodes()
		{
			IXMLNodeList result;
			result = base.GetAttributeNodes();
			return result;
		}
		IXMLNodeList IXMLNode.GetAttributeNodes()
		{
			return this.GetAttributeNodes();
		}
		protected internal IXMLNodeList GetChildNodes()
		{
			IXMLNodeList result;
			result = base.GetChildNodes();
			return result;
		}
		IXMLNodeList IXMLNode.GetChildNodes()
		{
			return this.GetChildNodes();
		}
		[return: OleVariant]
		protected internal Variant GetChildValue([In, OleVariant]Variant IndexOrName)
		{
			// IndexOrName is an object that can hold a position or a child name. This method
			// passes it to the base unchanged without inspecting it.
			Variant result;
			result = base.GetChildValue( IndexOrName);
			return result;
		}
		Variant IXMLNode.GetChildValue(Variant IndexOrName)
		{
			return this.GetChildValue( IndexOrName);
		}
		protected internal IXMLNodeCollection GetCollection()
		{
			IXMLNodeCollection result;
			result = base.GetCollection();
			return result;
		}
		IXMLNodeCollection IXMLNode.GetCollection()
		{
			return this.GetCollection();
		}
		protected internal IDOMNode GetDOMNode()
		{
			IDOMNode result;
			result = base.GetDOMNode();
			return result;
		}
		IDOMNode IXMLNode.GetDOMNode()
		{
			return this.GetDOMNode();
		}
		protected internal System.Boolean GetHasChildNodes()
		{
			System.Boolean result;
			result = base.GetHasChildNodes();
			return result;
		}
		bool IXMLNode.GetHasChildNodes()
		{
			return this.GetHasChildNodes();
		}
		protected internal System.Boolean GetIsTextElement()
		{
			System.Boolean result;
			result = base.GetIsTextElement();
			return result;
		}
		bool IXMLNode.GetIsTextElement()
		{
			return this.GetIsTextElement();
		}
		protected internal BSTR GetLocalName()
		{
			BSTR result;
			result = base.GetLocalName();
			return result;
		}
		BSTR IXMLNode.GetLocalName()
		{
			return this.GetLocalName();
		}
		protected internal BSTR GetNamespaceURI()
		{
			BSTR result;
			result = base.GetNamespaceURI();
			return result;
		}
		BSTR IXMLNode.GetNamespaceURI()
		{
			return this.GetNamespaceURI();
		}
		protected internal BSTR GetNodeName()
		{
			BSTR result;
			result = base.GetNodeName();
			return result;
		}
		BSTR IXMLNode.GetNodeName()
		{
			return this.GetNodeName();
		}
		protected internal TNodeType GetNodeType()
		{
			TNodeType result;
			result = base.GetNodeType();
			return result;
		}
		TNodeType IXMLNode.GetNodeType()
		{
			return this.GetNodeType();
		}
		[return: OleVariant]
		protected internal Variant GetNodeValue()
		{
			Variant result;
			result = base.GetNodeValue();
			return result;
		}
		Variant IXMLNode.GetNodeValue()
		{
			return this.GetNodeValue();
		}
		protected internal IXMLDocument GetOwnerDocument()
		{
			IXMLDocument result;
			result = base.GetOwnerDocument();
			return result;
		}
		IXMLDocument IXMLNode.GetOwnerDocument()
		{
			return this.GetOwnerDocument();
		}
		protected internal IXMLNode GetParentNode()
		{
			IXMLNode result;
			result = base.GetParentNode();
			return result;
		}
		IXMLNode IXMLNode.GetParentNode()
		{
			return this.GetParentNode();
		}
		protected internal BSTR GetPrefix()
		{
			BSTR result;
			result = base.GetPrefix();
			return result;
		}
		BSTR IXMLNode.GetPrefix()
		{
			return this.GetPrefix();
		}
		/// <summary>
		/// The read-only flag is held by the base class. GetReadOnly and SetReadOnly below only
		/// read and write it through base calls.
		/// </summary>
		protected internal System.Boolean GetReadOnly()
		{
			System.Boolean result;
			result = base.GetReadOnly();
			return result;
		}
		bool IXMLNode.GetReadOnly()
		{
			return this.GetReadOnly();
		}
		protected internal BSTR GetText()
		{
			BSTR result;
			result = base.GetText();
			return result;
		}
		BSTR IXMLNode.GetText()
		{
			return this.GetText();
		}
		protected internal BSTR GetXML()
		{
			BSTR result;
			result = base.GetXML();
			return result;
		}
		BSTR IXMLNode.GetXML()
		{
			return this.GetXML();
		}
		protected internal void SetAttribute([In]BSTR AttrName, [In, OleVariant]Variant Value)
		{
			base.SetAttribute( AttrName,  Value);
		}
		void IXMLNode.SetAttribute(BSTR AttrName, Variant Value)
		{
			this.SetAttribute( AttrName,  Value);
		}
		protected internal void SetChildValue([In, OleVariant]Variant IndexOrName, [In, OleVariant]Variant Value)
		{
			base.SetChildValue( IndexOrName,  Value);
		}
		void IXMLNode.SetChildValue(Variant IndexOrName, Variant Value)
		{
			this.SetChildValue( IndexOrName,  Value);
		}
		protected internal void SetNodeValue([In, OleVariant]Variant Value)
		{
			base.SetNodeValue( Value);
		}
		void IXMLNode.SetNodeValue(Variant Value)
		{
			this.SetNodeValue( Value);
		}
		protected internal void SetReadOnly([In]System.Boolean Value)
		{
			base.SetReadOnly( Value);
		}
		void IXMLNode.SetReadOnly(bool Value)
		{
			this.SetReadOnly( Value);
		}
		protected internal void SetText([In]BSTR Value)
		{
			base.SetText( Value);
		}
		void IXMLNode.SetText(BSTR Value)
		{
			this.SetText( Value);
		}
		/// <summary>
		/// An omitted Index defaults to -1, matching the value Add hands to AddItem. TagName is
		/// forwarded as given.
		/// </summary>
		protected internal IXMLNode AddChild([In]BSTR TagName, [In, DefaultParameterValue(-1)]int Index)
		{
			IXMLNode result;
			result = base.AddChild(TagName,  Index);
			return result;
		}
		IXMLNode IXMLNode.AddChild(BSTR TagName, int Index)
		{
			return this.AddChild(TagName,  Index);
		}
		/// <summary>
		/// GenPrefix defaults to false and Index defaults to -1. All four arguments reach the base
		/// overload unchanged.
		/// </summary>
		protected internal IXMLNode AddChild([In]BSTR TagName, [In]BSTR NamespaceURI, [In, DefaultParameterValue(false)]System.Boolean GenPrefix, [In, DefaultParameterValue(-1)]int Index)
		{
			IXMLNode result;
			result = base.AddChild(TagName, NamespaceURI,  GenPrefix,  Index);
			return result;
		}
		IXMLNode IXMLNode.AddChild(BSTR TagName, BSTR NamespaceURI, bool GenPrefix, int Index)
		{
			return this.AddChild(TagName, NamespaceURI,  GenPrefix,  Index);
		}
		/// <summary>
		/// The copy made by base.CloneNode is returned typed as IXMLNode, not as IXMLSchemaImports.
		/// Deep is passed through as given.
		/// </summary>
		protected internal IXMLNode CloneNode(System.Boolean Deep)
		{
			IXMLNode result;
			result = base.CloneNode( Deep);
			return result;
		}
		IXMLNode IXMLNode.CloneNode(bool Deep)
		{
			return this.CloneNode( Deep);
		}
		protected internal void DeclareNamespace([In]BSTR Prefix, [In]BSTR URI)
		{
			base.DeclareNamespace( Prefix,  URI);
		}
		void IXMLNode.DeclareNamespace(BSTR Prefix, BSTR URI)
		{
			this.DeclareNamespace( Prefix,  URI);
		}
		protected internal BSTR FindNamespaceURI([In]BSTR TagOrPrefix)
		{
			BSTR result;
			result = base.FindNamespaceURI( TagOrPrefix);
			return result;
		}
		BSTR IXMLNode.FindNamespaceURI(BSTR TagOrPrefix)
		{
			return this.FindNamespaceURI( TagOrPrefix);
		}
		protected internal IXMLNode FindNamespaceDecl([In]BSTR NamespaceURI)
		{
			IXMLNode result;
			result = base.FindNamespaceDecl( NamespaceURI);
			return result;
		}
		IXMLNode IXMLNode.FindNamespaceDecl(BSTR NamespaceURI)
		{
			return this.FindNamespaceDecl( NamespaceURI);
		}
		[return: OleVariant]
		protected internal Variant GetAttributeNS([In]BSTR AttrName, [In]BSTR NamespaceURI)
		{
			Variant result;
			result = base.GetAttributeNS( AttrName,  NamespaceURI);
			return result;
		}
		Variant IXMLNode.GetAttributeNS(BSTR AttrName, BSTR NamespaceURI)
		{
			return this.GetAttributeNS( AttrName,  NamespaceURI);
		}
		protected internal System.Boolean HasAttribute([In]BSTR Name)
		{
			System.Boolean result;
			result = base.HasAttribute( Name);
			return result;
		}
		bool IXMLNode.HasAttribute(BSTR Name)
		{
			return this.HasAttribute( Name);
		}
		protected internal System.Boolean HasAttribute([In]BSTR Name, [In]BSTR NamespaceURI)
		{
			System.Boolean result;
			result = base.HasAttribute( Name,  NamespaceURI);
			return result;
		}
		bool IXMLNode.HasAttribute(BSTR Name, BSTR NamespaceURI)
		{
			return this.HasAttribute( Name,  NamespaceURI);
		}
		protected internal IXMLNode NextSibling()
		{
			IXMLNode result;
			result = base.NextSibling();
			return result;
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
			IXMLNode result;
			result = base.PreviousSibling();
			return result;
		}
		IXMLNode IXMLNode.PreviousSibling()
		{
			return this.PreviousSibling();
		}
		protected internal void Resync()
		{
			base.Resync();
		}
		void IXMLNode.Resync()
		{
			this.Resync();
		}
		protected internal void SetAttributeNS([In]BSTR AttrName, [In]BSTR NamespaceURI, [In, OleVariant]Variant Value)
		{
			base.SetAttributeNS( AttrName,  NamespaceURI,  Value);
		}
		void IXMLNode.SetAttributeNS(BSTR AttrName, BSTR NamespaceURI, Variant Value)
		{
			this.SetAttributeNS( AttrName,  NamespaceURI,  Value);
		}
		/// <summary>
		/// This ref-string overload has no explicit IXMLNode counterpart here, so only direct
		/// callers can reach it.
		/// </summary>
		protected internal void TransformNode ( [In]IXMLNode stylesheet, ref BSTR output )
		{
			base.TransformNode( stylesheet,  ref output);
		}
		protected internal void TransformNode ( [In]IXMLNode stylesheet, [In]IXMLDocument output )
		{
			base.TransformNode( stylesheet,  output);
		}
		/// <summary>
		/// Only the IXMLDocument overload of TransformNode is exposed through IXMLNode.
		/// </summary>
		void IXMLNode.TransformNode(IXMLNode stylesheet, IXMLDocument output)
		{
			this.TransformNode( stylesheet,  output);
		}
		/// <summary>
		/// GetItem, GetNode and the indexer do no range checks in this class, so this count is what
		/// callers should use to bound their indexes.
		/// </summary>
		protected internal System.Int32 GetCount()
		{
			System.Int32 result;
			result = base.GetCount();
			return result;
		}
		int IXMLNodeCollection.GetCount()
		{
			return this.GetCount();
		}
		protected internal IXMLNode GetNode(int Index)
		{
			IXMLNode result;
			result = base.GetNode( Index);
			return result;
		}
		IXMLNode IXMLNodeCollection.GetNode(int Index)
		{
			return this.GetNode( Index);
		}
		protected internal void Clear()
		{
			base.Clear();
		}
		void IXMLNodeCollection.Clear()
		{
			this.Clear();
		}
		/// <summary>
		/// Delete removes by position, while Remove below removes by item reference. Both go
		/// straight to the base collection.
		/// </summary>
		protected internal void Delete(int Index)
		{
			base.Delete( Index);
		}
		void IXMLNodeCollection.Delete(int Index)
		{
			this.Delete( Index);
		}
		/// <summary>
		/// The int result of base.Remove is returned unchanged, so its meaning for an item that is
		/// not in the collection is decided by the base class.
		/// </summary>
		protected internal int Remove([In]IXMLNode AItem)
		{
			int result;
			result = base.Remove( AItem);
			return result;
		}
		int IXMLNodeCollection.Remove(IXMLNode AItem)
		{
			return this.Remove( AItem);
		}
		// // Interface properties over the accessor methods above.
		IXMLSchemaImport IXMLSchemaImports.this[int Index] => GetItem(Index);
	}
}
