// Stand-in for the runtime library's XmlSchema unit (type definitions, element groups and their collections), which can't be had; written from its callers.
namespace Elrevia.Vcl
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Elrevia.Delphi;
    using Elrevia.Vcl.Units;

    /// <summary>Base of the simple and complex type definitions: facets, base type and enumerations.</summary>
    [TUnitName("Elrevia.Vcl.XmlSchema")]
    public class TXMLTypeDef : TXMLSchemaItem, IXMLTypeDef, IXMLSchemaItem, IXMLSchemaNode, IXMLNode, IXMLAnnotatedItem
    {
        static TXMLTypeDef()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.XmlSchema).TypeHandle);
        }

        public TXMLTypeDef([In] IDOMNode ADOMNode, [In] TXMLNode AParentNode, [In] TXMLDocument OwnerDoc) : base(ADOMNode, AParentNode, OwnerDoc)
        {
        }

        [TIdentifier("CreateHosted")]
        public TXMLTypeDef(TXMLNode HostNode, [In, DefaultParameterValue(default(HostedMarker))] HostedMarker Marker) : base(HostNode, default(SearchKind))
        {
        }

        public override void AfterConstruction()
        {
            base.AfterConstruction();
        }

        /// <summary>The node that holds the facet elements; none for a type that takes no facets.</summary>
        protected internal virtual IXMLNode GetFacetParentNode(bool Required)
        {
            if (Required)
                XmlSchema.SchemaValidationError(Elrevia.Delphi.Units.System.LoadResString(typeof(XmlConst), XmlConst.SNoFacetsAllowed), new object[] { GetName() });
            return null;
        }

        protected internal virtual IXMLTypeDef GetBaseType()
        {
            return null;
        }

        protected internal virtual bool IsComplex()
        {
            return false;
        }

        protected internal bool IsAnonymous()
        {
            return !HasAttribute("name");
        }

        protected internal string GetBaseTypeName()
        {
            IXMLTypeDef baseType = GetBaseType();
            return baseType == null ? "" : baseType.Name;
        }

        protected internal virtual void SetBaseTypeName(string Value)
        {
            SetAttribute("base", SchemaDef.PrefixedTypeName(Value));
        }

        private IXMLNode FindFacet(IXMLNode Parent, string FacetName)
        {
            IXMLNodeList children = Parent.ChildNodes;
            for (int i = 0; i < children.Count; i++)
                if (children.Get(i).NodeType == TNodeType.ntElement && children.Get(i).LocalName == FacetName)
                    return children.Get(i);
            return null;
        }

        /// <summary>The value attribute of the facet element, or Null when there is none.</summary>
        protected internal object GetFacet(string FacetName)
        {
            IXMLNode parent = GetFacetParentNode(false);
            IXMLNode facet = parent == null ? null : FindFacet(parent, FacetName);
            return facet == null ? Variants.Null() : facet["value"];
        }

        /// <summary>Writes the facet element; Null removes it.</summary>
        protected internal void SetFacet(string FacetName, object Value)
        {
            IXMLNode parent = GetFacetParentNode(true);
            IXMLNode facet = FindFacet(parent, FacetName);
            if (Value == null || Variants.VarIsNull(Value))
            {
                if (facet != null)
                    parent.ChildNodes.Remove(facet);
                return;
            }
            if (facet == null)
                facet = parent.AddChild(FacetName, -1);
            facet["value"] = Value;
        }

        protected internal IXMLEnumerationCollection GetEnumerations()
        {
            TXMLNode parent = ((IXMLNodeAccess)GetFacetParentNode(true)).GetNodeObject();
            return (IXMLEnumerationCollection)parent.CreateCollection(TXMLNodeCollection.XmlNodeCollectionFactory.ForType(typeof(TXMLEnumerationCollection)), typeof(IXMLEnumeration), "enumeration", "");
        }

        protected internal object GetBounded() => GetFacet("bounded");
        protected internal void SetBounded(object Value) => SetFacet("bounded", Value);
        protected internal object GetCardinality() => GetFacet("cardinality");
        protected internal void SetCardinality(object Value) => SetFacet("cardinality", Value);
        protected internal object GetFractionalDigits() => GetFacet("fractionDigits");
        protected internal void SetFractionalDigits(object Value) => SetFacet("fractionDigits", Value);
        protected internal object GetLength() => GetFacet("length");
        protected internal void SetLength(object Value) => SetFacet("length", Value);
        protected internal object GetMaxExclusive() => GetFacet("maxExclusive");
        protected internal void SetMaxExclusive(object Value) => SetFacet("maxExclusive", Value);
        protected internal object GetMaxInclusive() => GetFacet("maxInclusive");
        protected internal void SetMaxInclusive(object Value) => SetFacet("maxInclusive", Value);
        protected internal object GetMaxLength() => GetFacet("maxLength");
        protected internal void SetMaxLength(object Value) => SetFacet("maxLength", Value);
        protected internal object GetMinExclusive() => GetFacet("minExclusive");
        protected internal void SetMinExclusive(object Value) => SetFacet("minExclusive", Value);
        protected internal object GetMinInclusive() => GetFacet("minInclusive");
        protected internal void SetMinInclusive(object Value) => SetFacet("minInclusive", Value);
        protected internal object GetMinLength() => GetFacet("minLength");
        protected internal void SetMinLength(object Value) => SetFacet("minLength", Value);
        protected internal object GetNumeric() => GetFacet("numeric");
        protected internal void SetNumeric(object Value) => SetFacet("numeric", Value);
        protected internal object GetOrdered() => GetFacet("ordered");
        protected internal void SetOrdered(object Value) => SetFacet("ordered", Value);
        protected internal object GetPattern() => GetFacet("pattern");
        protected internal void SetPattern(object Value) => SetFacet("pattern", Value);
        protected internal object GetTotalDigits() => GetFacet("totalDigits");
        protected internal void SetTotalDigits(object Value) => SetFacet("totalDigits", Value);
        protected internal object GetWhitespace() => GetFacet("whiteSpace");
        protected internal void SetWhitespace(object Value) => SetFacet("whiteSpace", Value);

        bool IXMLTypeDef.IsAnonymous() => IsAnonymous();
        bool IXMLTypeDef.IsComplex() => IsComplex();
        IXMLNode IXMLTypeDef.GetFacetParentNode(bool Required) => GetFacetParentNode(Required);
        string IXMLTypeDef.GetBaseTypeName() => GetBaseTypeName();
        string IXMLTypeDef.BaseTypeName { get => GetBaseTypeName(); set => SetBaseTypeName(value); }
        IXMLEnumerationCollection IXMLTypeDef.GetEnumerations() => GetEnumerations();
        IXMLEnumerationCollection IXMLTypeDef.Enumerations => GetEnumerations();
        object IXMLTypeDef.GetBounded() => GetBounded();
        void IXMLTypeDef.SetBounded(object Value) => SetBounded(Value);
        object IXMLTypeDef.Bounded { get => GetBounded(); set => SetBounded(value); }
        object IXMLTypeDef.GetCardinality() => GetCardinality();
        void IXMLTypeDef.SetCardinality(object Value) => SetCardinality(Value);
        object IXMLTypeDef.Cardinality { get => GetCardinality(); set => SetCardinality(value); }
        object IXMLTypeDef.GetFractionalDigits() => GetFractionalDigits();
        void IXMLTypeDef.SetFractionalDigits(object Value) => SetFractionalDigits(Value);
        object IXMLTypeDef.FractionalDigits { get => GetFractionalDigits(); set => SetFractionalDigits(value); }
        object IXMLTypeDef.GetLength() => GetLength();
        void IXMLTypeDef.SetLength(object Value) => SetLength(Value);
        object IXMLTypeDef.Length { get => GetLength(); set => SetLength(value); }
        object IXMLTypeDef.GetMaxExclusive() => GetMaxExclusive();
        void IXMLTypeDef.SetMaxExclusive(object Value) => SetMaxExclusive(Value);
        object IXMLTypeDef.MaxExclusive { get => GetMaxExclusive(); set => SetMaxExclusive(value); }
        object IXMLTypeDef.GetMaxInclusive() => GetMaxInclusive();
        void IXMLTypeDef.SetMaxInclusive(object Value) => SetMaxInclusive(Value);
        object IXMLTypeDef.MaxInclusive { get => GetMaxInclusive(); set => SetMaxInclusive(value); }
        object IXMLTypeDef.GetMaxLength() => GetMaxLength();
        void IXMLTypeDef.SetMaxLength(object Value) => SetMaxLength(Value);
        object IXMLTypeDef.MaxLength { get => GetMaxLength(); set => SetMaxLength(value); }
        object IXMLTypeDef.GetMinExclusive() => GetMinExclusive();
        void IXMLTypeDef.SetMinExclusive(object Value) => SetMinExclusive(Value);
        object IXMLTypeDef.MinExclusive { get => GetMinExclusive(); set => SetMinExclusive(value); }
        object IXMLTypeDef.GetMinInclusive() => GetMinInclusive();
        void IXMLTypeDef.SetMinInclusive(object Value) => SetMinInclusive(Value);
        object IXMLTypeDef.MinInclusive { get => GetMinInclusive(); set => SetMinInclusive(value); }
        object IXMLTypeDef.GetMinLength() => GetMinLength();
        void IXMLTypeDef.SetMinLength(object Value) => SetMinLength(Value);
        object IXMLTypeDef.MinLength { get => GetMinLength(); set => SetMinLength(value); }
        object IXMLTypeDef.GetNumeric() => GetNumeric();
        void IXMLTypeDef.SetNumeric(object Value) => SetNumeric(Value);
        object IXMLTypeDef.Numeric { get => GetNumeric(); set => SetNumeric(value); }
        object IXMLTypeDef.GetOrdered() => GetOrdered();
        void IXMLTypeDef.SetOrdered(object Value) => SetOrdered(Value);
        object IXMLTypeDef.Ordered { get => GetOrdered(); set => SetOrdered(value); }
        object IXMLTypeDef.GetPattern() => GetPattern();
        void IXMLTypeDef.SetPattern(object Value) => SetPattern(Value);
        object IXMLTypeDef.Pattern { get => GetPattern(); set => SetPattern(value); }
        object IXMLTypeDef.GetTotalDigits() => GetTotalDigits();
        void IXMLTypeDef.SetTotalDigits(object Value) => SetTotalDigits(Value);
        object IXMLTypeDef.TotalDigits { get => GetTotalDigits(); set => SetTotalDigits(value); }
        object IXMLTypeDef.GetWhitespace() => GetWhitespace();
        void IXMLTypeDef.SetWhitespace(object Value) => SetWhitespace(Value);
        object IXMLTypeDef.Whitespace { get => GetWhitespace(); set => SetWhitespace(value); }

        [CLSCompliant(false), ComVisible(false)]
        public class TypeDefFactory : TXMLNode.XmlNodeFactory
        {
            public static TypeDefFactory Instance;

            static TypeDefFactory()
            {
                Instance = new TypeDefFactory();
                RuntimeHelpers.RunClassConstructor(typeof(TXMLTypeDef).TypeHandle);
            }

            public TypeDefFactory()
            {
                FInstanceTypeHandle = typeof(TXMLTypeDef).TypeHandle;
                FClassParent = TXMLNode.XmlNodeFactory.Instance;
            }
        }
    }

    /// <summary>A complex type: content model, compositors, element and attribute declarations.</summary>
    [TUnitName("Elrevia.Vcl.XmlSchema")]
    public class TXMLComplexTypeDef : TXMLTypeDef, IXMLComplexTypeDef, IXMLTypeDef, IXMLAnnotatedItem, IXMLNode, IXMLSchemaNode, IXMLSchemaItem
    {
        private static readonly string[] CompositorTags = { "all", "choice", "sequence" };

        static TXMLComplexTypeDef()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.XmlSchema).TypeHandle);
        }

        public TXMLComplexTypeDef([In] IDOMNode ADOMNode, [In] TXMLNode AParentNode, [In] TXMLDocument OwnerDoc) : base(ADOMNode, AParentNode, OwnerDoc)
        {
        }

        [TIdentifier("CreateHosted")]
        public TXMLComplexTypeDef(TXMLNode HostNode, [In, DefaultParameterValue(default(HostedMarker))] HostedMarker Marker) : base(HostNode, Marker)
        {
        }

        public override void AfterConstruction()
        {
            RegisterChildNodes(
                new string[] { "all", "choice", "sequence", "group", "complexContent", "simpleContent" },
                new TXMLNode.XmlNodeFactory[] { TXMLElementCompositor.ElementCompositorFactory.Instance, TXMLElementCompositor.ElementCompositorFactory.Instance, TXMLElementCompositor.ElementCompositorFactory.Instance, TXMLElementGroup.ElementGroupFactory.Instance, TXMLNode.XmlNodeFactory.ForType(typeof(TXMLBaseTypeIndicator)), TXMLNode.XmlNodeFactory.ForType(typeof(TXMLBaseTypeIndicator)) });
            base.AfterConstruction();
        }

        protected internal override bool IsComplex()
        {
            return true;
        }

        /// <summary>The complexContent or simpleContent child, when the type derives from another.</summary>
        protected internal IXMLBaseTypeIndicator GetContentNode()
        {
            return (IXMLBaseTypeIndicator)ChildNodes.FindNode(typeof(IXMLBaseTypeIndicator));
        }

        /// <summary>The node under which the content model sits: the extension or restriction, or the type itself.</summary>
        private IXMLNode ModelNode()
        {
            IXMLBaseTypeIndicator content = GetContentNode();
            if (content == null)
                return this;
            IXMLNode model = content.ChildNodes.FindNode(typeof(IXMLComplexContent));
            return model ?? content;
        }

        internal static IXMLElementCompositor ModelCompositor(IXMLNode Model)
        {
            return (IXMLElementCompositor)Model.ChildNodes.FindNode(typeof(IXMLElementCompositor));
        }

        internal static TContentModel ModelContentModel(IXMLNode Model)
        {
            IXMLElementCompositor compositor = ModelCompositor(Model);
            if (compositor != null)
                return (TContentModel)(int)compositor.CompositorType;
            return Model.ChildNodes.FindNode(typeof(IXMLElementGroup)) != null ? TContentModel.cmGroupRef : TContentModel.cmEmpty;
        }

        internal static void SetModelContentModel(IXMLNode Model, TContentModel Value)
        {
            IXMLElementCompositor compositor = ModelCompositor(Model);
            if (compositor != null)
            {
                if ((int)compositor.CompositorType == (int)Value)
                    return;
                Model.ChildNodes.Remove(compositor);
            }
            if (Value <= TContentModel.cmSequence)
                Model.AddChild(CompositorTags[(int)Value], -1);
        }

        internal static IXMLElementCompositor EnsureModelCompositor(IXMLNode Model)
        {
            IXMLElementCompositor compositor = ModelCompositor(Model);
            if (compositor == null)
            {
                SetModelContentModel(Model, TContentModel.cmSequence);
                compositor = ModelCompositor(Model);
            }
            return compositor;
        }

        internal static IXMLElementGroup ModelGroupRef(IXMLNode Model)
        {
            return (IXMLElementGroup)Model.ChildNodes.FindNode(typeof(IXMLElementGroup));
        }

        protected internal TDerivationMethod GetDerivationMethod()
        {
            IXMLBaseTypeIndicator content = GetContentNode();
            IXMLNode model = ModelNode();
            if (content == null || model == content)
                return TDerivationMethod.dmNone;
            bool simple = content.LocalName == "simpleContent";
            if (model.LocalName == "extension")
                return simple ? TDerivationMethod.dmSimpleExtension : TDerivationMethod.dmComplexExtension;
            return simple ? TDerivationMethod.dmSimpleRestriction : TDerivationMethod.dmComplexRestriction;
        }

        protected internal void SetDerivationMethod(TDerivationMethod Value)
        {
            string baseName = GetBaseTypeName();
            IXMLBaseTypeIndicator content = GetContentNode();
            if (content != null)
                ChildNodes.Remove(content);
            if (Value == TDerivationMethod.dmNone)
                return;
            bool simple = Value != TDerivationMethod.dmComplexExtension && Value != TDerivationMethod.dmComplexRestriction;
            IXMLNode node = AddChild(simple ? "simpleContent" : "complexContent", 0);
            IXMLNode model = node.AddChild(Value == TDerivationMethod.dmComplexExtension || Value == TDerivationMethod.dmSimpleExtension ? "extension" : "restriction", -1);
            if (!string.IsNullOrEmpty(baseName))
                model["base"] = SchemaDef.PrefixedTypeName(baseName);
        }

        protected internal override IXMLTypeDef GetBaseType()
        {
            IXMLNode model = ModelNode();
            if (model == this || !model.HasAttribute("base") || SchemaDef == null)
                return null;
            string name = Variants.VarToWideStr(model["base"]);
            IXMLTypeDef result = SchemaDef.ComplexTypes.Find(name);
            return result ?? SchemaDef.SimpleTypes.Find(name);
        }

        protected internal override void SetBaseTypeName(string Value)
        {
            if (ModelNode() == this)
                SetDerivationMethod(TDerivationMethod.dmComplexExtension);
            ModelNode()["base"] = SchemaDef.PrefixedTypeName(Value);
        }

        /// <summary>A restriction of simple content holds facets.</summary>
        protected internal override IXMLNode GetFacetParentNode(bool Required)
        {
            IXMLNode model = ModelNode();
            if (model != this && model.LocalName == "restriction" && GetContentNode().LocalName == "simpleContent")
                return model;
            return base.GetFacetParentNode(Required);
        }

        protected internal IXMLElementCompositor GetCompositorNode() => ModelCompositor(ModelNode());
        protected internal TContentModel GetContentModel() => ModelContentModel(ModelNode());
        protected internal void SetContentModel(TContentModel Value) => SetModelContentModel(ModelNode(), Value);
        protected internal IXMLElementDefs GetElementDefs() => EnsureModelCompositor(ModelNode()).ElementDefs;
        protected internal IXMLElementGroups GetElementGroups() => EnsureModelCompositor(ModelNode()).ElementGroups;
        protected internal IXMLElementCompositors GetElementCompositors() => EnsureModelCompositor(ModelNode()).Compositors;
        protected internal IXMLElementGroup GetGroupRef() => ModelGroupRef(ModelNode());

        /// <summary>The elements of the content model, nested compositors and groups included.</summary>
        protected internal IXMLElementDefList GetElementDefList()
        {
            TXMLElementDefList list = new TXMLElementDefList();
            AddElementDefs(ModelNode(), list);
            return list;
        }

        private static void AddElementDefs(IXMLNode Node, TXMLElementDefList List)
        {
            IXMLNodeList children = Node.ChildNodes;
            for (int i = 0; i < children.Count; i++)
            {
                IXMLNode child = children.Get(i);
                if (child is IXMLElementDef)
                    List.Add(child);
                else if (child is IXMLElementCompositor || child is IXMLElementGroup)
                    AddElementDefs(child, List);
            }
        }

        /// <summary>The attribute declarations of the type, read from its content model node.</summary>
        protected internal IXMLAttributeDefList GetAttributeDefList()
        {
            TXMLAttributeDefList list = new TXMLAttributeDefList();
            IXMLNodeList children = ModelNode().ChildNodes;
            for (int i = 0; i < children.Count; i++)
                if (children.Get(i) is IXMLAttributeDef)
                    list.Add(children.Get(i));
            return list;
        }

        internal static Exception NoAttributeDefinitions()
        {
            return new EXMLDocError(Elrevia.Delphi.Units.System.LoadResString(typeof(XmlConst), XmlConst.SNotImplemented));
        }

        bool IXMLComplexTypeDef.AbstractType
        {
            get => Variants.VarToWideStr(GetAttribute("abstract")) == "true";
            set => SetAttribute("abstract", value ? (object)"true" : Variants.Null());
        }

        IXMLAttributeDefList IXMLComplexTypeDef.AttributeDefList => GetAttributeDefList();
        /// <summary>
        /// AttributeDefs and AttributeGroups always throw a not-implemented error in this stub,
        /// while the library's complex type gives back collections of its attribute declarations
        /// and attribute groups; only AttributeDefList reads attribute declarations here.
        /// </summary>
        IXMLAttributeDefs IXMLComplexTypeDef.AttributeDefs => throw NoAttributeDefinitions();
        IXMLAttributeGroups IXMLComplexTypeDef.AttributeGroups => throw NoAttributeDefinitions();
        IXMLBaseTypeIndicator IXMLComplexTypeDef.BaseTypeIndicator => GetContentNode();
        IXMLElementCompositor IXMLComplexTypeDef.CompositorNode => GetCompositorNode();
        TContentModel IXMLComplexTypeDef.ContentModel { get => GetContentModel(); set => SetContentModel(value); }
        TDerivationMethod IXMLComplexTypeDef.DerivationMethod { get => GetDerivationMethod(); set => SetDerivationMethod(value); }
        IXMLElementDefList IXMLComplexTypeDef.ElementDefList => GetElementDefList();
        IXMLElementDefs IXMLComplexTypeDef.ElementDefs => GetElementDefs();
        IXMLElementCompositors IXMLComplexTypeDef.ElementCompositors => GetElementCompositors();
        IXMLElementGroups IXMLComplexTypeDef.ElementGroups => GetElementGroups();
        IXMLElementGroup IXMLComplexTypeDef.GroupRef => GetGroupRef();

        [CLSCompliant(false), ComVisible(false)]
        public class ComplexTypeDefFactory : TXMLTypeDef.TypeDefFactory
        {
            public static ComplexTypeDefFactory Instance;

            static ComplexTypeDefFactory()
            {
                Instance = new ComplexTypeDefFactory();
                RuntimeHelpers.RunClassConstructor(typeof(TXMLComplexTypeDef).TypeHandle);
            }

            public ComplexTypeDefFactory()
            {
                FInstanceTypeHandle = typeof(TXMLComplexTypeDef).TypeHandle;
                FClassParent = TXMLTypeDef.TypeDefFactory.Instance;
            }
        }
    }

    /// <summary>The extension or restriction under complexContent/simpleContent: the content model of a derived type.</summary>
    [TUnitName("Elrevia.Vcl.XmlSchema")]
    public class TXMLComplexContent : TXMLSchemaNode, IXMLComplexContent, IXMLSchemaNode, IXMLNode
    {
        static TXMLComplexContent()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.XmlSchema).TypeHandle);
        }

        public TXMLComplexContent([In] IDOMNode ADOMNode, [In] TXMLNode AParentNode, [In] TXMLDocument OwnerDoc) : base(ADOMNode, AParentNode, OwnerDoc)
        {
        }

        [TIdentifier("CreateHosted")]
        public TXMLComplexContent(TXMLNode HostNode, [In, DefaultParameterValue(default(HostedMarker))] HostedMarker Marker) : base(HostNode, Marker)
        {
        }

        public override void AfterConstruction()
        {
            RegisterChildNodes(new string[] { "all", "choice", "sequence", "group" },
                new TXMLNode.XmlNodeFactory[] { TXMLElementCompositor.ElementCompositorFactory.Instance, TXMLElementCompositor.ElementCompositorFactory.Instance, TXMLElementCompositor.ElementCompositorFactory.Instance, TXMLElementGroup.ElementGroupFactory.Instance });
            base.AfterConstruction();
        }

        /// <summary>
        /// In this stub, GetAttributeDefs and GetAttributeGroups always throw the same
        /// not-implemented error, while the library's extension or restriction node gives back its
        /// attribute declaration and attribute group collections.
        /// </summary>
        IXMLAttributeDefs IXMLComplexContent.GetAttributeDefs() => throw TXMLComplexTypeDef.NoAttributeDefinitions();
        IXMLAttributeGroups IXMLComplexContent.GetAttributeGroups() => throw TXMLComplexTypeDef.NoAttributeDefinitions();
        IXMLElementCompositor IXMLComplexContent.GetCompositorNode() => TXMLComplexTypeDef.ModelCompositor(this);
        IXMLElementCompositors IXMLComplexContent.GetCompositors() => TXMLComplexTypeDef.EnsureModelCompositor(this).Compositors;
        TContentModel IXMLComplexContent.GetContentModel() => TXMLComplexTypeDef.ModelContentModel(this);
        IXMLElementDefs IXMLComplexContent.GetElementDefs() => TXMLComplexTypeDef.EnsureModelCompositor(this).ElementDefs;
        IXMLElementGroups IXMLComplexContent.GetElementGroups() => TXMLComplexTypeDef.EnsureModelCompositor(this).ElementGroups;
        IXMLElementGroup IXMLComplexContent.GetGroupRef() => TXMLComplexTypeDef.ModelGroupRef(this);
        void IXMLComplexContent.SetContentModel(TContentModel Value) => TXMLComplexTypeDef.SetModelContentModel(this, Value);

        [CLSCompliant(false), ComVisible(false)]
        public class ComplexContentFactory : TXMLNode.XmlNodeFactory
        {
            public static new ComplexContentFactory Instance;

            static ComplexContentFactory()
            {
                Instance = new ComplexContentFactory();
                RuntimeHelpers.RunClassConstructor(typeof(TXMLComplexContent).TypeHandle);
            }

            public ComplexContentFactory()
            {
                FInstanceTypeHandle = typeof(TXMLComplexContent).TypeHandle;
                FClassParent = TXMLNode.XmlNodeFactory.Instance;
            }
        }
    }

    /// <summary>The element declarations of a schema or of a compositor.</summary>
    [TUnitName("Elrevia.Vcl.XmlSchema")]
    public class TXMLElementDefs : TXMLSchemaItems, IXMLElementDefs, IXMLSchemaItems, IXMLNode, IXMLNodeCollection
    {
        static TXMLElementDefs()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.XmlSchema).TypeHandle);
        }

        public TXMLElementDefs([In] IDOMNode ADOMNode, [In] TXMLNode AParentNode, [In] TXMLDocument OwnerDoc) : base(ADOMNode, AParentNode, OwnerDoc)
        {
        }

        [TIdentifier("CreateHosted")]
        public TXMLElementDefs(TXMLNode HostNode, [In, DefaultParameterValue(default(SearchKind))] SearchKind Kind) : base(HostNode, Kind)
        {
        }

        protected internal IXMLElementDef GetItem(int Index) => (IXMLElementDef)List[Index];

        /// <summary>One string is a reference to a global element.</summary>
        protected internal IXMLElementDef Add([In] string RefName)
        {
            IXMLElementDef result = (IXMLElementDef)AddItem(-1);
            result.RefName = RefName;
            return result;
        }

        protected internal IXMLElementDef Add([In] string Name, [In] string DataType)
        {
            IXMLElementDef result = (IXMLElementDef)AddItem(-1);
            result.Name = Name;
            if (!string.IsNullOrEmpty(DataType))
                result.DataTypeName = DataType;
            return result;
        }

        /// <summary>A named element with an anonymous local type, complex or simple.</summary>
        protected internal IXMLElementDef Add([In] string Name, bool ComplexLocalType, [DefaultParameterValue("")] string BaseTypeName)
        {
            IXMLElementDef result = (IXMLElementDef)AddItem(-1);
            result.Name = Name;
            IXMLTypeDef localType = (IXMLTypeDef)result.AddChild(ComplexLocalType ? "complexType" : "simpleType", -1);
            if (!string.IsNullOrEmpty(BaseTypeName))
                localType.BaseTypeName = BaseTypeName;
            return result;
        }

        protected internal IXMLElementDef Find([In] string Name) => (IXMLElementDef)((IXMLSchemaItems)this).FindItem(Name);

        protected internal IXMLElementDef Insert(int Index) => (IXMLElementDef)AddItem(Index);

        IXMLElementDef IXMLElementDefs.Add(string RefName) => Add(RefName);
        IXMLElementDef IXMLElementDefs.Add(string Name, string DataType) => Add(Name, DataType);
        IXMLElementDef IXMLElementDefs.Add(string Name, bool ComplexLocalType, string BaseTypeName) => Add(Name, ComplexLocalType, BaseTypeName);
        IXMLElementDef IXMLElementDefs.Find(string Name) => Find(Name);
        IXMLElementDef IXMLElementDefs.Insert(int Index) => Insert(Index);
        IXMLElementDef IXMLElementDefs.this[int Index] => GetItem(Index);

        [CLSCompliant(false), ComVisible(false)]
        public class ElementDefsFactory : TXMLNodeCollection.XmlNodeCollectionFactory
        {
            public static new ElementDefsFactory Instance;

            static ElementDefsFactory()
            {
                Instance = new ElementDefsFactory();
                RuntimeHelpers.RunClassConstructor(typeof(TXMLElementDefs).TypeHandle);
            }

            public ElementDefsFactory()
            {
                FInstanceTypeHandle = typeof(TXMLElementDefs).TypeHandle;
                FClassParent = TXMLNodeCollection.XmlNodeCollectionFactory.Instance;
            }
        }
    }

    /// <summary>A named group of elements (xs:group), or a reference to one.</summary>
    [TUnitName("Elrevia.Vcl.XmlSchema")]
    public class TXMLElementGroup : TXMLSchemaItem, IXMLElementGroup, IXMLSchemaRefItem, IXMLAnnotatedItem, IXMLNode, IXMLSchemaNode, IXMLSchemaItem
    {
        static TXMLElementGroup()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.XmlSchema).TypeHandle);
        }

        public TXMLElementGroup([In] IDOMNode ADOMNode, [In] TXMLNode AParentNode, [In] TXMLDocument OwnerDoc) : base(ADOMNode, AParentNode, OwnerDoc)
        {
        }

        [TIdentifier("CreateHosted")]
        public TXMLElementGroup(TXMLNode HostNode, [In, DefaultParameterValue(default(SearchKind))] SearchKind Kind) : base(HostNode, Kind)
        {
        }

        public override void AfterConstruction()
        {
            RegisterChildNodes(new string[] { "all", "choice", "sequence" },
                new TXMLNode.XmlNodeFactory[] { TXMLElementCompositor.ElementCompositorFactory.Instance, TXMLElementCompositor.ElementCompositorFactory.Instance, TXMLElementCompositor.ElementCompositorFactory.Instance });
            base.AfterConstruction();
        }

        protected internal override IXMLSchemaItems GlobalCollection()
        {
            TXMLSchemaDef schema = SchemaObject();
            return schema == null ? null : (IXMLSchemaItems)((IXMLSchemaDef)schema).ElementGroups;
        }

        private IXMLElementCompositor Compositor()
        {
            IXMLElementGroup target = RefItem as IXMLElementGroup;
            if (target != null)
                return target.CompositorNode;
            IXMLElementCompositor compositor = (IXMLElementCompositor)ChildNodes.FindNode(typeof(IXMLElementCompositor));
            if (compositor == null)
                compositor = (IXMLElementCompositor)AddChild("sequence", -1);
            return compositor;
        }

        IXMLElementGroup IXMLElementGroup.Ref { get => RefItem as IXMLElementGroup; set => RefItem = value; }
        IXMLElementCompositor IXMLElementGroup.CompositorNode => Compositor();
        IXMLElementDefs IXMLElementGroup.ElementDefs => Compositor().ElementDefs;
        IXMLElementGroups IXMLElementGroup.ElementGroups => Compositor().ElementGroups;
        IXMLElementCompositors IXMLElementGroup.ElementCompositors => Compositor().Compositors;

        [CLSCompliant(false), ComVisible(false)]
        public class ElementGroupFactory : TXMLNode.XmlNodeFactory
        {
            public static new ElementGroupFactory Instance;

            static ElementGroupFactory()
            {
                Instance = new ElementGroupFactory();
                RuntimeHelpers.RunClassConstructor(typeof(TXMLElementGroup).TypeHandle);
            }

            public ElementGroupFactory()
            {
                FInstanceTypeHandle = typeof(TXMLElementGroup).TypeHandle;
                FClassParent = TXMLNode.XmlNodeFactory.Instance;
            }
        }
    }

    /// <summary>The element groups of a schema or of a compositor.</summary>
    [TUnitName("Elrevia.Vcl.XmlSchema")]
    public class TXMLElementGroups : TXMLSchemaItems, IXMLElementGroups, IXMLSchemaItems, IXMLNode, IXMLNodeCollection
    {
        static TXMLElementGroups()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.XmlSchema).TypeHandle);
        }

        public TXMLElementGroups([In] IDOMNode ADOMNode, [In] TXMLNode AParentNode, [In] TXMLDocument OwnerDoc) : base(ADOMNode, AParentNode, OwnerDoc)
        {
        }

        [TIdentifier("CreateHosted")]
        public TXMLElementGroups(TXMLNode HostNode, [In, DefaultParameterValue(default(SearchKind))] SearchKind Kind) : base(HostNode, Kind)
        {
        }

        /// <summary>A global collection names a new group, any other refers to one.</summary>
        protected internal IXMLElementGroup Add([In] string NameOrRef)
        {
            IXMLElementGroup result = (IXMLElementGroup)AddItem(-1);
            if (IsGlobal)
                result.Name = NameOrRef;
            else
                result.RefName = NameOrRef;
            return result;
        }

        protected internal IXMLElementGroup Find([In] string Name) => (IXMLElementGroup)((IXMLSchemaItems)this).FindItem(Name);

        protected internal IXMLElementGroup Insert(int Index) => (IXMLElementGroup)AddItem(Index);

        protected internal IXMLElementGroup GetItem(int Index) => (IXMLElementGroup)List[Index];

        IXMLElementGroup IXMLElementGroups.Add(string NameOrRef) => Add(NameOrRef);
        IXMLElementGroup IXMLElementGroups.Find(string Name) => Find(Name);
        IXMLElementGroup IXMLElementGroups.Insert(int Index) => Insert(Index);
        IXMLElementGroup IXMLElementGroups.this[int Index] => GetItem(Index);

        [CLSCompliant(false), ComVisible(false)]
        public class ElementGroupsFactory : TXMLNodeCollection.XmlNodeCollectionFactory
        {
            public static new ElementGroupsFactory Instance;

            static ElementGroupsFactory()
            {
                Instance = new ElementGroupsFactory();
                RuntimeHelpers.RunClassConstructor(typeof(TXMLElementGroups).TypeHandle);
            }

            public ElementGroupsFactory()
            {
                FInstanceTypeHandle = typeof(TXMLElementGroups).TypeHandle;
                FClassParent = TXMLNodeCollection.XmlNodeCollectionFactory.Instance;
            }
        }
    }

    /// <summary>The nested compositors (all, choice, sequence) of a compositor.</summary>
    [TUnitName("Elrevia.Vcl.XmlSchema")]
    public class TXMLElementCompositors : TXMLSchemaItems, IXMLElementCompositors, IXMLSchemaItems, IXMLNode, IXMLNodeCollection
    {
        private static readonly string[] CompositorTags = { "all", "choice", "sequence" };

        static TXMLElementCompositors()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.XmlSchema).TypeHandle);
        }

        public TXMLElementCompositors([In] IDOMNode ADOMNode, [In] TXMLNode AParentNode, [In] TXMLDocument OwnerDoc) : base(ADOMNode, AParentNode, OwnerDoc)
        {
        }

        [TIdentifier("CreateHosted")]
        public TXMLElementCompositors(TXMLNode HostNode, [In, DefaultParameterValue(default(SearchKind))] SearchKind Kind) : base(HostNode, Kind)
        {
        }

        /// <summary>Every compositor kind is an item, whatever tag the collection was made for.</summary>
        internal override bool IsCollectionItem(IXMLNode Node)
        {
            return Node is IXMLElementCompositor;
        }

        protected internal IXMLElementCompositor Add([DefaultParameterValue(TCompositorType.ctSequence)] TCompositorType CompositorType)
        {
            FItemTag = CompositorTags[(int)CompositorType];
            return (IXMLElementCompositor)AddItem(-1);
        }

        protected internal IXMLElementCompositor Insert(int Index)
        {
            FItemTag = "sequence";
            return (IXMLElementCompositor)AddItem(Index);
        }

        protected internal IXMLElementCompositor GetItem(int Index) => (IXMLElementCompositor)List[Index];

        IXMLElementCompositor IXMLElementCompositors.Add(TCompositorType CompositorType) => Add(CompositorType);
        IXMLElementCompositor IXMLElementCompositors.Insert(int Index) => Insert(Index);
        IXMLElementCompositor IXMLElementCompositors.this[int Index] => GetItem(Index);

        [CLSCompliant(false), ComVisible(false)]
        public class ElementCompositorsFactory : TXMLNodeCollection.XmlNodeCollectionFactory
        {
            public static new ElementCompositorsFactory Instance;

            static ElementCompositorsFactory()
            {
                Instance = new ElementCompositorsFactory();
                RuntimeHelpers.RunClassConstructor(typeof(TXMLElementCompositors).TypeHandle);
            }

            public ElementCompositorsFactory()
            {
                FInstanceTypeHandle = typeof(TXMLElementCompositors).TypeHandle;
                FClassParent = TXMLNodeCollection.XmlNodeCollectionFactory.Instance;
            }
        }
    }

    /// <summary>The simple types that XML Schema defines, kept in a document of their own.</summary>
    [TUnitName("Elrevia.Vcl.XmlSchema")]
    public class TXMLBuiltInTypes : TXMLSimpleTypeDefs, IXMLSimpleTypeDefs, IXMLSchemaItems, IXMLNode, IXMLNodeCollection
    {
        private static readonly string[] TypeNames =
        {
            "anySimpleType", "string", "boolean", "decimal", "float", "double", "duration", "dateTime", "time", "date",
            "gYearMonth", "gYear", "gMonthDay", "gDay", "gMonth", "hexBinary", "base64Binary", "anyURI", "QName", "NOTATION",
            "normalizedString", "token", "language", "NMTOKEN", "NMTOKENS", "Name", "NCName", "ID", "IDREF", "IDREFS",
            "ENTITY", "ENTITIES", "integer", "nonPositiveInteger", "negativeInteger", "long", "int", "short", "byte",
            "nonNegativeInteger", "unsignedLong", "unsignedInt", "unsignedShort", "unsignedByte", "positiveInteger"
        };

        static TXMLBuiltInTypes()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.XmlSchema).TypeHandle);
        }

        public TXMLBuiltInTypes([In] IDOMNode ADOMNode, [In] TXMLNode AParentNode, [In] TXMLDocument OwnerDoc) : base(ADOMNode, AParentNode, OwnerDoc)
        {
        }

        public override void AfterConstruction()
        {
            RegisterChildNode("simpleType", TXMLSimpleTypeDef.SimpleTypeDefFactory.Instance, "");
            base.AfterConstruction();
        }

        /// <summary>Builds the list for a schema whose own namespace has the given prefix.</summary>
        internal static TXMLBuiltInTypes Create(string Prefix, string NamespaceURI)
        {
            TXMLDocument doc = new TXMLDocument();
            doc.Active = true;
            string uri = string.IsNullOrEmpty(NamespaceURI) ? XmlSchema.XMLSchemaURI : NamespaceURI;
            IXMLNode root = doc.AddChild(XmlDom.MakeNodeName(Prefix, "schema"), uri);
            foreach (string name in TypeNames)
                root.AddChild(XmlDom.MakeNodeName(Prefix, "simpleType"), uri, false, -1)["name"] = name;
            TXMLBuiltInTypes types = new TXMLBuiltInTypes(root.DOMNode, null, doc);
            types.FItemTag = "simpleType";
            return types;
        }

        protected internal IXMLSimpleTypeDef Find([In] string Name)
        {
            string localName = XmlDom.ExtractLocalName(Name);
            IXMLNodeList items = List;
            for (int i = 0; i < items.Count; i++)
                if (Variants.VarToWideStr(items.Get(i)["name"]) == localName)
                    return (IXMLSimpleTypeDef)items.Get(i);
            return null;
        }

        IXMLSimpleTypeDef IXMLSimpleTypeDefs.Find(string Name) => Find(Name);
    }
}
