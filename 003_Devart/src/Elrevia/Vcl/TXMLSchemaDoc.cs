/*
 * Provides an XML document for XML Schema files. On open it checks that the root element is a
 * schema definition. If a file name is set and translation is enabled, LoadData first looks for an
 * importer registered for that file. When one is found, it prepares an empty xs:schema document
 * and lets the importer fill the schema definition; otherwise the plain XML loader runs.
 * SaveToFile likewise looks for an exporter by the target name. Most other members forward to the
 * base document, each as a method paired with an explicit IXMLDocument or IXMLSchemaDoc
 * implementation that calls it.
 */
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
    /// <summary>
    /// Has no fields. Its only code is a static constructor that forces the XmlSchema unit's static
    /// constructor to run.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
    public struct TAppInfoClassInfo
    {
        static TAppInfoClassInfo()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.XmlSchema).TypeHandle);
        }
    }

    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.XmlSchema")]
    public partial class TXMLSchemaDoc : TXMLDocument, IXMLSchemaDoc, IXMLDocument
    {
        /// <summary>
        /// Is true only when the last LoadData filled the document through an importer, and false
        /// after a plain XML load.
        /// </summary>
        protected internal bool GetWasImported()
        {
            bool result;
            result = FWasImported;
            return result;
        }

        bool IXMLSchemaDoc.GetWasImported()
        {
            return GetWasImported();
        }

        /// <summary>
        /// The explicit cast returns null for a null root and throws InvalidCastException when the
        /// root does not implement IXMLSchemaDef.
        /// </summary>
        protected internal IXMLSchemaDef GetSchemaDef()
        {
            IXMLSchemaDef result;
            result = (IXMLSchemaDef) DocumentElement;
            return result;
        }

        IXMLSchemaDef IXMLSchemaDoc.GetSchemaDef()
        {
            return GetSchemaDef();
        }

        /// <summary>
        /// Checks only that the root implements IXMLSchemaDef. A null root also fails the is test
        /// and raises SchemaParseError with SInvalidSchema and no format arguments.
        /// </summary>
        protected internal virtual void CheckSchemaVersion()
        {
            if (!(DocumentElement is IXMLSchemaDef))
            {
                Elrevia.Vcl.Units.XmlSchema.SchemaParseError(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.XmlConst), "Elrevia.Vcl.XmlConst:SInvalidSchema"), new object[0]);
            }
        }

        /// <summary>
        /// Empty documents skip the check, so a new document with no root can be opened without a
        /// schema error.
        /// </summary>
        protected internal override void DoAfterOpen()
        {
            if (!IsEmptyDoc())
            {
                CheckSchemaVersion();
            }
        }

        protected internal override void LoadData()
        {
            IXMLSchemaTranslator translator;
            // Cleared first so that an import done by an earlier load does not carry over to a
            // plain XML load.
            FWasImported = false;
            if (Elrevia.Delphi.Units.System.WStrCmp(FileName, "") != 0 && EnableTranslation)
            {
                // The importer is chosen from the file name. A null result means no importer
                // applies, and the plain loader below runs instead.
                translator = Elrevia.Vcl.Units.XmlSchema.FindSchemaImporter(FileName);
                if (translator != null)
                {
                    // Must run before Translate, because GetSchemaDef reads the document root that
                    // the importer fills.
                    PrepareNewSchema();
                    translator.Translate(FileName, GetSchemaDef());
                    FWasImported = true;
                }
            }
            if (!FWasImported)
            {
                base.LoadData();
            }
        }

        /// <summary>
        /// Sets version "1.0" and requests the binding for the xs:schema element with TXMLSchemaDef
        /// in XMLSchemaURI. The returned node is not kept here; LoadData reads the root afterwards
        /// through GetSchemaDef.
        /// </summary>
        protected internal virtual void PrepareNewSchema()
        {
            Version = "1.0";
            GetDocBinding(Elrevia.Vcl.Units.XmlDom.MakeNodeName("xs", "schema"), TXMLSchemaDef.MetaTXMLSchemaDef.Instance, Elrevia.Vcl.Units.XmlSchema.XMLSchemaURI);
        }


        /// <summary>
        /// Turned on in AfterConstruction. When false, both LoadData and SaveToFile skip
        /// translators and use plain XML.
        /// </summary>
        protected internal bool EnableTranslation
        {
            get
            {
                bool result;
                result = FEnableTranslation;
                return result;
            }
            set
            {
                FEnableTranslation = value;
            }
        }

        /// <summary>
        /// Translation is enabled and three schema bindings are registered before the base
        /// AfterConstruction runs. Roots in the 2001, 2000/10 and 1999 XML Schema namespaces all
        /// bind to TXMLSchemaDef.
        /// </summary>
        public override void AfterConstruction()
        {
            FEnableTranslation = true;
            RegisterDocBinding("schema", TXMLSchemaDef.MetaTXMLSchemaDef.Instance, "http://www.w3.org/2001/XMLSchema");
            RegisterDocBinding("schema", TXMLSchemaDef.MetaTXMLSchemaDef.Instance, "http://www.w3.org/2000/10/XMLSchema");
            RegisterDocBinding("schema", TXMLSchemaDef.MetaTXMLSchemaDef.Instance, "http://www.w3.org/1999/XMLSchema");
            base.AfterConstruction();
            // Runs after the base setup and ORs the auto-indent flag in, so options already set
            // are kept.
            Options = Options | TXMLDocOptions.doNodeAutoIndent;
        }

        public override void SaveToFile([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.DefaultParameterValue("")] string AFileName)
        {
            Elrevia.Vcl.IXMLSchemaTranslator translator;
            // With translation off, no exporter is looked up and the base saver writes plain XML.
            // Unlike LoadData, there is no empty-name test here, so the default "" name also
            // reaches FindSchemaExporter.
            translator = EnableTranslation ? Elrevia.Vcl.Units.XmlSchema.FindSchemaExporter(AFileName) : null;
            if (translator != null)
            {
                translator.Translate(AFileName, GetSchemaDef());
            }
            else
            {
                base.SaveToFile(AFileName);
            }
        }


        /// <summary>
        /// Forces the XmlSchema unit's static constructor to run before this class is used.
        /// </summary>
        static TXMLSchemaDoc()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.XmlSchema).TypeHandle);
        }

        /// <summary>
        /// The three constructors match the three Create overloads of MetaTXMLSchemaDoc: owner,
        /// file name or none.
        /// </summary>
        public TXMLSchemaDoc(System.ComponentModel.Component AOwner) : base(AOwner)
        {
        }

        public TXMLSchemaDoc([System.Runtime.InteropServices.In] string AFileName) : base(AFileName)
        {
        }

        public TXMLSchemaDoc()
        {
        }

        /// <summary>
        /// Overrides GetActive only to forward to the base.
        /// </summary>
        protected internal override bool GetActive()
        {
            bool result;
            result = base.GetActive();
            return result;
        }

        /// <summary>
        /// The members from here to the end follow one pattern: a protected internal method calls
        /// the base implementation, and an explicit interface member calls that method. Interface
        /// calls therefore end up in the base document.
        /// </summary>
        protected internal int GetAsyncLoadState()
        {
            int result;
            result = base.GetAsyncLoadState();
            return result;
        }

        int IXMLDocument.GetAsyncLoadState()
        {
            return GetAsyncLoadState();
        }

        protected internal IXMLNodeList GetChildNodes()
        {
            IXMLNodeList result;
            result = base.GetChildNodes();
            return result;
        }

        IXMLNodeList IXMLDocument.GetChildNodes()
        {
            return GetChildNodes();
        }

        protected internal IXMLNode GetDocumentElement()
        {
            IXMLNode result;
            result = base.GetDocumentElement();
            return result;
        }

        IXMLNode IXMLDocument.GetDocumentElement()
        {
            return GetDocumentElement();
        }

        protected internal IXMLNode GetDocumentNode()
        {
            IXMLNode result;
            result = base.GetDocumentNode();
            return result;
        }

        IXMLNode IXMLDocument.GetDocumentNode()
        {
            return GetDocumentNode();
        }

        protected internal IDOMDocument GetDOMDocument()
        {
            IDOMDocument result;
            result = base.GetDOMDocument();
            return result;
        }

        IDOMDocument IXMLDocument.GetDOMDocument()
        {
            return GetDOMDocument();
        }

        protected internal string GetEncoding()
        {
            string result;
            result = base.GetEncoding();
            return result;
        }

        string IXMLDocument.GetEncoding()
        {
            return GetEncoding();
        }

        protected internal string GetFileName()
        {
            string result;
            result = base.GetFileName();
            return result;
        }

        string IXMLDocument.GetFileName()
        {
            return GetFileName();
        }

        protected internal bool GetModified()
        {
            bool result;
            result = base.GetModified();
            return result;
        }

        bool IXMLDocument.GetModified()
        {
            return GetModified();
        }

        protected internal string GetNodeIndentStr()
        {
            string result;
            result = base.GetNodeIndentStr();
            return result;
        }

        string IXMLDocument.GetNodeIndentStr()
        {
            return GetNodeIndentStr();
        }

        protected internal TXMLDocOptions GetOptions()
        {
            TXMLDocOptions result;
            result = base.GetOptions();
            return result;
        }

        TXMLDocOptions IXMLDocument.GetOptions()
        {
            return GetOptions();
        }

        protected internal TParseOptions GetParseOptions()
        {
            TParseOptions result;
            result = base.GetParseOptions();
            return result;
        }

        TParseOptions IXMLDocument.GetParseOptions()
        {
            return GetParseOptions();
        }

        protected internal string GetSchemaRef()
        {
            string result;
            result = base.GetSchemaRef();
            return result;
        }

        string IXMLDocument.GetSchemaRef()
        {
            return GetSchemaRef();
        }

        protected internal string GetStandAlone()
        {
            string result;
            result = base.GetStandAlone();
            return result;
        }

        string IXMLDocument.GetStandAlone()
        {
            return GetStandAlone();
        }

        protected internal string GetVersion()
        {
            string result;
            result = base.GetVersion();
            return result;
        }

        string IXMLDocument.GetVersion()
        {
            return GetVersion();
        }

        protected internal TStrings GetXML()
        {
            TStrings result;
            result = base.GetXML();
            return result;
        }

        TStrings IXMLDocument.GetXML()
        {
            return GetXML();
        }

        /// <summary>
        /// Passes Value to the base unchanged.
        /// </summary>
        protected internal override void SetActive([System.Runtime.InteropServices.In] bool Value)
        {
            base.SetActive(Value);
        }

        /// <summary>
        /// Replacing the root here does not run CheckSchemaVersion, so GetSchemaDef can later throw
        /// if the new root is not a schema definition.
        /// </summary>
        protected internal void SetDocumentElement([System.Runtime.InteropServices.In] IXMLNode Value)
        {
            base.SetDocumentElement(Value);
        }

        void IXMLDocument.SetDocumentElement(IXMLNode Value)
        {
            SetDocumentElement(Value);
        }

        protected internal void SetDOMDocument([System.Runtime.InteropServices.In] IDOMDocument Value)
        {
            base.SetDOMDocument(Value);
        }

        void IXMLDocument.SetDOMDocument(IDOMDocument Value)
        {
            SetDOMDocument(Value);
        }

        protected internal void SetEncoding([System.Runtime.InteropServices.In] string Value)
        {
            base.SetEncoding(Value);
        }

        void IXMLDocument.SetEncoding(string Value)
        {
            SetEncoding(Value);
        }

        protected internal void SetFileName([System.Runtime.InteropServices.In] string Value)
        {
            base.SetFileName(Value);
        }

        void IXMLDocument.SetFileName(string Value)
        {
            SetFileName(Value);
        }

        protected internal void SetNodeIndentStr([System.Runtime.InteropServices.In] string Value)
        {
            base.SetNodeIndentStr(Value);
        }

        void IXMLDocument.SetNodeIndentStr(string Value)
        {
            SetNodeIndentStr(Value);
        }

        protected internal void SetOptions([System.Runtime.InteropServices.In] TXMLDocOptions Value)
        {
            base.SetOptions(Value);
        }

        void IXMLDocument.SetOptions(TXMLDocOptions Value)
        {
            SetOptions(Value);
        }

        protected internal void SetParseOptions([System.Runtime.InteropServices.In] TParseOptions Value)
        {
            base.SetParseOptions(Value);
        }

        void IXMLDocument.SetParseOptions(TParseOptions Value)
        {
            SetParseOptions(Value);
        }

        protected internal void SetStandAlone([System.Runtime.InteropServices.In] string Value)
        {
            base.SetStandAlone(Value);
        }

        void IXMLDocument.SetStandAlone(string Value)
        {
            SetStandAlone(Value);
        }

        protected internal void SetVersion([System.Runtime.InteropServices.In] string Value)
        {
            base.SetVersion(Value);
        }

        void IXMLDocument.SetVersion(string Value)
        {
            SetVersion(Value);
        }

        protected internal void SetXML([System.Runtime.InteropServices.In] TStrings Value)
        {
            base.SetXML(Value);
        }

        void IXMLDocument.SetXML(TStrings Value)
        {
            SetXML(Value);
        }

        /// <summary>
        /// The two AddChild overloads forward to the base, with or without a namespace URI.
        /// </summary>
        public IXMLNode AddChild([System.Runtime.InteropServices.In] string TagName)
        {
            IXMLNode result;
            result = base.AddChild(TagName);
            return result;
        }

        public IXMLNode AddChild([System.Runtime.InteropServices.In] string TagName, [System.Runtime.InteropServices.In] string NamespaceURI)
        {
            IXMLNode result;
            result = base.AddChild(TagName, NamespaceURI);
            return result;
        }

        public IXMLNode CreateElement([System.Runtime.InteropServices.In] string TagOrData, [System.Runtime.InteropServices.In] string NamespaceURI)
        {
            IXMLNode result;
            result = base.CreateElement(TagOrData, NamespaceURI);
            return result;
        }

        /// <summary>
        /// Defaults to an element node with empty additional data.
        /// </summary>
        public IXMLNode CreateNode([System.Runtime.InteropServices.In] string NameOrData, [System.Runtime.InteropServices.DefaultParameterValue(TNodeType.ntElement)] TNodeType NodeType, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.DefaultParameterValue("")] string AddlData)
        {
            IXMLNode result;
            result = base.CreateNode(NameOrData, NodeType, AddlData);
            return result;
        }

        public string GeneratePrefix([System.Runtime.InteropServices.In] IXMLNode Node)
        {
            string result;
            result = base.GeneratePrefix(Node);
            return result;
        }

        /// <summary>
        /// Returns the base result. PrepareNewSchema uses this call with TXMLSchemaDef for the
        /// xs:schema root.
        /// </summary>
        public IXMLNode GetDocBinding([System.Runtime.InteropServices.In] string TagName, [Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.TClass))] Elrevia.Delphi.TClass DocNodeClass, [System.Runtime.InteropServices.DefaultParameterValue("")] string NamespaceURI)
        {
            IXMLNode result;
            result = base.GetDocBinding(TagName, DocNodeClass, NamespaceURI);
            return result;
        }

        /// <summary>
        /// Decides in DoAfterOpen whether the schema check runs.
        /// </summary>
        public bool IsEmptyDoc()
        {
            bool result;
            result = base.IsEmptyDoc();
            return result;
        }

        /// <summary>
        /// Forwards the file name, defaulting to "", to the base loader.
        /// </summary>
        public void LoadFromFile([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.DefaultParameterValue("")] string AFileName)
        {
            base.LoadFromFile(AFileName);
        }

        /// <summary>
        /// Defaults to xetUnknown when no encoding is given.
        /// </summary>
        public void LoadFromStream([System.Runtime.InteropServices.In] TStream Stream, [System.Runtime.InteropServices.DefaultParameterValue(TXMLEncodingType.xetUnknown)] TXMLEncodingType EncodingType)
        {
            base.LoadFromStream(Stream, EncodingType);
        }

        /// <summary>
        /// Overloads for AnsiString and string forward to the matching base LoadFromXML.
        /// </summary>
        public void LoadFromXML([System.Runtime.InteropServices.In] Elrevia.Delphi.AnsiString XML)
        {
            base.LoadFromXML(XML);
        }

        public void LoadFromXML([System.Runtime.InteropServices.In] string XML)
        {
            base.LoadFromXML(XML);
        }

        public void Refresh()
        {
            base.Refresh();
        }

        /// <summary>
        /// Also called by AfterConstruction to register the three schema namespaces.
        /// </summary>
        public void RegisterDocBinding([System.Runtime.InteropServices.In] string TagName, [Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.TClass))] Elrevia.Delphi.TClass DocNodeClass, [System.Runtime.InteropServices.DefaultParameterValue("")] string NamespaceURI)
        {
            base.RegisterDocBinding(TagName, DocNodeClass, NamespaceURI);
        }

        public void Resync()
        {
            base.Resync();
        }

        /// <summary>
        /// Writes plain XML through the base; only SaveToFile tries an exporter.
        /// </summary>
        public void SaveToStream([System.Runtime.InteropServices.In] TStream Stream)
        {
            base.SaveToStream(Stream);
        }

        /// <summary>
        /// Both overloads pass XML by reference so the base can write the text into the caller's
        /// variable.
        /// </summary>
        public void SaveToXML(ref Elrevia.Delphi.AnsiString XML)
        {
            base.SaveToXML(ref XML);
        }

        public void SaveToXML(ref string XML)
        {
            base.SaveToXML(ref XML);
        }

        /// <summary>
        /// Stores the async-load handler through the base; the explicit IXMLDocument member below
        /// calls this method.
        /// </summary>
        protected internal void SetOnAsyncLoad([System.Runtime.InteropServices.In] TAsyncEventHandler Value)
        {
            base.SetOnAsyncLoad(Value);
        }

        void IXMLDocument.SetOnAsyncLoad(TAsyncEventHandler Value)
        {
            SetOnAsyncLoad(Value);
        }


        [System.CLSCompliant(false)][System.Runtime.InteropServices.ComVisible(false)]
        public partial class MetaTXMLSchemaDoc : TXMLDocument.MetaTXMLDocument
        {
            /// <summary>
            /// Class-reference object for TXMLSchemaDoc that links to the XML document class
            /// reference as its parent.
            /// </summary>
            public MetaTXMLSchemaDoc()
            {
                FInstanceTypeHandle = typeof(TXMLSchemaDoc).TypeHandle;
                FClassParent = TXMLDocument.MetaTXMLDocument.Instance;
            }

            /// <summary>
            /// Creates the single Instance first, then runs TXMLSchemaDoc's static constructor.
            /// </summary>
            static MetaTXMLSchemaDoc()
            {
                Instance = new TXMLSchemaDoc.MetaTXMLSchemaDoc();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TXMLSchemaDoc).TypeHandle);
            }

            /// <summary>
            /// Builds a schema document with the given owner.
            /// </summary>
            public override object Create(System.ComponentModel.Component AOwner)
            {
                object result;
                result = new TXMLSchemaDoc(AOwner);
                return result;
            }

            /// <summary>
            /// Builds a schema document from the given file name.
            /// </summary>
            public override object Create([System.Runtime.InteropServices.In] string AFileName)
            {
                object result;
                result = new TXMLSchemaDoc(AFileName);
                return result;
            }

            /// <summary>
            /// Builds a schema document with no owner or file.
            /// </summary>
            public override object Create()
            {
                object result;
                result = new TXMLSchemaDoc();
                return result;
            }
        }
    }
}
