/////////////////////////////////////////////////
//  Wrapper for Elrevia.Vcl.XmlSchema.TXMLNotationDef
/////////////////////////////////////////////////

namespace Elrevia.Vcl
{
	using System;
	using System.Windows.Forms;
	using System.Runtime.InteropServices;
	using Elrevia.Delphi.Units;
	using Elrevia.Vcl.Units;


	/// <summary>
	/// TXMLNotationDef
	/// </summary>
	[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.XmlSchema")]
	public class TXMLNotationDef : TXMLSchemaItem, IXMLNotation, IXMLAnnotatedItem, IXMLNode, IXMLSchemaNode, IXMLSchemaItem
	{
		#region Methods
		/// <summary>
		/// Corresponds to {@link Elrevia.Vcl.Pas#Elrevia.Vcl.XmlSchema.TXMLNotationDef.SetPublicID} property
		/// </summary>
		/// <param name="Value">A parameter to corresponding method</param>
		protected internal virtual void SetPublicID(
			[In, Variant] object Value)
		{
			// The public identifier is stored as the node's "public" attribute. GetPublicID reads
			// the same literal, so both must change together, or a value written here is never
			// read back. The value passes through OleVariantHelper.op_Implicit first. The call
			// binds to this class's SetAttribute, which forwards to the base unchanged.
			this.SetAttribute(
				"public",
				OleVariantHelper.op_Implicit(Value));
		}

		/// <summary>
		/// Callers holding an IXMLNotation land here. Routing through the virtual SetPublicID means
		/// a subclass override also takes effect for interface callers, not only for direct ones.
		/// </summary>
		void IXMLNotation.SetPublicID(
			object Value)
		{
			this.SetPublicID(Value);
		}

		/// <summary>
		/// Corresponds to {@link Elrevia.Vcl.Pas#Elrevia.Vcl.XmlSchema.TXMLNotationDef.SetSystemID} property
		/// </summary>
		/// <param name="Value">A parameter to corresponding method</param>
		protected internal virtual void SetSystemID(
			[In, Variant] object Value)
		{
			// The system identifier is stored in the "system" attribute, and GetSystemID reads the
			// same literal, so the two must stay in step. Conversion and routing work as in
			// SetPublicID.
			this.SetAttribute(
				"system",
				OleVariantHelper.op_Implicit(Value));
		}

		/// <summary>
		/// The routing matches IXMLNotation.SetPublicID: virtual dispatch lets a subclass override
		/// of SetSystemID reach interface callers.
		/// </summary>
		void IXMLNotation.SetSystemID(
			object Value)
		{
			this.SetSystemID(Value);
		}

		/// <summary>
		/// Corresponds to {@link Elrevia.Vcl.Pas#Elrevia.Vcl.XmlSchema.TXMLNotationDef.GetPublicID} property
		/// </summary>
		/// <returns>Method result</returns>
		[return: Variant]
		protected internal virtual object GetPublicID()
		{
			// This reads the "public" attribute written by SetPublicID and converts it back
			// through OleVariantHelper.op_Implicit. What comes back when the attribute is absent
			// is decided by the base GetAttribute and the helper, not here.
			object _result =
				OleVariantHelper.op_Implicit(
					this.GetAttribute(
						"public"));
			
			return _result;
		}

		/// <summary>
		/// This goes through the virtual GetPublicID, so interface callers and the PublicID
		/// property see the same value, even when a subclass overrides the getter.
		/// </summary>
		object IXMLNotation.GetPublicID()
		{
			object _result = 
				this.GetPublicID();
			
			return _result;
		}

		/// <summary>
		/// Corresponds to {@link Elrevia.Vcl.Pas#Elrevia.Vcl.XmlSchema.TXMLNotationDef.GetSystemID} property
		/// </summary>
		/// <returns>Method result</returns>
		[return: Variant]
		protected internal virtual object GetSystemID()
		{
			// This mirrors GetPublicID for the "system" attribute. Keep the literal identical to
			// the one in SetSystemID.
			object _result =
				OleVariantHelper.op_Implicit(
					this.GetAttribute(
						"system"));
			
			return _result;
		}

		/// <summary>
		/// This matches IXMLNotation.GetPublicID, but for the system identifier.
		/// </summary>
		object IXMLNotation.GetSystemID()
		{
			object _result = 
				this.GetSystemID();
			
			return _result;
		}
		#endregion Methods

		#region Properties	
		/// <summary>
		/// Corresponds to {@link Elrevia.Vcl.Pas#Elrevia.Vcl.XmlSchema.TXMLNotationDef.PublicID} property
		/// </summary>
		protected internal object PublicID
		{
			[return: Variant]
			get
			{
				// The property holds no state of its own. Every read goes through the virtual
				// getter and so through the "public" attribute.
				object _result = 
					this.GetPublicID();
				return _result;
			}
			[param: In, Variant]
			set
			{
				// Writes go through the virtual setter, which keeps the property, the method and
				// the interface consistent.
				this.SetPublicID(value);
			}
		}

		/// <summary>
		/// Corresponds to {@link Elrevia.Vcl.Pas#Elrevia.Vcl.XmlSchema.TXMLNotationDef.SystemID} property
		/// </summary>
		protected internal object SystemID
		{
			[return: Variant]
			get
			{
				// Like PublicID, this property is only a view on the "system" attribute.
				object _result = 
					this.GetSystemID();
				return _result;
			}
			[param: In, Variant]
			set
			{
				// Writes are routed through the virtual setter for the same reason as PublicID.
				this.SetSystemID(value);
			}
		}
		#endregion Properties
		#region initialization/finalization
		/// <summary>
		/// C#-specific static constructor. It is called before first instance of
		/// class is created or before static fields are accessed.
		/// It is used to initialize namespace which class is contained in
		/// </summary>
		static TXMLNotationDef()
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
		public TXMLNotationDef(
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
		public TXMLNotationDef(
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
		/// Corresponds to {@link Elrevia.Vcl.Pas#Elrevia.Vcl.XmlSchema.TXMLNotationDef.GetName} property
		/// </summary>
		/// <returns>Method result</returns>
		protected internal override string GetName()
		{
			// This override only forwards to the base, so the name matches what TXMLSchemaItem
			// returns.
			string _result =
				base.GetName();
			
			return _result;
		}

		/// <summary>
		/// Corresponds to {@link Elrevia.Vcl.Pas#Elrevia.Vcl.XmlSchema.TXMLNotationDef.SetName} property
		/// </summary>
		/// <param name="Value">A parameter to corresponding method</param>
		protected internal override void SetName(
			[In] string Value)
		{
			// The name is forwarded unchanged. Any validation or handling of an empty name belongs
			// to the base.
			base.SetName(
				Value);
		}

		/// <summary>
		/// Corresponds to {@link Elrevia.Vcl.Pas#Elrevia.Vcl.XmlSchema.TXMLNotationDef.IsGlobal} property
		/// </summary>
		/// <returns>Method result</returns>
		protected internal bool IsGlobal()
		{
			// This method is not virtual, so a subclass cannot override it.
			// IXMLSchemaItem.IsGlobal calls it, so the interface answer comes from base.IsGlobal.
			bool _result =
				base.IsGlobal();
			
			return _result;
		}

		/// <summary>
		/// This explicit implementation is reachable only through an IXMLSchemaItem reference. It
		/// delegates to the protected internal member, so both paths agree.
		/// </summary>
		bool IXMLSchemaItem.IsGlobal()
		{
			bool _result = 
				this.IsGlobal();
			
			return _result;
		}

		/// <summary>
		/// Corresponds to {@link Elrevia.Vcl.Pas#Elrevia.Vcl.XmlSchema.TXMLNotationDef.ItemLocalName} property
		/// </summary>
		/// <returns>Method result</returns>
		protected internal string ItemLocalName()
		{
			string _result =
				base.ItemLocalName();
			
			return _result;
		}

		string IXMLSchemaItem.ItemLocalName()
		{
			string _result = 
				this.ItemLocalName();
			
			return _result;
		}

		/// <summary>
		/// Corresponds to {@link Elrevia.Vcl.Pas#Elrevia.Vcl.XmlSchema.TXMLNotationDef.GetSchemaDef} property
		/// </summary>
		/// <returns>Method result</returns>
		protected internal IXMLSchemaDef GetSchemaDef()
		{
			IXMLSchemaDef _result =
				base.GetSchemaDef();
			
			return _result;
		}

		IXMLSchemaDef IXMLSchemaNode.GetSchemaDef()
		{
			IXMLSchemaDef _result = 
				this.GetSchemaDef();
			
			return _result;
		}

		/// <summary>
		/// Corresponds to {@link Elrevia.Vcl.Pas#Elrevia.Vcl.XmlSchema.TXMLNotationDef.GetAttribute} property
		/// </summary>
		/// <param name="AttrName">A parameter to corresponding method</param>
		/// <returns>Method result</returns>
		[return: OleVariant]
		protected internal object GetAttribute(
			[In] string AttrName)
		{
			// GetPublicID and GetSystemID read through this method. The result object is returned
			// as the base produced it, with no conversion at this level.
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
		/// Corresponds to {@link Elrevia.Vcl.Pas#Elrevia.Vcl.XmlSchema.TXMLNotationDef.GetAttributeNodes} property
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
		/// Corresponds to {@link Elrevia.Vcl.Pas#Elrevia.Vcl.XmlSchema.TXMLNotationDef.GetChildNodes} property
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
		/// Corresponds to {@link Elrevia.Vcl.Pas#Elrevia.Vcl.XmlSchema.TXMLNotationDef.GetChildValue} property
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
		/// Corresponds to {@link Elrevia.Vcl.Pas#Elrevia.Vcl.XmlSchema.TXMLNotationDef.GetCollection} property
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
		/// Corresponds to {@link Elrevia.Vcl.Pas#Elrevia.Vcl.XmlSchema.TXMLNotationDef.GetDOMNode} property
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
		/// Corresponds to {@link Elrevia.Vcl.Pas#Elrevia.Vcl.XmlSchema.TXMLNotationDef.GetHasChildNodes} property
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
		/// Corresponds to {@link Elrevia.Vcl.Pas#Elrevia.Vcl.XmlSchema.TXMLNotationDef.GetIsTextElement} property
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
		/// Corresponds to {@link Elrevia.Vcl.Pas#Elrevia.Vcl.XmlSchema.TXMLNotationDef.GetLocalName} property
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
		/// Corresponds to {@link Elrevia.Vcl.Pas#Elrevia.Vcl.XmlSchema.TXMLNotationDef.GetNamespaceURI} property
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
		/// Corresponds to {@link Elrevia.Vcl.Pas#Elrevia.Vcl.XmlSchema.TXMLNotationDef.GetNodeName} property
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
		/// Corresponds to {@link Elrevia.Vcl.Pas#Elrevia.Vcl.XmlSchema.TXMLNotationDef.GetNodeType} property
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
		/// Corresponds to {@link Elrevia.Vcl.Pas#Elrevia.Vcl.XmlSchema.TXMLNotationDef.GetNodeValue} property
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
		/// Corresponds to {@link Elrevia.Vcl.Pas#Elrevia.Vcl.XmlSchema.TXMLNotationDef.GetOwnerDocument} property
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
		/// Corresponds to {@link Elrevia.Vcl.Pas#Elrevia.Vcl.XmlSchema.TXMLNotationDef.GetParentNode} property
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
		/// Corresponds to {@link Elrevia.Vcl.Pas#Elrevia.Vcl.XmlSchema.TXMLNotationDef.GetPrefix} property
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
		/// Corresponds to {@link Elrevia.Vcl.Pas#Elrevia.Vcl.XmlSchema.TXMLNotationDef.GetReadOnly} property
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
		/// Corresponds to {@link Elrevia.Vcl.Pas#Elrevia.Vcl.XmlSchema.TXMLNotationDef.GetText} property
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
		/// Corresponds to {@link Elrevia.Vcl.Pas#Elrevia.Vcl.XmlSchema.TXMLNotationDef.GetXML} property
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
		/// Corresponds to {@link Elrevia.Vcl.Pas#Elrevia.Vcl.XmlSchema.TXMLNotationDef.SetAttribute} property
		/// </summary>
		/// <param name="AttrName">A parameter to corresponding method</param>
		/// <param name="Value">A parameter to corresponding method</param>
		protected internal void SetAttribute(
			[In] string AttrName,
			[In, OleVariant] object Value)
		{
			// SetPublicID and SetSystemID write through this method. The value is handed to the
			// base as received.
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
		/// Corresponds to {@link Elrevia.Vcl.Pas#Elrevia.Vcl.XmlSchema.TXMLNotationDef.SetChildValue} property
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
		/// Corresponds to {@link Elrevia.Vcl.Pas#Elrevia.Vcl.XmlSchema.TXMLNotationDef.SetNodeValue} property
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
		/// Corresponds to {@link Elrevia.Vcl.Pas#Elrevia.Vcl.XmlSchema.TXMLNotationDef.SetReadOnly} property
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
		/// Corresponds to {@link Elrevia.Vcl.Pas#Elrevia.Vcl.XmlSchema.TXMLNotationDef.SetText} property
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
		/// Corresponds to {@link Elrevia.Vcl.Pas#Elrevia.Vcl.XmlSchema.TXMLNotationDef.AddChild} property
		/// </summary>
		/// <param name="TagName">A parameter to corresponding method</param>
		/// <param name="Index">A parameter to corresponding method</param>
		/// <returns>Method result</returns>
		protected internal IXMLNode AddChild(
			[In] string TagName,
			[DefaultParameterValue(-1)] int Index)
		{
			// Index is forwarded unchanged, including the declared default of -1. How -1 or an
			// out-of-range index is treated is decided by the base, not here.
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
		/// Corresponds to {@link Elrevia.Vcl.Pas#Elrevia.Vcl.XmlSchema.TXMLNotationDef.AddChild} property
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
			// This forwards like the two-argument AddChild. GenPrefix defaults to false and Index
			// to -1, and both reach the base untouched.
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
		/// Corresponds to {@link Elrevia.Vcl.Pas#Elrevia.Vcl.XmlSchema.TXMLNotationDef.CloneNode} property
		/// </summary>
		/// <param name="Deep">A parameter to corresponding method</param>
		/// <returns>Method result</returns>
		protected internal IXMLNode CloneNode(
			bool Deep)
		{
			// Deep is forwarded as received. The returned node is whatever the base creates, and
			// this class keeps no reference to it.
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
		/// Corresponds to {@link Elrevia.Vcl.Pas#Elrevia.Vcl.XmlSchema.TXMLNotationDef.DeclareNamespace} property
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
		/// Corresponds to {@link Elrevia.Vcl.Pas#Elrevia.Vcl.XmlSchema.TXMLNotationDef.FindNamespaceURI} property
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
		/// Corresponds to {@link Elrevia.Vcl.Pas#Elrevia.Vcl.XmlSchema.TXMLNotationDef.FindNamespaceDecl} property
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
		/// Corresponds to {@link Elrevia.Vcl.Pas#Elrevia.Vcl.XmlSchema.TXMLNotationDef.GetAttributeNS} property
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
		/// Corresponds to {@link Elrevia.Vcl.Pas#Elrevia.Vcl.XmlSchema.TXMLNotationDef.HasAttribute} property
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
		/// Corresponds to {@link Elrevia.Vcl.Pas#Elrevia.Vcl.XmlSchema.TXMLNotationDef.HasAttribute} property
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
		/// Corresponds to {@link Elrevia.Vcl.Pas#Elrevia.Vcl.XmlSchema.TXMLNotationDef.NextSibling} property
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
		/// Corresponds to {@link Elrevia.Vcl.Pas#Elrevia.Vcl.XmlSchema.TXMLNotationDef.Normalize} property
		/// </summary>
		protected internal void Normalize()
		{
			// This forwards with no work of its own. Any change to the child nodes is made by the
			// base.
			base.Normalize();
		}

		void IXMLNode.Normalize()
		{
			this.Normalize();
		}

		/// <summary>
		/// Corresponds to {@link Elrevia.Vcl.Pas#Elrevia.Vcl.XmlSchema.TXMLNotationDef.PreviousSibling} property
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
		/// Corresponds to {@link Elrevia.Vcl.Pas#Elrevia.Vcl.XmlSchema.TXMLNotationDef.Resync} property
		/// </summary>
		protected internal void Resync()
		{
			// This forwards to the base. The class declares no fields, so it has nothing of its
			// own to resynchronise.
			base.Resync();
		}

		void IXMLNode.Resync()
		{
			this.Resync();
		}

		/// <summary>
		/// Corresponds to {@link Elrevia.Vcl.Pas#Elrevia.Vcl.XmlSchema.TXMLNotationDef.SetAttributeNS} property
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
		/// Corresponds to {@link Elrevia.Vcl.Pas#Elrevia.Vcl.XmlSchema.TXMLNotationDef.TransformNode} property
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
		/// Corresponds to {@link Elrevia.Vcl.Pas#Elrevia.Vcl.XmlSchema.TXMLNotationDef.TransformNode} property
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
		/// Corresponds to {@link Elrevia.Vcl.Pas#Elrevia.Vcl.XmlSchema.TXMLNotationDef.GetAppInfoCollection} property
		/// </summary>
		/// <returns>Method result</returns>
		protected internal IXMLAppInfoCollection GetAppInfoCollection()
		{
			IXMLAppInfoCollection _result =
				base.GetAppInfoCollection();
			
			return _result;
		}

		IXMLAppInfoCollection IXMLAnnotatedItem.GetAppInfoCollection()
		{
			IXMLAppInfoCollection _result = 
				this.GetAppInfoCollection();
			
			return _result;
		}

		/// <summary>
		/// Corresponds to {@link Elrevia.Vcl.Pas#Elrevia.Vcl.XmlSchema.TXMLNotationDef.GetDocumentationCollection} property
		/// </summary>
		/// <returns>Method result</returns>
		protected internal IXMLDocumentationCollection GetDocumentationCollection()
		{
			IXMLDocumentationCollection _result =
				base.GetDocumentationCollection();
			
			return _result;
		}

		IXMLDocumentationCollection IXMLAnnotatedItem.GetDocumentationCollection()
		{
			IXMLDocumentationCollection _result = 
				this.GetDocumentationCollection();
			
			return _result;
		}

		/// <summary>
		/// Corresponds to {@link Elrevia.Vcl.Pas#Elrevia.Vcl.XmlSchema.TXMLNotationDef.HasAnnotation} property
		/// </summary>
		/// <returns>Method result</returns>
		protected internal bool HasAnnotation()
		{
			bool _result =
				base.HasAnnotation();
			
			return _result;
		}

		bool IXMLAnnotatedItem.HasAnnotation()
		{
			bool _result = 
				this.HasAnnotation();
			
			return _result;
		}

		/// <summary>
		/// Corresponds to {@link Elrevia.Vcl.Pas#Elrevia.Vcl.XmlSchema.TXMLNotationDef.RemoveAnnotation} property
		/// </summary>
		/// <param name="OnlyIfEmpty">A parameter to corresponding method</param>
		protected internal void RemoveAnnotation(
			[DefaultParameterValue(true)] bool OnlyIfEmpty)
		{
			// OnlyIfEmpty defaults to true and is forwarded as is, so passing false must be the
			// caller's explicit choice.
			base.RemoveAnnotation(
				OnlyIfEmpty);
		}

		void IXMLAnnotatedItem.RemoveAnnotation(
			bool OnlyIfEmpty)
		{
			this.RemoveAnnotation(
				OnlyIfEmpty);
		}
		#endregion Methods
		// // Interface properties over the accessor methods above.
		object IXMLNotation.PublicID { get => GetPublicID(); set => SetPublicID(value); }
		object IXMLNotation.SystemID { get => GetSystemID(); set => SetSystemID(value); }
	}
}
