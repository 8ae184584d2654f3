/*
 * Resolves and assigns the data type of a schema item. The type comes from a referenced item, a
 * "type" attribute, an inline child type definition, or a default "string" simple type, in that
 * order. A resolved type is cached in FTypeDef until RemoveTypeInfo clears it, which happens when
 * a reference or a new type name is assigned. Type setters only write the "type" attribute and
 * never store the type object, so each later read resolves the name again. The remaining members
 * pass straight to the base class, and the explicit interface implementations call them.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl
{
  /// <summary>
  /// Each explicit interface member in this class calls the protected internal method of the same
  /// name. Most of those methods simply call the base implementation, so behaviour is defined by
  /// TXMLSchemaItem unless this class overrides it.
  /// </summary>
  [TUnitName("Elrevia.Vcl.XmlSchema")]
  public class TXMLTypedSchemaItem : TXMLSchemaItem, IXMLTypedSchemaItem, IXMLSchemaItem, IXMLSchemaNode, IXMLNode, IXMLAnnotatedItem, IXMLSchemaRefItem
    {
      /// <summary>
      /// Cached result of GetDataType. Null means the type has not been resolved yet. The cache is
      /// bypassed while RefItem is set, because GetDataType returns the referenced item's type
      /// before it reads this field.
      /// </summary>
      internal IXMLTypeDef FTypeDef;

      /// <summary>
      /// Drops the local type so a new one can be set or the reference can govern. When there are
      /// child nodes, an anonymous type child is removed; it is looked up among the child nodes, not
      /// through GetDataType, so a reference set just before does not hide it. Any "type" attribute
      /// is cleared as well. The cache is always cleared, so the next read resolves the type again.
      /// </summary>
      protected internal void RemoveTypeInfo()
      {
        if (ChildNodes.Count > 0)
        {
          IXMLTypeDef aDataType = (IXMLTypeDef) ChildNodes.FindNode(typeof(IXMLTypeDef));
          // A named (non-anonymous) type definition child is left in place; only an inline
          // anonymous definition is taken out.
          if ((aDataType != null) && aDataType.IsAnonymous())
          {
            ChildNodes.Remove(aDataType);
          }
        }
        if (HasAttribute("type"))
        {
          // Writes a Null variant rather than an empty string, so GetDataType's VarToStr reads the
          // attribute as empty and falls back to child or default lookup.
          SetAttribute("type", OleVariantHelper.op_Implicit(Variants.Null()));
        }
        FTypeDef = null;
      }

      /// <summary>
      /// The base reference is stored first, then the local type information is dropped. This keeps
      /// the item from holding a reference and its own type at the same time; from then on
      /// GetDataType follows the reference.
      /// </summary>
      protected internal override void SetRefItem([In] IXMLSchemaRefItem Value)
      {
        base.SetRefItem(Value);
        RemoveTypeInfo();
      }

      /// <summary>
      /// Resolution order: referenced item, then the cache, then the "type" attribute, then an
      /// inline type child, then the schema's "string" simple type. Only results found through the
      /// local path are cached; the referenced item's type is never stored here.
      /// </summary>
      protected internal virtual IXMLTypeDef GetDataType()
      {
        if (RefItem != null)
        {
          // The referenced item must implement IXMLTypedSchemaItem, or the cast throws
          // InvalidCastException. Its DataType applies its own resolution rules, including
          // following its own reference.
          return (((IXMLTypedSchemaItem) GetRefItem()).DataType);
        }
        if (FTypeDef == null)
        {
          // VarToStr turns a missing or Null attribute into an empty string, which selects the
          // no-attribute branch below.
          string varString = Variants.VarToStr(OleVariantHelper.op_Implicit(GetAttribute("type")));
          if (string.IsNullOrEmpty(varString))
          {
            // With no "type" attribute, an inline type definition among the child nodes takes
            // precedence over the default.
            FTypeDef = (IXMLTypeDef) ChildNodes.FindNode(typeof(IXMLTypeDef));
            if (FTypeDef == null)
            {
              // Default when nothing else names a type: a simple type named "string" with the
              // schema's prefix applied by PrefixedTypeName.
              FTypeDef = SchemaDef.SimpleTypes.Find(SchemaDef.PrefixedTypeName("string"));
            }
            return FTypeDef;
          }
          string s_NamespaceURI = null;
          // A prefixed value such as "p:Name" is resolved through the namespace declarations in
          // scope for this node. An unprefixed value such as "Name" is looked up in the schema's
          // target namespace.
          if (XmlDom.IsPrefixed(varString))
          {
            s_NamespaceURI = FindNamespaceURI(varString);
          }
          else
          {
            s_NamespaceURI = Variants.VarToStr(OleVariantHelper.op_Implicit(SchemaDef.TargetNamespace));
          }
          // Complex types are searched before simple types, so a name that exists in both
          // collections resolves to the complex type.
          FTypeDef = (IXMLTypeDef) XmlSchema.FindItemNS((TXMLSchemaItems) ((IXMLNodeAccess) SchemaDef.ComplexTypes).GetNodeObject(), varString, s_NamespaceURI);
          if (FTypeDef == null)
          {
            FTypeDef = (IXMLTypeDef) XmlSchema.FindItemNS((TXMLSchemaItems) ((IXMLNodeAccess) SchemaDef.SimpleTypes).GetNodeObject(), varString, s_NamespaceURI);
            if (FTypeDef == null)
            {
              // Last attempt: a plain Find on the simple types with the raw attribute string,
              // without matching on namespace.
              FTypeDef = SchemaDef.SimpleTypes.Find(varString);
              if (FTypeDef == null)
              {
                // Reports the unresolved type name through the schema parse-error routine, with
                // the attribute value as the format argument.
                XmlSchema.SchemaParseError(Elrevia.Delphi.Units.System.LoadResString(typeof(XmlConst), "Elrevia.Vcl.XmlConst:SUnknownDataType"), new object[] {varString});
              }
            }
          }
        }
        return FTypeDef;
      }

      IXMLTypeDef IXMLTypedSchemaItem.GetDataType()
      {
        return this.GetDataType();
      }

      /// <summary>
      /// Runs the full GetDataType resolution, so it follows the reference, uses the cache and
      /// reports the same errors. It returns only the Name of the resolved type.
      /// </summary>
      protected internal string GetDataTypeName()
      {
        return GetDataType().Name;
      }

      string IXMLTypedSchemaItem.GetDataTypeName()
      {
        return this.GetDataTypeName();
      }

      /// <summary>
      /// Null types and types with an empty Name are ignored without error. Otherwise only the name
      /// is recorded, by way of SetDataTypeName, so an anonymous type definition cannot be assigned
      /// through this method.
      /// </summary>
      protected internal void SetDataType([In] IXMLTypeDef Value)
      {
        if ((Value != null) && !string.IsNullOrEmpty(Value.Name))
        {
          SetDataTypeName(Value.Name);
        }
      }

      void IXMLTypedSchemaItem.SetDataType(IXMLTypeDef Value)
      {
        this.SetDataType(Value);
      }

      /// <summary>
      /// Setting a type on an item that has a reference is reported as a validation error.
      /// RemoveTypeInfo must run before the attribute is written, because it sets "type" to Null
      /// and would otherwise erase the new value. The name is stored after PrefixedTypeName has
      /// applied the schema's prefix.
      /// </summary>
      protected internal virtual void SetDataTypeName([In] string Value)
      {
        if (RefItem != null)
        {
          XmlSchema.SchemaValidationError(Elrevia.Delphi.Units.System.LoadResString(typeof(XmlConst), "Elrevia.Vcl.XmlConst:SNoRefPropSet"), new object[] {"DataType"});
        }
        RemoveTypeInfo();
        SetAttribute("type", OleVariantHelper.op_Implicit(SchemaDef.PrefixedTypeName(Value)));
      }

      void IXMLTypedSchemaItem.SetDataTypeName(string Value)
      {
        this.SetDataTypeName(Value);
      }

      /// <summary>
      /// Every read calls GetDataType, so the reference, cache and fallback rules all apply; there
      /// is no separate backing value.
      /// </summary>
      protected internal IXMLTypeDef DataType
      {
        get
        {
          return GetDataType();
        }
      }

      /// <summary>
      /// Forces XmlSchema's static constructor to run before this type is first used, so
      /// XmlSchema's static state is set up before GetDataType calls its lookup and error routines.
      /// </summary>
      static TXMLTypedSchemaItem()
      {
        RuntimeHelpers.RunClassConstructor(typeof(XmlSchema).TypeHandle);
      }

      /// <summary>
      /// Builds the item over an existing DOM node; all setup is done by the base constructor.
      /// </summary>
      public TXMLTypedSchemaItem([In] IDOMNode ADOMNode, [In] TXMLNode AParentNode, [In] TXMLDocument OwnerDoc) : base(ADOMNode, AParentNode, OwnerDoc)
      {
      }

      /// <summary>
      /// Hosted form registered under the identifier "CreateHosted". The host node and search kind
      /// go to the base constructor, and kind defaults to the enum's default value.
      /// </summary>
      [TIdentifier("CreateHosted")]
      public TXMLTypedSchemaItem(TXMLNode HostNode, [In] SearchKind kind = default(SearchKind)) : base(HostNode, kind)
      {
      }

      /// <summary>
      /// From here down, every protected internal member calls its base implementation unchanged
      /// and its explicit interface counterpart calls it, so behaviour changes belong in the base
      /// class or in a real override.
      /// </summary>
      protected internal string GetRefName()
      {
        return base.GetRefName();
      }

      string IXMLSchemaRefItem.GetRefName()
      {
        return this.GetRefName();
      }

      protected internal void SetRefName([In] string Value)
      {
        base.SetRefName(Value);
      }

      void IXMLSchemaRefItem.SetRefName(string Value)
      {
        this.SetRefName(Value);
      }

      /// <summary>
      /// Calls the base unchanged, so the collection that counts as global for this item is defined
      /// by TXMLSchemaItem.
      /// </summary>
      protected internal override IXMLSchemaItems GlobalCollection()
      {
        return base.GlobalCollection();
      }

      protected internal IXMLAppInfoCollection GetAppInfoCollection()
      {
        return base.GetAppInfoCollection();
      }

      IXMLAppInfoCollection IXMLAnnotatedItem.GetAppInfoCollection()
      {
        return this.GetAppInfoCollection();
      }

      protected internal IXMLDocumentationCollection GetDocumentationCollection()
      {
        return base.GetDocumentationCollection();
      }

      IXMLDocumentationCollection IXMLAnnotatedItem.GetDocumentationCollection()
      {
        return this.GetDocumentationCollection();
      }

      protected internal bool HasAnnotation()
      {
        return base.HasAnnotation();
      }

      bool IXMLAnnotatedItem.HasAnnotation()
      {
        return this.HasAnnotation();
      }

      /// <summary>
      /// OnlyIfEmpty defaults to true for callers that use the default parameter value.
      /// </summary>
      protected internal void RemoveAnnotation([DefaultParameterValue(true)] bool OnlyIfEmpty)
      {
        base.RemoveAnnotation(OnlyIfEmpty);
      }

      void IXMLAnnotatedItem.RemoveAnnotation(bool OnlyIfEmpty)
      {
        this.RemoveAnnotation(OnlyIfEmpty);
      }

      /// <summary>
      /// GetDataType reads the "type" attribute through this method.
      /// </summary>
      [return: OleVariant()]
      protected internal object GetAttribute([In] string AttrName)
      {
        return base.GetAttribute(AttrName);
      }

      object IXMLNode.GetAttribute(string AttrName)
      {
        return this.GetAttribute(AttrName);
      }

      protected internal IXMLNodeList GetAttributeNodes()
      {
        return base.GetAttributeNodes();
      }

      IXMLNodeList IXMLNode.GetAttributeNodes()
      {
        return this.GetAttributeNodes();
      }

      protected internal IXMLNodeList GetChildNodes()
      {
        return base.GetChildNodes();
      }

      IXMLNodeList IXMLNode.GetChildNodes()
      {
        return this.GetChildNodes();
      }

      [return: OleVariant()]
      protected internal object GetChildValue([In, OleVariant()] object IndexOrName)
      {
        return base.GetChildValue(IndexOrName);
      }

      object IXMLNode.GetChildValue(object IndexOrName)
      {
        return this.GetChildValue(IndexOrName);
      }

      protected internal IXMLNodeCollection GetCollection()
      {
        return base.GetCollection();
      }

      IXMLNodeCollection IXMLNode.GetCollection()
      {
        return this.GetCollection();
      }

      protected internal IDOMNode GetDOMNode()
      {
        return base.GetDOMNode();
      }

      IDOMNode IXMLNode.GetDOMNode()
      {
        return this.GetDOMNode();
      }

      protected internal bool GetHasChildNodes()
      {
        return base.GetHasChildNodes();
      }

      bool IXMLNode.GetHasChildNodes()
      {
        return this.GetHasChildNodes();
      }

      protected internal bool GetIsTextElement()
      {
        return base.GetIsTextElement();
      }

      bool IXMLNode.GetIsTextElement()
      {
        return this.GetIsTextElement();
      }

      protected internal string GetLocalName()
      {
        return base.GetLocalName();
      }

      string IXMLNode.GetLocalName()
      {
        return this.GetLocalName();
      }

      protected internal string GetNamespaceURI()
      {
        return base.GetNamespaceURI();
      }

      string IXMLNode.GetNamespaceURI()
      {
        return this.GetNamespaceURI();
      }

      protected internal string GetNodeName()
      {
        return base.GetNodeName();
      }

      string IXMLNode.GetNodeName()
      {
        return this.GetNodeName();
      }

      protected internal TNodeType GetNodeType()
      {
        return base.GetNodeType();
      }

      TNodeType IXMLNode.GetNodeType()
      {
        return this.GetNodeType();
      }

      [return: OleVariant()]
      protected internal object GetNodeValue()
      {
        return base.GetNodeValue();
      }

      object IXMLNode.GetNodeValue()
      {
        return this.GetNodeValue();
      }

      protected internal IXMLDocument GetOwnerDocument()
      {
        return base.GetOwnerDocument();
      }

      IXMLDocument IXMLNode.GetOwnerDocument()
      {
        return this.GetOwnerDocument();
      }

      protected internal IXMLNode GetParentNode()
      {
        return base.GetParentNode();
      }

      IXMLNode IXMLNode.GetParentNode()
      {
        return this.GetParentNode();
      }

      protected internal string GetPrefix()
      {
        return base.GetPrefix();
      }

      string IXMLNode.GetPrefix()
      {
        return this.GetPrefix();
      }

      protected internal bool GetReadOnly()
      {
        return base.GetReadOnly();
      }

      bool IXMLNode.GetReadOnly()
      {
        return this.GetReadOnly();
      }

      protected internal string GetText()
      {
        return base.GetText();
      }

      string IXMLNode.GetText()
      {
        return this.GetText();
      }

      protected internal string GetXML()
      {
        return base.GetXML();
      }

      string IXMLNode.GetXML()
      {
        return this.GetXML();
      }

      /// <summary>
      /// RemoveTypeInfo and SetDataTypeName write the "type" attribute through this method, and the
      /// cache is not updated here. Code that writes "type" directly through SetAttribute leaves
      /// FTypeDef holding the old type until RemoveTypeInfo runs.
      /// </summary>
      protected internal void SetAttribute([In] string AttrName, [In, OleVariant()] object Value)
      {
        base.SetAttribute(AttrName, Value);
      }

      void IXMLNode.SetAttribute(string AttrName, object Value)
      {
        this.SetAttribute(AttrName, Value);
      }

      protected internal void SetChildValue([In, OleVariant()] object IndexOrName, [In, OleVariant()] object Value)
      {
        base.SetChildValue(IndexOrName, Value);
      }

      void IXMLNode.SetChildValue(object IndexOrName, object Value)
      {
        this.SetChildValue(IndexOrName, Value);
      }

      protected internal void SetNodeValue([In, OleVariant()] object Value)
      {
        base.SetNodeValue(Value);
      }

      void IXMLNode.SetNodeValue(object Value)
      {
        this.SetNodeValue(Value);
      }

      protected internal void SetReadOnly([In] bool Value)
      {
        base.SetReadOnly(Value);
      }

      void IXMLNode.SetReadOnly(bool Value)
      {
        this.SetReadOnly(Value);
      }

      protected internal void SetText([In] string Value)
      {
        base.SetText(Value);
      }

      void IXMLNode.SetText(string Value)
      {
        this.SetText(Value);
      }

      /// <summary>
      /// An Index of -1, the default, is passed to the base as given.
      /// </summary>
      protected internal IXMLNode AddChild([In] string TagName, [DefaultParameterValue(-1)] int Index)
      {
        return base.AddChild(TagName, Index);
      }

      IXMLNode IXMLNode.AddChild(string TagName, int Index)
      {
        return this.AddChild(TagName, Index);
      }

      protected internal IXMLNode AddChild([In] string TagName, [In] string NamespaceURI, [DefaultParameterValue(false)] bool GenPrefix, [DefaultParameterValue(-1)] int Index)
      {
        return base.AddChild(TagName, NamespaceURI, GenPrefix, Index);
      }

      IXMLNode IXMLNode.AddChild(string TagName, string NamespaceURI, bool GenPrefix, int Index)
      {
        return this.AddChild(TagName, NamespaceURI, GenPrefix, Index);
      }

      protected internal IXMLNode CloneNode(bool Deep)
      {
        return base.CloneNode(Deep);
      }

      IXMLNode IXMLNode.CloneNode(bool Deep)
      {
        return this.CloneNode(Deep);
      }

      protected internal void DeclareNamespace([In] string Prefix, [In] string URI)
      {
        base.DeclareNamespace(Prefix, URI);
      }

      void IXMLNode.DeclareNamespace(string Prefix, string URI)
      {
        this.DeclareNamespace(Prefix, URI);
      }

      /// <summary>
      /// GetDataType passes the whole prefixed "type" value here to get the namespace used for the
      /// type lookup.
      /// </summary>
      protected internal string FindNamespaceURI([In] string TagOrPrefix)
      {
        return base.FindNamespaceURI(TagOrPrefix);
      }

      string IXMLNode.FindNamespaceURI(string TagOrPrefix)
      {
        return this.FindNamespaceURI(TagOrPrefix);
      }

      protected internal IXMLNode FindNamespaceDecl([In] string NamespaceURI)
      {
        return base.FindNamespaceDecl(NamespaceURI);
      }

      IXMLNode IXMLNode.FindNamespaceDecl(string NamespaceURI)
      {
        return this.FindNamespaceDecl(NamespaceURI);
      }

      [return: OleVariant()]
      protected internal object GetAttributeNS([In] string AttrName, [In] string NamespaceURI)
      {
        return base.GetAttributeNS(AttrName, NamespaceURI);
      }

      object IXMLNode.GetAttributeNS(string AttrName, string NamespaceURI)
      {
        return this.GetAttributeNS(AttrName, NamespaceURI);
      }

      /// <summary>
      /// RemoveTypeInfo checks for the "type" attribute with this single-argument overload, so the
      /// name is matched without a namespace.
      /// </summary>
      protected internal bool HasAttribute([In] string Name)
      {
        return base.HasAttribute(Name);
      }

      bool IXMLNode.HasAttribute(string Name)
      {
        return this.HasAttribute(Name);
      }

      protected internal bool HasAttribute([In] string Name, [In] string NamespaceURI)
      {
        return base.HasAttribute(Name, NamespaceURI);
      }

      bool IXMLNode.HasAttribute(string Name, string NamespaceURI)
      {
        return this.HasAttribute(Name, NamespaceURI);
      }

      protected internal IXMLNode NextSibling()
      {
        return base.NextSibling();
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
        return base.PreviousSibling();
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

      protected internal void SetAttributeNS([In] string AttrName, [In] string NamespaceURI, [In, OleVariant()] object Value)
      {
        base.SetAttributeNS(AttrName, NamespaceURI, Value);
      }

      void IXMLNode.SetAttributeNS(string AttrName, string NamespaceURI, object Value)
      {
        this.SetAttributeNS(AttrName, NamespaceURI, Value);
      }

      /// <summary>
      /// This overload, which writes to a string, has no explicit interface counterpart in this
      /// class; the overload that writes to an IXMLDocument does.
      /// </summary>
      protected internal void TransformNode([In] IXMLNode stylesheet, ref string output)
      {
        base.TransformNode(stylesheet, ref output);
      }

      protected internal void TransformNode([In] IXMLNode stylesheet, [In] IXMLDocument output)
      {
        base.TransformNode(stylesheet, output);
      }

      void IXMLNode.TransformNode(IXMLNode stylesheet, IXMLDocument output)
      {
        this.TransformNode(stylesheet, output);
      }

      protected internal IXMLSchemaDef GetSchemaDef()
      {
        return base.GetSchemaDef();
      }

      IXMLSchemaDef IXMLSchemaNode.GetSchemaDef()
      {
        return this.GetSchemaDef();
      }

      /// <summary>
      /// GetName and SetName override only to call the base; they do not touch FTypeDef or the
      /// "type" attribute.
      /// </summary>
      protected internal override string GetName()
      {
        return base.GetName();
      }

      protected internal override void SetName([In] string Value)
      {
        base.SetName(Value);
      }

      protected internal bool IsGlobal()
      {
        return base.IsGlobal();
      }

      bool IXMLSchemaItem.IsGlobal()
      {
        return this.IsGlobal();
      }

      protected internal string ItemLocalName()
      {
        return base.ItemLocalName();
      }

      string IXMLSchemaItem.ItemLocalName()
      {
        return this.ItemLocalName();
      }
        // // Interface properties over the accessor methods above.
        string IXMLTypedSchemaItem.DataTypeName { get => GetDataTypeName(); set => SetDataTypeName(value); }
        /// <summary>
        /// The setter goes through SetDataType, so assigning null or an unnamed type does nothing.
        /// Assigning a named type rewrites the "type" attribute and clears the cache, the same as
        /// setting DataTypeName.
        /// </summary>
        IXMLTypeDef IXMLTypedSchemaItem.DataType { get => GetDataType(); set => SetDataType(value); }
    }
}
