/////////////////////////////////////////////////
//  Wrapper for Elrevia.Vcl.XmlSchema.TXMLComplexTypeDefs
/////////////////////////////////////////////////

namespace Elrevia.Vcl
{
	using System;
	using System.Windows.Forms;
	using System.Runtime.InteropServices;
	using Elrevia.Delphi.Units;
	using Elrevia.Vcl.Units;


	/// <summary>
	/// TXMLComplexTypeDefs
	/// </summary>
	[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.XmlSchema")]
	public class TXMLComplexTypeDefs : TXMLSchemaItems, IXMLComplexTypeDefs, IXMLNodeCollection, IXMLNode, IXMLSchemaItems
	{
		#region Methods
		/// <summary>
		/// Corresponds to {@link Elrevia.Vcl.Pas#Elrevia.Vcl.XmlSchema.TXMLComplexTypeDefs.Add} property
		/// </summary>
		/// <param name="Name">A parameter to corresponding method</param>
		/// <param name="ContentModel">A parameter to corresponding method</param>
		/// <returns>Method result</returns>
		protected internal IXMLComplexTypeDef Add(
			[In] string Name,
			[DefaultParameterValue(TContentModel.cmSequence)] TContentModel ContentModel)
		{
			// The new item is added at index -1 and cast to IXMLComplexTypeDef. An item of any
			// other type makes the cast throw InvalidCastException, and by then AddItem has
			// already run. Casting this to TXMLSchemaItems starts the member lookup at the base
			// type, so a non-virtual AddItem declared in this class would not be reached.
			IXMLComplexTypeDef _result =
				(IXMLComplexTypeDef)this.AddItem(
					-1);
			// The new item already exists when these assignments run. If a setter throws, nothing
			// here removes the item again. Name is set first, then ContentModel, whose declared
			// default is cmSequence.
			_result.Name = Name;
			// Unlike the overload that takes a base type, this one assigns ContentModel even when
			// it is cmEmpty.
			_result.ContentModel = ContentModel;
			return _result;
		}

		/// <summary>
		/// This delegates to the protected internal Add, so Name and ContentModel are applied in
		/// the same order on both the interface path and the direct path.
		/// </summary>
		IXMLComplexTypeDef IXMLComplexTypeDefs.Add(
			string Name,
			TContentModel ContentModel)
		{
			IXMLComplexTypeDef _result = 
				this.Add(
					Name,
					ContentModel);
			
			return _result;
		}

		/// <summary>
		/// Corresponds to {@link Elrevia.Vcl.Pas#Elrevia.Vcl.XmlSchema.TXMLComplexTypeDefs.Add} property
		/// </summary>
		/// <param name="Name">A parameter to corresponding method</param>
		/// <param name="BaseTypeName">A parameter to corresponding method</param>
		/// <param name="DerivationMethod">A parameter to corresponding method</param>
		/// <param name="ContentModel">A parameter to corresponding method</param>
		/// <returns>Method result</returns>
		protected internal IXMLComplexTypeDef Add(
			[In] string Name,
			[In] string BaseTypeName,
			[DefaultParameterValue(TDerivationMethod.dmComplexExtension)] TDerivationMethod DerivationMethod,
			[DefaultParameterValue(TContentModel.cmSequence)] TContentModel ContentModel)
		{
			// The creation step is the same as in the other Add: index -1, a cast to
			// IXMLComplexTypeDef, and no undo if a later setter throws.
			IXMLComplexTypeDef _result =
				(IXMLComplexTypeDef)this.AddItem(
					-1);
			_result.Name = Name;
			// Keep this order. DerivationMethod is assigned before BaseTypeName, so the
			// BaseTypeName setter runs with the chosen derivation already in place. Swapping the
			// two lines changes the state that setter sees.
			_result.DerivationMethod = DerivationMethod;
			_result.BaseTypeName = BaseTypeName;
			// cmEmpty skips this assignment, so ContentModel keeps whatever value the item holds
			// after the earlier setters. For example, Add("T", "B") sets DerivationMethod to
			// dmComplexExtension and assigns ContentModel cmSequence. Add("T", "B",
			// dmComplexExtension, cmEmpty) sets the same derivation and leaves ContentModel
			// untouched.
			if (ContentModel != (TContentModel.cmEmpty))
			{
				_result.ContentModel = ContentModel;
			}
			
			return _result;
		}

		/// <summary>
		/// This delegates to the four-argument Add, so the cmEmpty rule and the
		/// DerivationMethod-before-BaseTypeName order also hold for interface callers.
		/// </summary>
		IXMLComplexTypeDef IXMLComplexTypeDefs.Add(
			string Name,
			string BaseTypeName,
			TDerivationMethod DerivationMethod,
			TContentModel ContentModel)
		{
			IXMLComplexTypeDef _result = 
				this.Add(
					Name,
					BaseTypeName,
					DerivationMethod,
					ContentModel);
			
			return _result;
		}

		/// <summary>
		/// Corresponds to {@link Elrevia.Vcl.Pas#Elrevia.Vcl.XmlSchema.TXMLComplexTypeDefs.Find} property
		/// </summary>
		/// <param name="Name">A parameter to corresponding method</param>
		/// <returns>Method result</returns>
		protected internal IXMLComplexTypeDef Find(
			[In] string Name)
		{
			// If FindItem returns null, the cast yields null without throwing, so callers must
			// handle a null result. A non-null item that is not an IXMLComplexTypeDef throws
			// InvalidCastException.
			IXMLComplexTypeDef _result =
				(IXMLComplexTypeDef)this.FindItem(
					Name);
			
			return _result;
		}

		/// <summary>
		/// Interface callers get the same null pass-through and cast rule as the protected internal
		/// Find.
		/// </summary>
		IXMLComplexTypeDef IXMLComplexTypeDefs.Find(
			string Name)
		{
			IXMLComplexTypeDef _result = 
				this.Find(
					Name);
			
			return _result;
		}

		/// <summary>
		/// Corresponds to {@link Elrevia.Vcl.Pas#Elrevia.Vcl.XmlSchema.TXMLComplexTypeDefs.GetItem} property
		/// </summary>
		/// <param name="Index">A parameter to corresponding method</param>
		/// <returns>Method result</returns>
		protected internal IXMLComplexTypeDef GetItem(
			int Index)
		{
			// this.GetSchemaItem binds to the member declared below, which forwards to the base.
			// Range checks on Index are left to the base. An item that is not an
			// IXMLComplexTypeDef makes the cast throw InvalidCastException.
			IXMLComplexTypeDef _result =
				(IXMLComplexTypeDef)this.GetSchemaItem(
					Index);
			
			return _result;
		}

		/// <summary>
		/// Interface callers get the same cast rule as the protected internal GetItem, including
		/// InvalidCastException for an item of another type.
		/// </summary>
		IXMLComplexTypeDef IXMLComplexTypeDefs.GetItem(
			int Index)
		{
			IXMLComplexTypeDef _result = 
				this.GetItem(
					Index);
			
			return _result;
		}

		/// <summary>
		/// Corresponds to {@link Elrevia.Vcl.Pas#Elrevia.Vcl.XmlSchema.TXMLComplexTypeDefs.Insert} property
		/// </summary>
		/// <param name="Index">A parameter to corresponding method</param>
		/// <returns>Method result</returns>
		protected internal IXMLComplexTypeDef Insert(
			int Index)
		{
			// Unlike Add, Insert sets no Name, ContentModel, DerivationMethod or BaseTypeName. The
			// item comes back as AddItem produced it. Index reaches AddItem unchanged, whereas Add
			// always passes -1.
			IXMLComplexTypeDef _result =
				(IXMLComplexTypeDef)this.AddItem(
					Index);
			
			return _result;
		}

		/// <summary>
		/// Interface callers get an item with no name or content model set, the same as a direct
		/// Insert.
		/// </summary>
		IXMLComplexTypeDef IXMLComplexTypeDefs.Insert(
			int Index)
		{
			IXMLComplexTypeDef _result = 
				this.Insert(
					Index);
			
			return _result;
		}
		#endregion Methods
		#region initialization/finalization
		/// <summary>
		/// C#-specific static constructor. It is called before first instance of
		/// class is created or before static fields are accessed.
		/// It is used to initialize namespace which class is contained in
		/// </summary>
		static TXMLComplexTypeDefs()
		{
			// fake reference to working with unit
			global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
				typeof(Elrevia.Vcl.Units.XmlSchema).TypeHandle);
		}
		#endregion initialization/finalization


		#region constructors
		/// <summary>
		/// Constructor with specified original Delphi class parameters
		/// </summary>
		/// <param name="ADOMNode">Pascal parameter definition - 'ADOMNode: IDOMNode'</param>
		/// <param name="AParentNode">Pascal parameter definition - 'AParentNode: TXMLNode'</param>
		/// <param name="OwnerDoc">Pascal parameter definition - 'OwnerDoc: TXMLDocument'</param>
		public TXMLComplexTypeDefs(
			[In] IDOMNode ADOMNode,
			[In] TXMLNode AParentNode,
			[In] TXMLDocument OwnerDoc) 
			: base(
				ADOMNode,
				AParentNode,
				OwnerDoc)
		{		
		}

		/// <summary>
		/// Reserved for internal use. Do NOT use it directly
		/// </summary>
		/// <param name="HostNode">Refers to object to be initialized</param>
		/// <param name="id_reserved_only_for_internal_use_do_not_use">Reserved for internal use. Do NOT use it directly</param>
		[global::Elrevia.Delphi.TIdentifierAttribute("CreateHosted")]
		public TXMLComplexTypeDefs(
			TXMLNode HostNode,
			[In, DefaultParameterValue(default(SearchKind))] SearchKind id_reserved_only_for_internal_use_do_not_use) 
			: base(
				HostNode,
				id_reserved_only_for_internal_use_do_not_use)
		{		
		}

		#endregion constructors

		#region Methods
		/// <summary>
		/// Corresponds to {@link Elrevia.Vcl.Pas#Elrevia.Vcl.XmlSchema.TXMLComplexTypeDefs.GetSchemaItem} property
		/// </summary>
		/// <param name="Index">A parameter to corresponding method</param>
		/// <returns>Method result</returns>
		protected internal IXMLSchemaItem GetSchemaItem(
			int Index)
		{
			// GetItem relies on this method. It returns the base item without any type check; the
			// narrowing cast happens only in GetItem.
			IXMLSchemaItem _result =
				base.GetSchemaItem(
					Index);
			
			return _result;
		}

		IXMLSchemaItem IXMLSchemaItems.GetSchemaItem(
			int Index)
		{
			IXMLSchemaItem _result = 
				this.GetSchemaItem(
					Index);
			
			return _result;
		}

		/// <summary>
		/// Corresponds to {@link Elrevia.Vcl.Pas#Elrevia.Vcl.XmlSchema.TXMLComplexTypeDefs.FindItem} property
		/// </summary>
		/// <param name="Name">A parameter to corresponding method</param>
		/// <returns>Method result</returns>
		protected internal IXMLSchemaItem FindItem(
			[In] string Name)
		{
			// Find relies on this method. It returns the base result unconverted, and Find does
			// the cast.
			IXMLSchemaItem _result =
				base.FindItem(
					Name);
			
			return _result;
		}

		IXMLSchemaItem IXMLSchemaItems.FindItem(
			string Name)
		{
			IXMLSchemaItem _result = 
				this.FindItem(
					Name);
			
			return _result;
		}

		/// <summary>
		/// Corresponds to {@link Elrevia.Vcl.Pas#Elrevia.Vcl.XmlSchema.TXMLComplexTypeDefs.IndexOfItem} property
		/// </summary>
		/// <param name="Name">A parameter to corresponding method</param>
		/// <returns>Method result</returns>
		protected internal int IndexOfItem(
			[In] string Name)
		{
			// The name is forwarded as received. The returned index, including its value when no
			// item matches, comes from the base.
			int _result =
				base.IndexOfItem(
					Name);
			
			return _result;
		}

		int IXMLSchemaItems.IndexOfItem(
			string Name)
		{
			int _result = 
				this.IndexOfItem(
					Name);
			
			return _result;
		}

		/// <summary>
		/// Corresponds to {@link Elrevia.Vcl.Pas#Elrevia.Vcl.XmlSchema.TXMLComplexTypeDefs.GetAttribute} property
		/// </summary>
		/// <param name="AttrName">A parameter to corresponding method</param>
		/// <returns>Method result</returns>
		[return: OleVariant]
		protected internal object GetAttribute(
			[In] string AttrName)
		{
			object _result =
				base.GetAttribute(
					AttrName);
			
			return _result;
		}

		/// <summary>
		/// Explicit IXMLNode implementations like this one are reachable only through an interface
		/// reference. Each delegates to the same-named protected internal member, so callers inside
		/// the assembly and interface callers get identical results.
		/// </summary>
		object IXMLNode.GetAttribute(
			string AttrName)
		{
			object _result = 
				this.GetAttribute(
					AttrName);
			
			return _result;
		}

		/// <summary>
		/// Corresponds to {@link Elrevia.Vcl.Pas#Elrevia.Vcl.XmlSchema.TXMLComplexTypeDefs.GetAttributeNodes} property
		/// </summary>
		/// <returns>Method result</returns>
		protected internal IXMLNodeList GetAttributeNodes()
		{
			IXMLNodeList _result =
				base.GetAttributeNodes();
			
			return _result;
		}

		IXMLNodeList IXMLNode.GetAttributeNodes()
		{
			IXMLNodeList _result = 
				this.GetAttributeNodes();
			
			return _result;
		}

		/// <summary>
		/// Corresponds to {@link Elrevia.Vcl.Pas#Elrevia.Vcl.XmlSchema.TXMLComplexTypeDefs.GetChildNodes} property
		/// </summary>
		/// <returns>Method result</returns>
		protected internal IXMLNodeList GetChildNodes()
		{
			IXMLNodeList _result =
				base.GetChildNodes();
			
			return _result;
		}

		IXMLNodeList IXMLNode.GetChildNodes()
		{
			IXMLNodeList _result = 
				this.GetChildNodes();
			
			return _result;
		}

		/// <summary>
		/// Corresponds to {@link Elrevia.Vcl.Pas#Elrevia.Vcl.XmlSchema.TXMLComplexTypeDefs.GetChildValue} property
		/// </summary>
		/// <param name="IndexOrName">A parameter to corresponding method</param>
		/// <returns>Method result</returns>
		[return: OleVariant]
		protected internal object GetChildValue(
			[In, OleVariant] object IndexOrName)
		{
			object _result =
				base.GetChildValue(
					IndexOrName);
			
			return _result;
		}

		object IXMLNode.GetChildValue(
			object IndexOrName)
		{
			object _result = 
				this.GetChildValue(
					IndexOrName);
			
			return _result;
		}

		/// <summary>
		/// Corresponds to {@link Elrevia.Vcl.Pas#Elrevia.Vcl.XmlSchema.TXMLComplexTypeDefs.GetCollection} property
		/// </summary>
		/// <returns>Method result</returns>
		protected internal IXMLNodeCollection GetCollection()
		{
			IXMLNodeCollection _result =
				base.GetCollection();
			
			return _result;
		}

		IXMLNodeCollection IXMLNode.GetCollection()
		{
			IXMLNodeCollection _result = 
				this.GetCollection();
			
			return _result;
		}

		/// <summary>
		/// Corresponds to {@link Elrevia.Vcl.Pas#Elrevia.Vcl.XmlSchema.TXMLComplexTypeDefs.GetDOMNode} property
		/// </summary>
		/// <returns>Method result</returns>
		protected internal IDOMNode GetDOMNode()
		{
			IDOMNode _result =
				base.GetDOMNode();
			
			return _result;
		}

		IDOMNode IXMLNode.GetDOMNode()
		{
			IDOMNode _result = 
				this.GetDOMNode();
			
			return _result;
		}

		/// <summary>
		/// Corresponds to {@link Elrevia.Vcl.Pas#Elrevia.Vcl.XmlSchema.TXMLComplexTypeDefs.GetHasChildNodes} property
		/// </summary>
		/// <returns>Method result</returns>
		protected internal bool GetHasChildNodes()
		{
			bool _result =
				base.GetHasChildNodes();
			
			return _result;
		}

		bool IXMLNode.GetHasChildNodes()
		{
			bool _result = 
				this.GetHasChildNodes();
			
			return _result;
		}

		/// <summary>
		/// Corresponds to {@link Elrevia.Vcl.Pas#Elrevia.Vcl.XmlSchema.TXMLComplexTypeDefs.GetIsTextElement} property
		/// </summary>
		/// <returns>Method result</returns>
		protected internal bool GetIsTextElement()
		{
			bool _result =
				base.GetIsTextElement();
			
			return _result;
		}

		bool IXMLNode.GetIsTextElement()
		{
			bool _result = 
				this.GetIsTextElement();
			
			return _result;
		}

		/// <summary>
		/// Corresponds to {@link Elrevia.Vcl.Pas#Elrevia.Vcl.XmlSchema.TXMLComplexTypeDefs.GetLocalName} property
		/// </summary>
		/// <returns>Method result</returns>
		protected internal string GetLocalName()
		{
			string _result =
				base.GetLocalName();
			
			return _result;
		}

		string IXMLNode.GetLocalName()
		{
			string _result = 
				this.GetLocalName();
			
			return _result;
		}

		/// <summary>
		/// Corresponds to {@link Elrevia.Vcl.Pas#Elrevia.Vcl.XmlSchema.TXMLComplexTypeDefs.GetNamespaceURI} property
		/// </summary>
		/// <returns>Method result</returns>
		protected internal string GetNamespaceURI()
		{
			string _result =
				base.GetNamespaceURI();
			
			return _result;
		}

		string IXMLNode.GetNamespaceURI()
		{
			string _result = 
				this.GetNamespaceURI();
			
			return _result;
		}

		/// <summary>
		/// Corresponds to {@link Elrevia.Vcl.Pas#Elrevia.Vcl.XmlSchema.TXMLComplexTypeDefs.GetNodeName} property
		/// </summary>
		/// <returns>Method result</returns>
		protected internal string GetNodeName()
		{
			string _result =
				base.GetNodeName();
			
			return _result;
		}

		string IXMLNode.GetNodeName()
		{
			string _result = 
				this.GetNodeName();
			
			return _result;
		}

		/// <summary>
		/// Corresponds to {@link Elrevia.Vcl.Pas#Elrevia.Vcl.XmlSchema.TXMLComplexTypeDefs.GetNodeType} property
		/// </summary>
		/// <returns>Method result</returns>
		protected internal TNodeType GetNodeType()
		{
			TNodeType _result =
				base.GetNodeType();
			
			return _result;
		}

		TNodeType IXMLNode.GetNodeType()
		{
			TNodeType _result = 
				this.GetNodeType();
			
			return _result;
		}

		/// <summary>
		/// Corresponds to {@link Elrevia.Vcl.Pas#Elrevia.Vcl.XmlSchema.TXMLComplexTypeDefs.GetNodeValue} property
		/// </summary>
		/// <returns>Method result</returns>
		[return: OleVariant]
		protected internal object GetNodeValue()
		{
			object _result =
				base.GetNodeValue();
			
			return _result;
		}

		object IXMLNode.GetNodeValue()
		{
			object _result = 
				this.GetNodeValue();
			
			return _result;
		}

		/// <summary>
		/// Corresponds to {@link Elrevia.Vcl.Pas#Elrevia.Vcl.XmlSchema.TXMLComplexTypeDefs.GetOwnerDocument} property
		/// </summary>
		/// <returns>Method result</returns>
		protected internal IXMLDocument GetOwnerDocument()
		{
			IXMLDocument _result =
				base.GetOwnerDocument();
			
			return _result;
		}

		IXMLDocument IXMLNode.GetOwnerDocument()
		{
			IXMLDocument _result = 
				this.GetOwnerDocument();
			
			return _result;
		}

		/// <summary>
		/// Corresponds to {@link Elrevia.Vcl.Pas#Elrevia.Vcl.XmlSchema.TXMLComplexTypeDefs.GetParentNode} property
		/// </summary>
		/// <returns>Method result</returns>
		protected internal IXMLNode GetParentNode()
		{
			IXMLNode _result =
				base.GetParentNode();
			
			return _result;
		}

		IXMLNode IXMLNode.GetParentNode()
		{
			IXMLNode _result = 
				this.GetParentNode();
			
			return _result;
		}

		/// <summary>
		/// Corresponds to {@link Elrevia.Vcl.Pas#Elrevia.Vcl.XmlSchema.TXMLComplexTypeDefs.GetPrefix} property
		/// </summary>
		/// <returns>Method result</returns>
		protected internal string GetPrefix()
		{
			string _result =
				base.GetPrefix();
			
			return _result;
		}

		string IXMLNode.GetPrefix()
		{
			string _result = 
				this.GetPrefix();
			
			return _result;
		}

		/// <summary>
		/// Corresponds to {@link Elrevia.Vcl.Pas#Elrevia.Vcl.XmlSchema.TXMLComplexTypeDefs.GetReadOnly} property
		/// </summary>
		/// <returns>Method result</returns>
		protected internal bool GetReadOnly()
		{
			bool _result =
				base.GetReadOnly();
			
			return _result;
		}

		bool IXMLNode.GetReadOnly()
		{
			bool _result = 
				this.GetReadOnly();
			
			return _result;
		}

		/// <summary>
		/// Corresponds to {@link Elrevia.Vcl.Pas#Elrevia.Vcl.XmlSchema.TXMLComplexTypeDefs.GetText} property
		/// </summary>
		/// <returns>Method result</returns>
		protected internal string GetText()
		{
			string _result =
				base.GetText();
			
			return _result;
		}

		string IXMLNode.GetText()
		{
			string _result = 
				this.GetText();
			
			return _result;
		}

		/// <summary>
		/// Corresponds to {@link Elrevia.Vcl.Pas#Elrevia.Vcl.XmlSchema.TXMLComplexTypeDefs.GetXML} property
		/// </summary>
		/// <returns>Method result</returns>
		protected internal string GetXML()
		{
			string _result =
				base.GetXML();
			
			return _result;
		}

		string IXMLNode.GetXML()
		{
			string _result = 
				this.GetXML();
			
			return _result;
		}

		/// <summary>
		/// Corresponds to {@link Elrevia.Vcl.Pas#Elrevia.Vcl.XmlSchema.TXMLComplexTypeDefs.SetAttribute} property
		/// </summary>
		/// <param name="AttrName">A parameter to corresponding method</param>
		/// <param name="Value">A parameter to corresponding method</param>
		protected internal void SetAttribute(
			[In] string AttrName,
			[In, OleVariant] object Value)
		{
			base.SetAttribute(
				AttrName,
				Value);
		}

		void IXMLNode.SetAttribute(
			string AttrName,
			object Value)
		{
			this.SetAttribute(
				AttrName,
				Value);
		}

		/// <summary>
		/// Corresponds to {@link Elrevia.Vcl.Pas#Elrevia.Vcl.XmlSchema.TXMLComplexTypeDefs.SetChildValue} property
		/// </summary>
		/// <param name="IndexOrName">A parameter to corresponding method</param>
		/// <param name="Value">A parameter to corresponding method</param>
		protected internal void SetChildValue(
			[In, OleVariant] object IndexOrName,
			[In, OleVariant] object Value)
		{
			base.SetChildValue(
				IndexOrName,
				Value);
		}

		void IXMLNode.SetChildValue(
			object IndexOrName,
			object Value)
		{
			this.SetChildValue(
				IndexOrName,
				Value);
		}

		/// <summary>
		/// Corresponds to {@link Elrevia.Vcl.Pas#Elrevia.Vcl.XmlSchema.TXMLComplexTypeDefs.SetNodeValue} property
		/// </summary>
		/// <param name="Value">A parameter to corresponding method</param>
		protected internal void SetNodeValue(
			[In, OleVariant] object Value)
		{
			base.SetNodeValue(
				Value);
		}

		void IXMLNode.SetNodeValue(
			object Value)
		{
			this.SetNodeValue(
				Value);
		}

		/// <summary>
		/// Corresponds to {@link Elrevia.Vcl.Pas#Elrevia.Vcl.XmlSchema.TXMLComplexTypeDefs.SetReadOnly} property
		/// </summary>
		/// <param name="Value">A parameter to corresponding method</param>
		protected internal void SetReadOnly(
			[In] bool Value)
		{
			base.SetReadOnly(
				Value);
		}

		void IXMLNode.SetReadOnly(
			bool Value)
		{
			this.SetReadOnly(
				Value);
		}

		/// <summary>
		/// Corresponds to {@link Elrevia.Vcl.Pas#Elrevia.Vcl.XmlSchema.TXMLComplexTypeDefs.SetText} property
		/// </summary>
		/// <param name="Value">A parameter to corresponding method</param>
		protected internal void SetText(
			[In] string Value)
		{
			base.SetText(
				Value);
		}

		void IXMLNode.SetText(
			string Value)
		{
			this.SetText(
				Value);
		}

		/// <summary>
		/// Corresponds to {@link Elrevia.Vcl.Pas#Elrevia.Vcl.XmlSchema.TXMLComplexTypeDefs.AddChild} property
		/// </summary>
		/// <param name="TagName">A parameter to corresponding method</param>
		/// <param name="Index">A parameter to corresponding method</param>
		/// <returns>Method result</returns>
		protected internal IXMLNode AddChild(
			[In] string TagName,
			[DefaultParameterValue(-1)] int Index)
		{
			// This adds a raw child node through the base, and Index is forwarded unchanged,
			// including the declared default of -1. Unlike Add, this path sets no Name or
			// ContentModel on the new node.
			IXMLNode _result =
				base.AddChild(
					TagName,
					Index);
			
			return _result;
		}

		IXMLNode IXMLNode.AddChild(
			string TagName,
			int Index)
		{
			IXMLNode _result = 
				this.AddChild(
					TagName,
					Index);
			
			return _result;
		}

		/// <summary>
		/// Corresponds to {@link Elrevia.Vcl.Pas#Elrevia.Vcl.XmlSchema.TXMLComplexTypeDefs.AddChild} property
		/// </summary>
		/// <param name="TagName">A parameter to corresponding method</param>
		/// <param name="NamespaceURI">A parameter to corresponding method</param>
		/// <param name="GenPrefix">A parameter to corresponding method</param>
		/// <param name="Index">A parameter to corresponding method</param>
		/// <returns>Method result</returns>
		protected internal IXMLNode AddChild(
			[In] string TagName,
			[In] string NamespaceURI,
			[DefaultParameterValue(false)] bool GenPrefix,
			[DefaultParameterValue(-1)] int Index)
		{
			IXMLNode _result =
				base.AddChild(
					TagName,
					NamespaceURI,
					GenPrefix,
					Index);
			
			return _result;
		}

		IXMLNode IXMLNode.AddChild(
			string TagName,
			string NamespaceURI,
			bool GenPrefix,
			int Index)
		{
			IXMLNode _result = 
				this.AddChild(
					TagName,
					NamespaceURI,
					GenPrefix,
					Index);
			
			return _result;
		}

		/// <summary>
		/// Corresponds to {@link Elrevia.Vcl.Pas#Elrevia.Vcl.XmlSchema.TXMLComplexTypeDefs.CloneNode} property
		/// </summary>
		/// <param name="Deep">A parameter to corresponding method</param>
		/// <returns>Method result</returns>
		protected internal IXMLNode CloneNode(
			bool Deep)
		{
			IXMLNode _result =
				base.CloneNode(
					Deep);
			
			return _result;
		}

		IXMLNode IXMLNode.CloneNode(
			bool Deep)
		{
			IXMLNode _result = 
				this.CloneNode(
					Deep);
			
			return _result;
		}

		/// <summary>
		/// Corresponds to {@link Elrevia.Vcl.Pas#Elrevia.Vcl.XmlSchema.TXMLComplexTypeDefs.DeclareNamespace} property
		/// </summary>
		/// <param name="Prefix">A parameter to corresponding method</param>
		/// <param name="URI">A parameter to corresponding method</param>
		protected internal void DeclareNamespace(
			[In] string Prefix,
			[In] string URI)
		{
			base.DeclareNamespace(
				Prefix,
				URI);
		}

		void IXMLNode.DeclareNamespace(
			string Prefix,
			string URI)
		{
			this.DeclareNamespace(
				Prefix,
				URI);
		}

		/// <summary>
		/// Corresponds to {@link Elrevia.Vcl.Pas#Elrevia.Vcl.XmlSchema.TXMLComplexTypeDefs.FindNamespaceURI} property
		/// </summary>
		/// <param name="TagOrPrefix">A parameter to corresponding method</param>
		/// <returns>Method result</returns>
		protected internal string FindNamespaceURI(
			[In] string TagOrPrefix)
		{
			string _result =
				base.FindNamespaceURI(
					TagOrPrefix);
			
			return _result;
		}

		string IXMLNode.FindNamespaceURI(
			string TagOrPrefix)
		{
			string _result = 
				this.FindNamespaceURI(
					TagOrPrefix);
			
			return _result;
		}

		/// <summary>
		/// Corresponds to {@link Elrevia.Vcl.Pas#Elrevia.Vcl.XmlSchema.TXMLComplexTypeDefs.FindNamespaceDecl} property
		/// </summary>
		/// <param name="NamespaceURI">A parameter to corresponding method</param>
		/// <returns>Method result</returns>
		protected internal IXMLNode FindNamespaceDecl(
			[In] string NamespaceURI)
		{
			IXMLNode _result =
				base.FindNamespaceDecl(
					NamespaceURI);
			
			return _result;
		}

		IXMLNode IXMLNode.FindNamespaceDecl(
			string NamespaceURI)
		{
			IXMLNode _result = 
				this.FindNamespaceDecl(
					NamespaceURI);
			
			return _result;
		}

		/// <summary>
		/// Corresponds to {@link Elrevia.Vcl.Pas#Elrevia.Vcl.XmlSchema.TXMLComplexTypeDefs.GetAttributeNS} property
		/// </summary>
		/// <param name="AttrName">A parameter to corresponding method</param>
		/// <param name="NamespaceURI">A parameter to corresponding method</param>
		/// <returns>Method result</returns>
		[return: OleVariant]
		protected internal object GetAttributeNS(
			[In] string AttrName,
			[In] string NamespaceURI)
		{
			object _result =
				base.GetAttributeNS(
					AttrName,
					NamespaceURI);
			
			return _result;
		}

		object IXMLNode.GetAttributeNS(
			string AttrName,
			string NamespaceURI)
		{
			object _result = 
				this.GetAttributeNS(
					AttrName,
					NamespaceURI);
			
			return _result;
		}

		/// <summary>
		/// Corresponds to {@link Elrevia.Vcl.Pas#Elrevia.Vcl.XmlSchema.TXMLComplexTypeDefs.HasAttribute} property
		/// </summary>
		/// <param name="Name">A parameter to corresponding method</param>
		/// <returns>Method result</returns>
		protected internal bool HasAttribute(
			[In] string Name)
		{
			bool _result =
				base.HasAttribute(
					Name);
			
			return _result;
		}

		bool IXMLNode.HasAttribute(
			string Name)
		{
			bool _result = 
				this.HasAttribute(
					Name);
			
			return _result;
		}

		/// <summary>
		/// Corresponds to {@link Elrevia.Vcl.Pas#Elrevia.Vcl.XmlSchema.TXMLComplexTypeDefs.HasAttribute} property
		/// </summary>
		/// <param name="Name">A parameter to corresponding method</param>
		/// <param name="NamespaceURI">A parameter to corresponding method</param>
		/// <returns>Method result</returns>
		protected internal bool HasAttribute(
			[In] string Name,
			[In] string NamespaceURI)
		{
			bool _result =
				base.HasAttribute(
					Name,
					NamespaceURI);
			
			return _result;
		}

		bool IXMLNode.HasAttribute(
			string Name,
			string NamespaceURI)
		{
			bool _result = 
				this.HasAttribute(
					Name,
					NamespaceURI);
			
			return _result;
		}

		/// <summary>
		/// Corresponds to {@link Elrevia.Vcl.Pas#Elrevia.Vcl.XmlSchema.TXMLComplexTypeDefs.NextSibling} property
		/// </summary>
		/// <returns>Method result</returns>
		protected internal IXMLNode NextSibling()
		{
			IXMLNode _result =
				base.NextSibling();
			
			return _result;
		}

		IXMLNode IXMLNode.NextSibling()
		{
			IXMLNode _result = 
				this.NextSibling();
			
			return _result;
		}

		/// <summary>
		/// Corresponds to {@link Elrevia.Vcl.Pas#Elrevia.Vcl.XmlSchema.TXMLComplexTypeDefs.Normalize} property
		/// </summary>
		protected internal void Normalize()
		{
			base.Normalize();
		}

		void IXMLNode.Normalize()
		{
			this.Normalize();
		}

		/// <summary>
		/// Corresponds to {@link Elrevia.Vcl.Pas#Elrevia.Vcl.XmlSchema.TXMLComplexTypeDefs.PreviousSibling} property
		/// </summary>
		/// <returns>Method result</returns>
		protected internal IXMLNode PreviousSibling()
		{
			IXMLNode _result =
				base.PreviousSibling();
			
			return _result;
		}

		IXMLNode IXMLNode.PreviousSibling()
		{
			IXMLNode _result = 
				this.PreviousSibling();
			
			return _result;
		}

		/// <summary>
		/// Corresponds to {@link Elrevia.Vcl.Pas#Elrevia.Vcl.XmlSchema.TXMLComplexTypeDefs.Resync} property
		/// </summary>
		protected internal void Resync()
		{
			base.Resync();
		}

		void IXMLNode.Resync()
		{
			this.Resync();
		}

		/// <summary>
		/// Corresponds to {@link Elrevia.Vcl.Pas#Elrevia.Vcl.XmlSchema.TXMLComplexTypeDefs.SetAttributeNS} property
		/// </summary>
		/// <param name="AttrName">A parameter to corresponding method</param>
		/// <param name="NamespaceURI">A parameter to corresponding method</param>
		/// <param name="Value">A parameter to corresponding method</param>
		protected internal void SetAttributeNS(
			[In] string AttrName,
			[In] string NamespaceURI,
			[In, OleVariant] object Value)
		{
			base.SetAttributeNS(
				AttrName,
				NamespaceURI,
				Value);
		}

		void IXMLNode.SetAttributeNS(
			string AttrName,
			string NamespaceURI,
			object Value)
		{
			this.SetAttributeNS(
				AttrName,
				NamespaceURI,
				Value);
		}

		/// <summary>
		/// Corresponds to {@link Elrevia.Vcl.Pas#Elrevia.Vcl.XmlSchema.TXMLComplexTypeDefs.TransformNode} property
		/// </summary>
		/// <param name="stylesheet">A parameter to corresponding method</param>
		/// <param name="output">A parameter to corresponding method</param>
		protected internal void TransformNode(
			[In] IXMLNode stylesheet,
			ref string output)
		{
			// This overload has no explicit IXMLNode implementation here; only the IXMLDocument
			// overload below is wired to the interface. The string is passed by ref, so whatever
			// the base writes into it reaches the caller.
			base.TransformNode(
				stylesheet,
				ref output);
		}

		/// <summary>
		/// Corresponds to {@link Elrevia.Vcl.Pas#Elrevia.Vcl.XmlSchema.TXMLComplexTypeDefs.TransformNode} property
		/// </summary>
		/// <param name="stylesheet">A parameter to corresponding method</param>
		/// <param name="output">A parameter to corresponding method</param>
		protected internal void TransformNode(
			[In] IXMLNode stylesheet,
			[In] IXMLDocument output)
		{
			base.TransformNode(
				stylesheet,
				output);
		}

		/// <summary>
		/// Interface callers reach only the overload that writes into an IXMLDocument.
		/// </summary>
		void IXMLNode.TransformNode(
			IXMLNode stylesheet,
			IXMLDocument output)
		{
			this.TransformNode(
				stylesheet,
				output);
		}

		/// <summary>
		/// Corresponds to {@link Elrevia.Vcl.Pas#Elrevia.Vcl.XmlSchema.TXMLComplexTypeDefs.GetCount} property
		/// </summary>
		/// <returns>Method result</returns>
		protected internal int GetCount()
		{
			// This forwards to the base, so the count reflects items added by Add and Insert as
			// well as any added through AddChild.
			int _result =
				base.GetCount();
			
			return _result;
		}

		int IXMLNodeCollection.GetCount()
		{
			int _result = 
				this.GetCount();
			
			return _result;
		}

		/// <summary>
		/// Corresponds to {@link Elrevia.Vcl.Pas#Elrevia.Vcl.XmlSchema.TXMLComplexTypeDefs.GetNode} property
		/// </summary>
		/// <param name="Index">A parameter to corresponding method</param>
		/// <returns>Method result</returns>
		protected internal IXMLNode GetNode(
			int Index)
		{
			// This returns a plain IXMLNode with no cast, unlike GetItem. It therefore does not
			// throw InvalidCastException when the item at Index is of another type.
			IXMLNode _result =
				base.GetNode(
					Index);
			
			return _result;
		}

		IXMLNode IXMLNodeCollection.GetNode(
			int Index)
		{
			IXMLNode _result = 
				this.GetNode(
					Index);
			
			return _result;
		}

		/// <summary>
		/// Corresponds to {@link Elrevia.Vcl.Pas#Elrevia.Vcl.XmlSchema.TXMLComplexTypeDefs.Clear} property
		/// </summary>
		protected internal void Clear()
		{
			// This forwards to the base with no per-item work in this class.
			base.Clear();
		}

		void IXMLNodeCollection.Clear()
		{
			this.Clear();
		}

		/// <summary>
		/// Corresponds to {@link Elrevia.Vcl.Pas#Elrevia.Vcl.XmlSchema.TXMLComplexTypeDefs.Delete} property
		/// </summary>
		/// <param name="Index">A parameter to corresponding method</param>
		protected internal void Delete(
			int Index)
		{
			// Index is forwarded unchanged, and range checks belong to the base.
			base.Delete(
				Index);
		}

		void IXMLNodeCollection.Delete(
			int Index)
		{
			this.Delete(
				Index);
		}

		/// <summary>
		/// Corresponds to {@link Elrevia.Vcl.Pas#Elrevia.Vcl.XmlSchema.TXMLComplexTypeDefs.Remove} property
		/// </summary>
		/// <param name="AItem">A parameter to corresponding method</param>
		/// <returns>Method result</returns>
		protected internal int Remove(
			[In] IXMLNode AItem)
		{
			// The int result is returned exactly as the base computed it.
			int _result =
				base.Remove(
					AItem);
			
			return _result;
		}

		int IXMLNodeCollection.Remove(
			IXMLNode AItem)
		{
			int _result = 
				this.Remove(
					AItem);
			
			return _result;
		}
		#endregion Methods
		// // Interface properties over the accessor methods above.
		IXMLComplexTypeDef IXMLComplexTypeDefs.this[int Index] => GetItem(Index);
	}
}
