// Stand-in for the runtime library's XmlSchema unit (schema definition, type definitions and their collections), which can't be had; written from its callers.
namespace Elrevia.Vcl.Units
{
    using System;
    using System.Runtime.CompilerServices;
    using Elrevia.Vcl;

    public sealed class XmlSchema
    {
        public const string XMLSchemaURI = "http://www.w3.org/2001/XMLSchema";

        static XmlSchema()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Variants).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(XmlDom).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(XmlDoc).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(XmlConst).TypeHandle);
            Initialize();
        }

        /// <summary>
        /// The body is empty in this stub, so the static constructor's call to it does no setup of
        /// its own.
        /// </summary>
        public static void Initialize()
        {
        }

        private static string Format(string Msg, object[] Args)
        {
            if (Args == null || Args.Length == 0)
                return Msg;
            // Unlike the library, which places the arguments into the message as format
            // placeholders, this stub keeps the message as it is. It then adds the arguments after
            // it, in parentheses and separated by commas. For example, the message "Bad" with the
            // arguments 1 and "x" gives "Bad (1, x)".
            return Msg + " (" + string.Join(", ", Array.ConvertAll(Args, a => Variants.VarToWideStr(a))) + ")";
        }

        public static void SchemaValidationError(string Msg, object[] Args)
        {
            throw new ESchemaValidation(Format(Msg, Args));
        }

        public static void SchemaParseError(string Msg, object[] Args)
        {
            throw new ESchemaParse(Format(Msg, Args));
        }

        /// <summary>The item of the collection with that local name, in the schema's target namespace.</summary>
        public static IXMLSchemaItem FindItemNS(TXMLSchemaItems Items, string Name, string NamespaceURI)
        {
            if (Items == null)
                return null;
            IXMLSchemaDef schemaDef = Items.SchemaDef;
            if (!string.IsNullOrEmpty(NamespaceURI) && schemaDef != null
                && !XmlDom.SameNamespace(NamespaceURI, Variants.VarToWideStr(schemaDef.TargetNamespace)))
                return null;
            string localName = XmlDom.ExtractLocalName(Name);
            IXMLNodeCollection collection = Items;
            for (int i = 0; i < collection.Count; i++)
            {
                IXMLSchemaItem item = collection[i] as IXMLSchemaItem;
                if (item != null && string.CompareOrdinal(item.Name ?? "", localName ?? "") == 0)
                    return item;
            }
            return null;
        }

        /// <summary>No schema translators (DTD, XDR ...) are registered in this library, so none matches.</summary>
        public static IXMLSchemaTranslator FindSchemaImporter(string FileName)
        {
            return null;
        }

        public static IXMLSchemaTranslator FindSchemaExporter(string FileName)
        {
            return null;
        }
    }
}

