/*
 * Wraps a node collection whose items are treated as IXMLAnnotation objects, adding typed Add,
 * Insert and GetItem on top of the untyped node operations inherited from TXMLNodeCollection. Add
 * and Insert both create items through the inherited AddItem and differ only in the position
 * argument. GetItem reads the inherited List directly and casts the entry. Every other member is a
 * protected internal method that calls the same-named base method and returns its result
 * unchanged, paired with an explicit IXMLNodeCollection or IXMLNode implementation that calls it,
 * so interface calls and direct calls take one route into the base class.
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
	/// TXMLAnnotationCollection implements the IXMLAnnotationCollection interface, providing
	/// support for a collection of Annotation objects.
	/// </para>
	/// </summary>
	[Elrevia.Delphi.TUnitName("Elrevia.Vcl.XmlSchema")]
	public class TXMLAnnotationCollection : TXMLNodeCollection, IXMLAnnotationItems, IXMLNode, IXMLNodeCollection
	{
		/// <summary>
		/// <para>
		/// Adds another Annotation to the end of the collection.
		/// </para>
		/// </summary>
		protected internal IXMLAnnotation Add()
		{
			IXMLAnnotation result;
			// AddItem is given -1 where Insert passes the caller's index. The hard cast throws
			// InvalidCastException if AddItem returns a non-null object that does not implement
			// IXMLAnnotation, rather than yielding null.
			result = (IXMLAnnotation) this.AddItem(-1);
			return result;
		}
		/// <summary>
		/// This explicit implementation makes IXMLAnnotationItems.Add reachable through the
		/// interface and delegates to the protected internal Add, so both entry points share one
		/// body.
		/// </summary>
		IXMLAnnotation IXMLAnnotationItems.Add()
		{
			return this.Add();
		}
		
		/// <summary>
		/// <para>
		/// Returns a Annotation object from the collection with a specified index.
		/// </para>
		/// </summary>
		protected internal virtual IXMLAnnotation GetItem(int Index)
		{
			// GetItem is virtual, unlike the other members here, so a subclass can change how an
			// index maps to an annotation, and the interface method below then reaches that
			// override.
			IXMLAnnotation result;
			// Reads the inherited List by position and casts, without going through GetNode. A
			// null entry comes back as null, and an entry of another type throws
			// InvalidCastException.
			result = (IXMLAnnotation) this.List[Index];
			return result;
		}
		IXMLAnnotation IXMLAnnotationItems.GetItem(int Index)
		{
			return this.GetItem( Index);
		}
		
		/// <summary>
		/// <para>
		/// Inserts an Annotation at a specified location within the collection.
		/// </para>
		/// </summary>
		protected internal IXMLAnnotation Insert(int Index)
		{
			IXMLAnnotation result;
			// Follows the same path as Add but hands the caller's Index to AddItem instead of -1.
			// The range accepted for Index is whatever AddItem accepts, since nothing is checked
			// here.
			result = (IXMLAnnotation) this.AddItem(Index);
			return result;
		}
		IXMLAnnotation IXMLAnnotationItems.Insert(int Index)
		{
			return this.Insert( Index);
		}
		#region constructors
		
		/// <summary>
		/// Wraps an existing DOM node by passing ADOMNode, AParentNode and OwnerDoc straight to the
		/// TXMLNodeCollection constructor. This class adds no state of its own.
		/// </summary>
		public TXMLAnnotationCollection ( [In]IDOMNode ADOMNode, [In]TXMLNode AParentNode, [In]TXMLDocument OwnerDoc ) : base(  ADOMNode,  AParentNode,  OwnerDoc  )
		{
		}
		
		/// <summary>
		/// In the hosted form, the collection is built on HostNode with search kind Kind. When Kind
		/// is omitted, DefaultParameterValue supplies default(SearchKind), the enum's zero value.
		/// </summary>
		[Elrevia.Delphi.TIdentifier("CreateHosted")]
		public TXMLAnnotationCollection(TXMLNode HostNode, [In, DefaultParameterValue(default(SearchKind))] SearchKind Kind) : base(HostNode, Kind)
		{
		}
		#endregion
		/// <summary>
		/// From here on, each protected internal member has the same name and signature as a base
		/// member and only calls it, so its behaviour, including on bad input, is the base class's.
		/// </summary>
		protected internal int GetCount()
		{
			int result;
			result = base.GetCount();
			return result;
		}
		/// <summary>
		/// GetItem does no range check of its own before indexing List, so callers looping over
		/// annotations should bound the index by this count.
		/// </summary>
		int IXMLNodeCollection.GetCount()
		{
			return this.GetCount();
		}
		/// <summary>
		/// Returns the entry as a plain IXMLNode through the base class, whereas GetItem returns
		/// the typed IXMLAnnotation by reading List.
		/// </summary>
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
		/// straight to the base class.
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
		/// The int result comes from base.Remove unchanged, so what it means for an item that is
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
		/// <summary>
		/// The OleVariant return marshalling is kept on this wrapper, and the value from
		/// base.GetAttribute is passed back as a plain object through the Variant alias.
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
			// IndexOrName is an object, so a caller may pass either a position or a child name.
			// This method does not inspect it and hands it to the base unchanged.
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
		/// When Index is omitted it defaults to -1, the same value Add passes to AddItem. The
		/// namespace-aware overload below uses the same default.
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
		/// GenPrefix defaults to false and Index defaults to -1. All four arguments go to the base
		/// overload as given.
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
		/// Deep is passed through unchanged. The copy made by the base CloneNode is returned typed
		/// as IXMLNode, not as this collection class.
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
		/// This overload returns its output through the ref string and has no explicit IXMLNode
		/// counterpart here, so it is reachable only by direct calls.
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
		/// Only the overload that writes into an IXMLDocument is exposed through IXMLNode.
		/// </summary>
		void IXMLNode.TransformNode(IXMLNode stylesheet, IXMLDocument output)
		{
			this.TransformNode( stylesheet,  output);
		}
	}
}