namespace Elrevia.Vcl
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Elrevia.Delphi;
    using Elrevia.Vcl.Units;

    /// <summary>Marker of the constructors that build a node hosted on another node.</summary>
    public enum HostedMarker : byte
    {
        Hosted = 0
    }

    public interface IXMLSimpleContent : IXMLSchemaNode, IXMLNode
    {
    }

    public interface IXMLSchemaImport : IXMLSchemaDocRef, IXMLAnnotatedItem, IXMLNode, IXMLSchemaNode
    {
    }

    public interface IXMLSchemaInclude : IXMLSchemaDocRef, IXMLAnnotatedItem, IXMLNode, IXMLSchemaNode
    {
    }

    // Accessor methods behind the properties of the annotation interfaces (declared in Elrevia.Vcl.Interfaces.cs).
    public partial interface IXMLAnnotatedItem
    {
        IXMLAppInfoCollection GetAppInfoCollection();
        IXMLDocumentationCollection GetDocumentationCollection();
    }

    public partial interface IXMLAnnotation
    {
        IXMLAppInfoCollection GetAppInfoCollection();
        IXMLDocumentationCollection GetDocumentationCollection();
    }

    public partial interface IXMLAppInfo
    {
        object GetSource();
        void SetSource(object Value);
    }

    public partial interface IXMLAppInfoCollection
    {
        IXMLAppInfo GetItem(int Index);
        IXMLAppInfo GetAppInfo(Type AppInfoType, TXMLNode.XmlNodeFactory AppInfoClassType);
    }

    // The missing part of TXMLSchemaDoc (TXMLSchemaDoc.cs).
    public partial class TXMLSchemaDoc
    {
        internal bool FWasImported;
        internal bool FEnableTranslation;

        IXMLSchemaDef IXMLSchemaDoc.SchemaDef => GetSchemaDef();

        bool IXMLSchemaDoc.WasImported => GetWasImported();
    }

    // The missing part of TXMLElementCompositor (TXMLElementCompositor.cs).
    public partial class TXMLElementCompositor
    {
        TCompositorType IXMLElementCompositor.CompositorType => GetCompositorType();
        object IXMLElementCompositor.MaxOccurs { get => GetMaxOccurs(); set => SetMaxOccurs(value); }
        object IXMLElementCompositor.MinOccurs { get => GetMinOccurs(); set => SetMinOccurs(value); }
        IXMLElementCompositors IXMLElementCompositor.Compositors => GetCompositors();
        IXMLElementDefs IXMLElementCompositor.ElementDefs => GetElementDefs();
        IXMLElementGroups IXMLElementCompositor.ElementGroups => GetElementGroups();

        [CLSCompliant(false), ComVisible(false)]
        public class ElementCompositorFactory : TXMLNode.XmlNodeFactory
        {
            public static new ElementCompositorFactory Instance;

            static ElementCompositorFactory()
            {
                Instance = new ElementCompositorFactory();
                RuntimeHelpers.RunClassConstructor(typeof(TXMLElementCompositor).TypeHandle);
            }

            public ElementCompositorFactory()
            {
                FInstanceTypeHandle = typeof(TXMLElementCompositor).TypeHandle;
                FClassParent = TXMLNode.XmlNodeFactory.Instance;
            }
        }
    }

    /// <summary>The schema element: the root of a schema document and the home of its global items.</summary>
    [TUnitName("Elrevia.Vcl.XmlSchema")]
    public class TXMLSchemaDef : TXMLSchemaNode, IXMLSchemaDef, IXMLNode, IXMLSchemaNode
    {
        internal TAppInfoClassInfo[] FAppInfoClasses;
        private IXMLSimpleTypeDefs FSimpleTypes;
        private IXMLComplexTypeDefs FComplexTypes;
        private IXMLElementDefs FElementDefs;
        private IXMLElementGroups FElementGroups;
        private IXMLSchemaImports FSchemaImports;
        private IXMLSchemaIncludes FSchemaIncludes;
        private IXMLAnnotationItems FAnnotations;
        private IXMLSimpleTypeDefs FBuiltInTypes;

        static TXMLSchemaDef()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.XmlSchema).TypeHandle);
        }

        public TXMLSchemaDef([In] IDOMNode ADOMNode, [In] TXMLNode AParentNode, [In] TXMLDocument OwnerDoc) : base(ADOMNode, AParentNode, OwnerDoc)
        {
        }

        [TIdentifier("CreateHosted")]
        public TXMLSchemaDef(TXMLNode HostNode, [In, DefaultParameterValue(default(HostedMarker))] HostedMarker HostKind) : base(HostNode, HostKind)
        {
        }

        public override void AfterConstruction()
        {
            RegisterChildNodes(
                new string[] { "simpleType", "complexType", "element", "group", "annotation", "include", "import" },
                new TXMLNode.XmlNodeFactory[] { TXMLSimpleTypeDef.SimpleTypeDefFactory.Instance, TXMLComplexTypeDef.ComplexTypeDefFactory.Instance, TXMLElementDef.ElementDefFactory.Instance, TXMLElementGroup.ElementGroupFactory.Instance, TXMLAnnotation.AnnotationFactory.Instance, TXMLNode.XmlNodeFactory.ForType(typeof(TXMLSchemaInclude)), TXMLNode.XmlNodeFactory.ForType(typeof(TXMLSchemaImport)) });
            FSimpleTypes = (IXMLSimpleTypeDefs)CreateCollection(TXMLSimpleTypeDefs.SimpleTypeDefsFactory.Instance, typeof(IXMLSimpleTypeDef), "simpleType", "");
            FComplexTypes = (IXMLComplexTypeDefs)CreateCollection(TXMLNodeCollection.XmlNodeCollectionFactory.ForType(typeof(TXMLComplexTypeDefs)), typeof(IXMLComplexTypeDef), "complexType", "");
            FElementDefs = (IXMLElementDefs)CreateCollection(TXMLElementDefs.ElementDefsFactory.Instance, typeof(IXMLElementDef), "element", "");
            FElementGroups = (IXMLElementGroups)CreateCollection(TXMLElementGroups.ElementGroupsFactory.Instance, typeof(IXMLElementGroup), "group", "");
            FSchemaImports = (IXMLSchemaImports)CreateCollection(TXMLNodeCollection.XmlNodeCollectionFactory.ForType(typeof(TXMLSchemaImports)), typeof(IXMLSchemaImport), "import", "");
            FSchemaIncludes = (IXMLSchemaIncludes)CreateCollection(TXMLNodeCollection.XmlNodeCollectionFactory.ForType(typeof(TXMLSchemaIncludes)), typeof(IXMLSchemaInclude), "include", "");
            FAnnotations = (IXMLAnnotationItems)CreateCollection(TXMLNodeCollection.XmlNodeCollectionFactory.ForType(typeof(TXMLAnnotationCollection)), typeof(IXMLAnnotation), "annotation", "");
            base.AfterConstruction();
        }

        /// <summary>Schemas of the 1999 and 2000 drafts keep facets and bases on the type element itself.</summary>
        protected internal bool IsLegacyFormat
        {
            get
            {
                string uri = GetNamespaceURI();
                return uri == "http://www.w3.org/1999/XMLSchema" || uri == "http://www.w3.org/2000/10/XMLSchema";
            }
        }

        /// <summary>No appinfo classes are registered in this library, so no namespace has one.</summary>
        protected internal TXMLNode.XmlNodeFactory FindAppInfoClass(string NamespaceURI)
        {
            return null;
        }

        protected internal IXMLSchemaItems GetElementDefs()
        {
            return FElementDefs;
        }

        /// <summary>Loads the schema a schemaLocation names, relative to this schema's file.</summary>
        protected internal IXMLSchemaDef LoadSchemaRef(string SchemaLocation)
        {
            if (string.IsNullOrEmpty(SchemaLocation))
                return null;
            string fileName = SchemaLocation;
            string baseFile = OwnerDocument == null ? "" : OwnerDocument.FileName;
            if (!System.IO.Path.IsPathRooted(fileName) && !string.IsNullOrEmpty(baseFile))
                fileName = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(baseFile) ?? "", fileName);
            TXMLSchemaDoc doc = new TXMLSchemaDoc(fileName);
            doc.Active = true;
            return doc.GetSchemaDef();
        }

        /// <summary>A built-in type gets the schema's own prefix, any other type the target namespace prefix.</summary>
        protected internal string PrefixedTypeName([In] string TypeName)
        {
            if (string.IsNullOrEmpty(TypeName) || XmlDom.IsPrefixed(TypeName))
                return TypeName;
            bool builtIn = GetBuiltInTypes().Find(TypeName) != null && GetSimpleTypes().FindItem(TypeName) == null && GetComplexTypes().FindItem(TypeName) == null;
            return XmlDom.MakeNodeName(builtIn ? GetPrefix() : TargetNSPrefix, TypeName);
        }

        protected internal void SetTargetNamespace([In] string NamespaceURI, [In] string NSPrefix)
        {
            SetAttribute("targetNamespace", NamespaceURI);
            if (!string.IsNullOrEmpty(NSPrefix))
                DeclareNamespace(NSPrefix, NamespaceURI);
        }

        protected internal IXMLSimpleTypeDefs GetSimpleTypes() => FSimpleTypes;
        protected internal IXMLComplexTypeDefs GetComplexTypes() => FComplexTypes;

        /// <summary>The built-in simple types, kept in a document of their own.</summary>
        protected internal IXMLSimpleTypeDefs GetBuiltInTypes()
        {
            if (FBuiltInTypes == null)
                FBuiltInTypes = TXMLBuiltInTypes.Create(GetPrefix(), GetNamespaceURI());
            return FBuiltInTypes;
        }

        protected internal object GetTargetNamespace()
        {
            return GetAttribute("targetNamespace");
        }

        protected internal string GetTargetNSPrefix()
        {
            string uri = Variants.VarToWideStr(GetTargetNamespace());
            if (string.IsNullOrEmpty(uri))
                return "";
            return XNodePrefixOf(uri);
        }

        private string XNodePrefixOf(string NamespaceURI)
        {
            IXMLNode decl = FindNamespaceDecl(NamespaceURI);
            return decl == null ? "" : decl.LocalName == "xmlns" ? "" : decl.LocalName;
        }

        private TFormChoice GetFormChoice(string AttrName)
        {
            return Variants.VarToWideStr(GetAttribute(AttrName)) == "qualified" ? TFormChoice.fcQualified : TFormChoice.fcUnqualified;
        }

        private void SetFormChoice(string AttrName, TFormChoice Value)
        {
            SetAttribute(AttrName, Value == TFormChoice.fcQualified ? "qualified" : "unqualified");
        }

        private static Exception NoSuchCollection()
        {
            return new EXMLDocError(Elrevia.Delphi.Units.System.LoadResString(typeof(XmlConst), XmlConst.SNotImplemented));
        }

        IXMLAnnotationItems IXMLSchemaDef.Annotations => FAnnotations;
        /// <summary>
        /// In this stub, asking a schema for its attribute definitions throws a not-implemented
        /// error. The library's schema definition returns the collection of global attribute
        /// definitions instead. The attribute groups and notation definitions on the next two lines
        /// throw the same way.
        /// </summary>
        IXMLAttributeDefs IXMLSchemaDef.AttributeDefs => throw NoSuchCollection();
        IXMLAttributeGroups IXMLSchemaDef.AttributeGroups => throw NoSuchCollection();
        IXMLNotationDefs IXMLSchemaDef.NotationDefs => throw NoSuchCollection();
        TFormChoice IXMLSchemaDef.AttributeFormDefault { get => GetFormChoice("attributeFormDefault"); set => SetFormChoice("attributeFormDefault", value); }
        TFormChoice IXMLSchemaDef.ElementFormDefault { get => GetFormChoice("elementFormDefault"); set => SetFormChoice("elementFormDefault", value); }
        IXMLSimpleTypeDefs IXMLSchemaDef.BuiltInTypes => GetBuiltInTypes();
        IXMLComplexTypeDefs IXMLSchemaDef.ComplexTypes => FComplexTypes;
        IXMLElementDefs IXMLSchemaDef.ElementDefs => FElementDefs;
        IXMLElementGroups IXMLSchemaDef.ElementGroups => FElementGroups;
        IXMLSchemaDoc IXMLSchemaDef.SchemaDoc => OwnerDocument as IXMLSchemaDoc;
        IXMLSchemaImports IXMLSchemaDef.SchemaImports => FSchemaImports;
        IXMLSchemaIncludes IXMLSchemaDef.SchemaIncludes => FSchemaIncludes;
        IXMLSimpleTypeDefs IXMLSchemaDef.SimpleTypes => FSimpleTypes;
        object IXMLSchemaDef.TargetNamespace => GetTargetNamespace();
        string IXMLSchemaDef.TargetNSPrefix => GetTargetNSPrefix();
        string IXMLSchemaDef.Version { get => Variants.VarToWideStr(GetAttribute("version")); set => SetAttribute("version", value); }
        string IXMLSchemaDef.PrefixedTypeName(string TypeName) => PrefixedTypeName(TypeName);
        void IXMLSchemaDef.SetTargetNamespace(string NamespaceURI, string NSPrefix) => SetTargetNamespace(NamespaceURI, NSPrefix);

        /// <summary>The first global element; setting one moves it in front of the others.</summary>
        IXMLElementDef IXMLSchemaDef.DocElementDef
        {
            get => FElementDefs.Count > 0 ? FElementDefs[0] : null;
            set
            {
                if (value == null || FElementDefs.Count == 0 || FElementDefs[0] == value)
                    return;
                IXMLNodeList children = GetChildNodes();
                children.Remove(value);
                children.Insert(children.IndexOf(FElementDefs[0]), value);
            }
        }

        bool IXMLSchemaDef.StrictFormat
        {
            get => FStrictFormat;
            set => FStrictFormat = value;
        }

        private bool FStrictFormat;

        private string TargetNSPrefix => GetTargetNSPrefix();

        [CLSCompliant(false), ComVisible(false)]
        public class MetaTXMLSchemaDef : TXMLNode.XmlNodeFactory
        {
            public static new MetaTXMLSchemaDef Instance;

            static MetaTXMLSchemaDef()
            {
                Instance = new MetaTXMLSchemaDef();
                RuntimeHelpers.RunClassConstructor(typeof(TXMLSchemaDef).TypeHandle);
            }

            public MetaTXMLSchemaDef()
            {
                FInstanceTypeHandle = typeof(TXMLSchemaDef).TypeHandle;
                FClassParent = TXMLNode.XmlNodeFactory.Instance;
            }
        }
    }
}
