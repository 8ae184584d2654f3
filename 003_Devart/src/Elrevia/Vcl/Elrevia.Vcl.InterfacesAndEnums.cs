/*
 * Declares contracts only, with no method bodies: an XML schema object model, COM interop
 * interfaces for recordsets and their parameter and property collections, and byte-backed enums
 * and delegates used elsewhere in the library. The schema interfaces stack up in layers.
 * IXMLSchemaNode reaches the owning schema definition, IXMLSchemaItem adds a name, IXMLTypeDef
 * adds facets, and IXMLSimpleTypeDef exposes a content node that the list, restriction and union
 * interfaces all implement. Schema collections pair a typed indexer with lookup by name or
 * position. The COM interfaces are bound by the runtime to existing COM objects through their
 * GUIDs, and their declaration order is their slot order.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Elrevia.Vcl
{
    /// <summary>
    /// Typed collection of schema include entries; Add creates an entry from a location string,
    /// while Insert only takes a position.
    /// </summary>
    [Guid("7D9A30D4-007E-47C1-9BC1-AF8A1919777B")]
    public interface IXMLSchemaIncludes : IXMLSchemaDocRefs, IXMLNode, IXMLNodeCollection
    {
        /// <summary>
        /// IndexerName makes the indexer's compiled name Items instead of the default Item, so
        /// callers going through reflection or COM see that name.
        /// </summary>
        [IndexerName("Items")]
        [System.ComponentModel.Browsable(false)]
        IXMLSchemaInclude this[int Index] { get; }

        IXMLSchemaInclude Add([In] string SchemaLocation);

        IXMLSchemaInclude Insert(int Index);
        // Accessor methods behind the properties above; the implementing classes write them explicitly.
        IXMLSchemaInclude GetItem(int Index);
    }

    /// <summary>
    /// Base contract for named schema entries; SetName and GetName are the accessor pair behind
    /// Name, so changing Name's type means changing both.
    /// </summary>
    [Guid("7EDFC120-4C43-11D4-83DA-00C04F60B2DD")]
    public interface IXMLSchemaItem : IXMLAnnotatedItem, IXMLNode, IXMLSchemaNode
    {
        [System.ComponentModel.Browsable(false)]
        string Name { get; [param: In] set; }

        bool IsGlobal();

        string ItemLocalName();
        // Accessor methods behind the properties above; the implementing classes write them explicitly.
        string GetName();
        void SetName(string Value);
    }

    /// <summary>
    /// Generic view over schema items; typed collections such as IXMLSimpleTypeDefs extend it and
    /// add their own typed indexer alongside GetSchemaItem.
    /// </summary>
    [Guid("7EDFC126-4C43-11D4-83DA-00C04F60B2DD")]
    public interface IXMLSchemaItems : IXMLNodeCollection, IXMLNode
    {
        [IndexerName("Items")]
        [System.ComponentModel.Browsable(false)]
        IXMLSchemaItem this[int Index] { get; }

        /// <summary>
        /// FindItem returns the item and IndexOfItem its position for the same name string, so
        /// callers choose between an object and an index without a second scan.
        /// </summary>
        IXMLSchemaItem FindItem([In] string Name);

        int IndexOfItem([In] string Name);
        // Accessor methods behind the properties above; the implementing classes write them explicitly.
        IXMLSchemaItem GetSchemaItem(int Index);
    }

    /// <summary>
    /// Every schema interface in this file reaches the IXMLSchemaDef it belongs to through this
    /// property, directly or by inheritance.
    /// </summary>
    [Guid("2DF0AEF7-6A69-45DB-8F4D-C00D6BE3F0AA")]
    public interface IXMLSchemaNode : IXMLNode
    {
        [System.ComponentModel.Browsable(false)]
        IXMLSchemaDef SchemaDef { get; }
        // Accessor methods behind the properties above; the implementing classes write them explicitly.
        IXMLSchemaDef GetSchemaDef();
    }

    /// <summary>
    /// A schema item that can refer to another by RefName; GlobalCollection returns an
    /// IXMLSchemaItems, whose FindItem and IndexOfItem take the same kind of name string.
    /// </summary>
    [Guid("41465201-D39A-4C39-ACBE-C3AF64F0720D")]
    public interface IXMLSchemaRefItem : IXMLSchemaItem, IXMLSchemaNode, IXMLNode, IXMLAnnotatedItem
    {
        [System.ComponentModel.Browsable(false)]
        string RefName { get; [param: In] set; }

        IXMLSchemaItems GlobalCollection();
        // Accessor methods behind the properties above; the implementing classes write them explicitly.
        string GetRefName();
        void SetRefName(string Value);
    }

    /// <summary>
    /// Translate receives both the file name and the schema definition, so one call covers a whole
    /// file in whichever direction the translator was made for.
    /// </summary>
    [Guid("9C4DB79C-1D60-4BF2-95EE-63FDF98237D0")]
    public interface IXMLSchemaTranslator
    {
        void Translate([In] string FileName, [In] IXMLSchemaDef SchemaDef);
    }

    /// <summary>
    /// Answers per file name whether import or export is supported and hands out a separate
    /// translator for each direction; since both share Translate, the direction is fixed by which
    /// getter produced the translator.
    /// </summary>
    [Guid("AAB226EE-51C1-4902-B883-FE538EB1F27E")]
    public interface IXMLSchemaTranslatorFactory
    {
        bool CanExportFile([In] string FileName);

        bool CanImportFile([In] string FileName);

        IXMLSchemaTranslator GetExportTranslator();

        IXMLSchemaTranslator GetImportTranslator();

        string GetTranslatorDescription();
    }

    /// <summary>
    /// A simple type definition; its content is reached through ContentNode or, typed more
    /// narrowly, through RestrictionNode.
    /// </summary>
    [Guid("7EDFC122-4C43-11D4-83DA-00C04F60B2DD")]
    public interface IXMLSimpleTypeDef : IXMLTypeDef, IXMLAnnotatedItem, IXMLNode, IXMLSchemaNode, IXMLSchemaItem
    {
        [System.ComponentModel.Browsable(false)]
        string Final { get; [param: In] set; }

        [System.ComponentModel.Browsable(false)]
        IXMLSimpleContent ContentNode { get; }

        /// <summary>
        /// Read-only here: the derivation method is reported, not set directly, so changing it goes
        /// through the content nodes rather than this property.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        TSimpleDerivationMethod DerivationMethod { get; }

        [System.ComponentModel.Browsable(false)]
        IXMLSimpleTypeRestriction RestrictionNode { get; }

        bool IsBuiltInType();
        // Accessor methods behind the properties above; the implementing classes write them explicitly.
        IXMLSimpleContent GetContentNode();
        TSimpleDerivationMethod GetDerivationMethod();
        string GetFinal();
        void SetFinal(string Value);
        IXMLSimpleTypeRestriction GetRestrictionNode();
    }

    /// <summary>
    /// Typed collection of simple type definitions, also used by IXMLSimpleTypeUnion to hold member
    /// types declared inline.
    /// </summary>
    [Guid("7EDFC127-4C43-11D4-83DA-00C04F60B2DD")]
    public interface IXMLSimpleTypeDefs : IXMLSchemaItems, IXMLNode, IXMLNodeCollection
    {
        [IndexerName("Items")]
        [System.ComponentModel.Browsable(false)]
        IXMLSimpleTypeDef this[int Index] { get; }

        /// <summary>
        /// DefaultParameterValue records a default for BaseTypeName in metadata; Add takes the new
        /// type's name first and its base type name second.
        /// </summary>
        IXMLSimpleTypeDef Add([In] string Name, [DefaultParameterValue("")] string BaseTypeName);

        IXMLSimpleTypeDef Find([In] string Name);

        IXMLSimpleTypeDef Insert(int Index);
        // Accessor methods behind the properties above; the implementing classes write them explicitly.
        IXMLSimpleTypeDef GetItem(int Index);
    }

    /// <summary>
    /// List content: following the XML Schema list form, the item type is given either by the
    /// ItemType name string or by a nested definition reached through SimpleTypeNode.
    /// </summary>
    [Guid("0E61C20B-9773-4716-AF81-1833000F15BC")]
    public interface IXMLSimpleTypeList : IXMLSimpleContent, IXMLNode, IXMLSchemaNode
    {
        [System.ComponentModel.Browsable(false)]
        string ItemType { get; [param: In] set; }

        [System.ComponentModel.Browsable(false)]
        IXMLSimpleTypeDef SimpleTypeNode { get; }
        // Accessor methods behind the properties above; the implementing classes write them explicitly.
        string GetItemType();
        void SetItemType(string Value);
        IXMLSimpleTypeDef GetSimpleTypeNode();
    }

    /// <summary>
    /// Restriction content names its base type as a string through BaseName rather than holding a
    /// type object.
    /// </summary>
    [Guid("7BE665E6-9D59-4E27-AF37-587A8CCA6306")]
    public interface IXMLSimpleTypeRestriction : IXMLSimpleContent, IXMLNode, IXMLSchemaNode
    {
        [System.ComponentModel.Browsable(false)]
        string BaseName { get; [param: In] set; }
        // Accessor methods behind the properties above; the implementing classes write them explicitly.
        string GetBaseName();
        void SetBaseName(string Value);
    }

    /// <summary>
    /// Union content keeps member types both as the MemberTypes name string and as the SimpleTypes
    /// collection of inline definitions.
    /// </summary>
    [Guid("EA433957-14EE-4ACA-8B95-65060923EB56")]
    public interface IXMLSimpleTypeUnion : IXMLSimpleContent, IXMLNode, IXMLSchemaNode
    {
        [System.ComponentModel.Browsable(false)]
        string MemberTypes { get; [param: In] set; }

        [System.ComponentModel.Browsable(false)]
        IXMLSimpleTypeDefs SimpleTypes { get; }
        // Accessor methods behind the properties above; the implementing classes write them explicitly.
        string GetMemberTypes();
        void SetMemberTypes(string Value);
        IXMLSimpleTypeDefs GetSimpleTypes();
    }

    /// <summary>
    /// Shared type contract; the facet properties below are typed object and marked Variant, so
    /// each get and set passes a variant instead of a fixed type, and callers must convert the
    /// value themselves.
    /// </summary>
    [Guid("7EDFC121-4C43-11D4-83DA-00C04F60B2DD")]
    public interface IXMLTypeDef : IXMLSchemaItem, IXMLSchemaNode, IXMLNode, IXMLAnnotatedItem
    {
        /// <summary>
        /// Bounded, Cardinality, Numeric and Ordered sit next to the constraining facets and use
        /// the same variant form.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        object Bounded { [return: Variant] get; [param: In, Variant] set; }

        [System.ComponentModel.Browsable(false)]
        object Cardinality { [return: Variant] get; [param: In, Variant] set; }

        [System.ComponentModel.Browsable(false)]
        IXMLEnumerationCollection Enumerations { get; }

        [System.ComponentModel.Browsable(false)]
        object FractionalDigits { [return: Variant] get; [param: In, Variant] set; }

        [System.ComponentModel.Browsable(false)]
        object Length { [return: Variant] get; [param: In, Variant] set; }

        [System.ComponentModel.Browsable(false)]
        object MaxExclusive { [return: Variant] get; [param: In, Variant] set; }

        [System.ComponentModel.Browsable(false)]
        object MaxInclusive { [return: Variant] get; [param: In, Variant] set; }

        [System.ComponentModel.Browsable(false)]
        object MaxLength { [return: Variant] get; [param: In, Variant] set; }

        [System.ComponentModel.Browsable(false)]
        object MinExclusive { [return: Variant] get; [param: In, Variant] set; }

        [System.ComponentModel.Browsable(false)]
        object MinInclusive { [return: Variant] get; [param: In, Variant] set; }

        [System.ComponentModel.Browsable(false)]
        object MinLength { [return: Variant] get; [param: In, Variant] set; }

        [System.ComponentModel.Browsable(false)]
        object Numeric { [return: Variant] get; [param: In, Variant] set; }

        [System.ComponentModel.Browsable(false)]
        object Ordered { [return: Variant] get; [param: In, Variant] set; }

        [System.ComponentModel.Browsable(false)]
        object Pattern { [return: Variant] get; [param: In, Variant] set; }

        [System.ComponentModel.Browsable(false)]
        object TotalDigits { [return: Variant] get; [param: In, Variant] set; }

        [System.ComponentModel.Browsable(false)]
        object Whitespace { [return: Variant] get; [param: In, Variant] set; }

        /// <summary>
        /// IsAnonymous and IsComplex classify the definition; IXMLSimpleTypeDef inherits IsComplex
        /// alongside its own IsBuiltInType.
        /// </summary>
        bool IsAnonymous();

        bool IsComplex();

        [System.ComponentModel.Browsable(false)]
        string BaseTypeName { get; [param: In] set; }

        /// <summary>
        /// Takes a Required flag and returns a plain IXMLNode rather than a schema-typed node.
        /// </summary>
        IXMLNode GetFacetParentNode(bool Required);
        // Accessor methods behind the properties above; the implementing classes write them explicitly.
        string GetBaseTypeName();
        IXMLEnumerationCollection GetEnumerations();
        object GetBounded();
        void SetBounded(object Value);
        object GetCardinality();
        void SetCardinality(object Value);
        object GetFractionalDigits();
        void SetFractionalDigits(object Value);
        object GetLength();
        void SetLength(object Value);
        object GetMaxExclusive();
        void SetMaxExclusive(object Value);
        object GetMaxInclusive();
        void SetMaxInclusive(object Value);
        object GetMaxLength();
        void SetMaxLength(object Value);
        object GetMinExclusive();
        void SetMinExclusive(object Value);
        object GetMinInclusive();
        void SetMinInclusive(object Value);
        object GetMinLength();
        void SetMinLength(object Value);
        object GetNumeric();
        void SetNumeric(object Value);
        object GetOrdered();
        void SetOrdered(object Value);
        object GetPattern();
        void SetPattern(object Value);
        object GetTotalDigits();
        void SetTotalDigits(object Value);
        object GetWhitespace();
        void SetWhitespace(object Value);
    }

    /// <summary>
    /// An item that refers to a type, either as an IXMLTypeDef object through DataType or by name
    /// through DataTypeName, two views of one reference with separate accessor pairs.
    /// </summary>
    [Guid("75D91C7E-6DFF-44CA-91E0-34E4314AE9D4")]
    public interface IXMLTypedSchemaItem : IXMLSchemaRefItem, IXMLAnnotatedItem, IXMLNode, IXMLSchemaNode, IXMLSchemaItem
    {
        [System.ComponentModel.Browsable(false)]
        IXMLTypeDef DataType { get; [param: In] set; }

        [System.ComponentModel.Browsable(false)]
        string DataTypeName { get; [param: In] set; }
        // Accessor methods behind the properties above; the implementing classes write them explicitly.
        IXMLTypeDef GetDataType();
        void SetDataType(IXMLTypeDef Value);
        string GetDataTypeName();
        void SetDataTypeName(string Value);
    }

    /// <summary>
    /// Byte-backed with explicit numbers 0 to 11, so each member keeps its value even if the list
    /// is reordered.
    /// </summary>
    public enum NODEClass : byte { nodeNULL = 0, nodeUNARY = 1, nodeBINARY = 2, nodeCOMPARE = 3, nodeFIELD = 4,  nodeCONST = 5, nodeTUPLE = 6, nodeCONTINUE = 7, nodeUDF = 8, nodeLIST = 9, nodeFUNC = 10, nodeLISTELEM = 11 }

    #region import of Parameters interface
    /// <summary>
    /// ComImport with InterfaceIsDual binds this to an existing COM interface by its GUID; members
    /// map to slots in declaration order, so inserting, removing or reordering members misaligns
    /// every call after the change.
    /// </summary>
    [ComImport, Guid("0000050D-0000-0010-8000-00AA006D2EA4"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface Parameters
    {
        [System.ComponentModel.Browsable(false)]
        int Count { get; }

        [return: MarshalAs(UnmanagedType.IUnknown)]
        object _NewEnum();

        void Refresh();

        /// <summary>
        /// Append marshals its argument as IDispatch, so the object passed must expose a COM
        /// dispatch interface.
        /// </summary>
        void Append([In, MarshalAs(UnmanagedType.IDispatch)] object Object_);

        /// <summary>
        /// The index is a variant, so it is not limited to an integer position.
        /// </summary>
        void Delete([OleVariant] object Index);

        [System.ComponentModel.Browsable(false)]
        _Parameter this[[OleVariant] object Index] { get; }
    }
    #endregion

    #region import of Properties interface
    /// <summary>
    /// Same slot-order rule as Parameters; the variant indexer returns Property_ entries.
    /// </summary>
    [ComImport, Guid("00000504-0000-0010-8000-00AA006D2EA4"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface Properties
    {
        [System.ComponentModel.Browsable(false)]
        int Count { get; }

        [return: MarshalAs(UnmanagedType.IUnknown)]
        object _NewEnum();

        void Refresh();

        [System.ComponentModel.Browsable(false)]
        Property_ this[[OleVariant] object Index] { get; }
    }
    #endregion

    #region import of Property_ interface
    [ComImport, Guid("00000503-0000-0010-8000-00AA006D2EA4"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface Property_
    {
        [System.ComponentModel.Browsable(false)]
        object Value { [return: OleVariant] get; [param: OleVariant] set; }

        [System.ComponentModel.Browsable(false)]
        string Name { get; }

        /// <summary>
        /// Type_ is returned as a raw unsigned enum value marked TOleEnum, not as a .NET enum, so
        /// callers compare against numbers or cast.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        uint Type_ { [return: TOleEnum] get; }

        [System.ComponentModel.Browsable(false)]
        int Attributes { get; set; }
    }
    #endregion

    #region import of Recordset15 interface
    /// <summary>
    /// Dual COM recordset interface; enum-valued members are passed as uint marked TOleEnum, so C#
    /// enums such as TADOLockType must be cast, and the byte-backed enums widen to uint.
    /// </summary>
    [ComImport, Guid("0000050E-0000-0010-8000-00AA006D2EA4"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface Recordset15
    {
        [System.ComponentModel.Browsable(false)]
        Properties Properties { get; }

        [System.ComponentModel.Browsable(false)]
        uint AbsolutePosition { [return: TOleEnum] get; [param: TOleEnum] set; }

        /// <summary>
        /// Two setters for one value: set_ActiveConnection passes an IDispatch object, while
        /// _set_ActiveConnection passes a variant, and get_ActiveConnection reads it back as a
        /// variant.
        /// </summary>
        void set_ActiveConnection([In, MarshalAs(UnmanagedType.IDispatch)] object pvar);

        void _set_ActiveConnection([OleVariant] object pvar);

        [return: OleVariant]
        object get_ActiveConnection();

        /// <summary>
        /// BOF and EOF come back as Elrevia.Delphi.WordBool rather than bool, keeping the COM
        /// boolean's size in the slot.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        Elrevia.Delphi.WordBool BOF { get; }

        [System.ComponentModel.Browsable(false)]
        object Bookmark { [return: OleVariant] get; [param: OleVariant] set; }

        [System.ComponentModel.Browsable(false)]
        int CacheSize { get; set; }

        [System.ComponentModel.Browsable(false)]
        uint CursorType { [return: TOleEnum] get; [param: TOleEnum] set; }

        [System.ComponentModel.Browsable(false)]
        Elrevia.Delphi.WordBool EOF { get; }

        [System.ComponentModel.Browsable(false)]
        Fields Fields { get; }

        [System.ComponentModel.Browsable(false)]
        uint LockType { [return: TOleEnum] get; [param: TOleEnum] set; }

        [System.ComponentModel.Browsable(false)]
        int MaxRecords { get; set; }

        [System.ComponentModel.Browsable(false)]
        int RecordCount { get; }

        /// <summary>
        /// Like ActiveConnection, Source has an IDispatch setter and a string setter, and reads
        /// back as a variant.
        /// </summary>
        void set_Source([In, MarshalAs(UnmanagedType.IDispatch)] object pvSource);

        void _set_Source([In] string pvSource);

        [return: OleVariant]
        object get_Source();

        void AddNew([OleVariant] object FieldList, [OleVariant] object Values);

        void CancelUpdate();

        void Close();

        void Delete([TOleEnum] uint AffectRecords);

        [return: OleVariant]
        object GetRows(int Rows, [OleVariant] object Start, [OleVariant] object Fields);

        void Move(int NumRecords, [OleVariant] object Start);

        void MoveNext();

        void MovePrevious();

        void MoveFirst();

        void MoveLast();

        /// <summary>
        /// CursorType and LockType are passed as raw uint here even though they are also exposed as
        /// properties above.
        /// </summary>
        void Open([OleVariant] object Source, [OleVariant] object ActiveConnection, [TOleEnum] uint CursorType, [TOleEnum] uint LockType, int Options);

        void Requery(int Options);

        void _xResync([TOleEnum] uint AffectRecords);

        void Update([OleVariant] object Fields, [OleVariant] object Values);

        [System.ComponentModel.Browsable(false)]
        uint AbsolutePage { [return: TOleEnum] get; [param: TOleEnum] set; }

        [System.ComponentModel.Browsable(false)]
        uint EditMode { [return: TOleEnum] get; }

        [System.ComponentModel.Browsable(false)]
        object Filter { [return: OleVariant] get; [param: OleVariant] set; }

        [System.ComponentModel.Browsable(false)]
        int PageCount { get; }

        [System.ComponentModel.Browsable(false)]
        int PageSize { get; set; }

        [System.ComponentModel.Browsable(false)]
        string Sort { get; [param: In] set; }

        [System.ComponentModel.Browsable(false)]
        int Status { get; }

        [System.ComponentModel.Browsable(false)]
        int State { get; }

        _Recordset _xClone();

        void UpdateBatch([TOleEnum] uint AffectRecords);

        void CancelBatch([TOleEnum] uint AffectRecords);

        [System.ComponentModel.Browsable(false)]
        uint CursorLocation { [return: TOleEnum] get; [param: TOleEnum] set; }

        /// <summary>
        /// RecordsAffected is an out variant filled by the call, next to the returned recordset.
        /// </summary>
        _Recordset NextRecordset([OleVariant] out object RecordsAffected);

        Elrevia.Delphi.WordBool Supports([TOleEnum] uint CursorOptions);

        /// <summary>
        /// IndexerName compiles this indexer as Collect; with variant index and value it reads and
        /// writes field values through the recordset itself.
        /// </summary>
        [IndexerName("Collect")]
        [System.ComponentModel.Browsable(false)]
        object this[[OleVariant] object Index]
        {
            [return: OleVariant]
            get;
            [param: OleVariant]
            set;
        }

        [System.ComponentModel.Browsable(false)]
        uint MarshalOptions { [return: TOleEnum] get; [param: TOleEnum] set; }

        void Find([In] string Criteria, int SkipRecords, [TOleEnum] uint SearchDirection, [OleVariant] object Start);
    }
    #endregion

    #region import of Recordset20 interface
    /// <summary>
    /// Restates every Recordset15 member in the same order before adding its own, because a
    /// ComImport interface's slots come only from its own declarations; C# inheritance would not
    /// reproduce the base slots.
    /// </summary>
    [ComImport, Guid("0000054F-0000-0010-8000-00AA006D2EA4"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface Recordset20
    {
        [System.ComponentModel.Browsable(false)]
        Properties Properties { get; }

        [System.ComponentModel.Browsable(false)]
        uint AbsolutePosition { [return: TOleEnum] get; [param: TOleEnum] set; }

        void set_ActiveConnection([In, MarshalAs(UnmanagedType.IDispatch)] object pvar);

        void _set_ActiveConnection([OleVariant] object pvar);

        [return: OleVariant]
        object get_ActiveConnection();

        [System.ComponentModel.Browsable(false)]
        Elrevia.Delphi.WordBool BOF { get; }

        [System.ComponentModel.Browsable(false)]
        object Bookmark { [return: OleVariant] get; [param: OleVariant] set; }

        [System.ComponentModel.Browsable(false)]
        int CacheSize { get; set; }

        [System.ComponentModel.Browsable(false)]
        uint CursorType { [return: TOleEnum] get; [param: TOleEnum] set; }

        [System.ComponentModel.Browsable(false)]
        Elrevia.Delphi.WordBool EOF { get; }

        [System.ComponentModel.Browsable(false)]
        Fields Fields { get; }

        [System.ComponentModel.Browsable(false)]
        uint LockType { [return: TOleEnum] get; [param: TOleEnum] set; }

        [System.ComponentModel.Browsable(false)]
        int MaxRecords { get; set; }

        [System.ComponentModel.Browsable(false)]
        int RecordCount { get; }

        void set_Source([In, MarshalAs(UnmanagedType.IDispatch)] object pvSource);

        void _set_Source([In] string pvSource);

        [return: OleVariant]
        object get_Source();

        void AddNew([OleVariant] object FieldList, [OleVariant] object Values);

        void CancelUpdate();

        void Close();

        void Delete([TOleEnum] uint AffectRecords);

        [return: OleVariant]
        object GetRows(int Rows, [OleVariant] object Start, [OleVariant] object Fields);

        void Move(int NumRecords, [OleVariant] object Start);

        void MoveNext();

        void MovePrevious();

        void MoveFirst();

        void MoveLast();

        void Open([OleVariant] object Source, [OleVariant] object ActiveConnection, [TOleEnum] uint CursorType, [TOleEnum] uint LockType, int Options);

        void Requery(int Options);

        void _xResync([TOleEnum] uint AffectRecords);

        void Update([OleVariant] object Fields, [OleVariant] object Values);

        [System.ComponentModel.Browsable(false)]
        uint AbsolutePage { [return: TOleEnum] get; [param: TOleEnum] set; }

        [System.ComponentModel.Browsable(false)]
        uint EditMode { [return: TOleEnum] get; }

        [System.ComponentModel.Browsable(false)]
        object Filter { [return: OleVariant] get; [param: OleVariant] set; }

        [System.ComponentModel.Browsable(false)]
        int PageCount { get; }

        [System.ComponentModel.Browsable(false)]
        int PageSize { get; set; }

        [System.ComponentModel.Browsable(false)]
        string Sort { get; [param: In] set; }

        [System.ComponentModel.Browsable(false)]
        int Status { get; }

        [System.ComponentModel.Browsable(false)]
        int State { get; }

        _Recordset _xClone();

        void UpdateBatch([TOleEnum] uint AffectRecords);

        void CancelBatch([TOleEnum] uint AffectRecords);

        [System.ComponentModel.Browsable(false)]
        uint CursorLocation { [return: TOleEnum] get; [param: TOleEnum] set; }

        _Recordset NextRecordset([OleVariant] out object RecordsAffected);

        Elrevia.Delphi.WordBool Supports([TOleEnum] uint CursorOptions);

        [IndexerName("Collect")]
        [System.ComponentModel.Browsable(false)]
        object this[[OleVariant] object Index]
        {
            [return: OleVariant]
            get;
            [param: OleVariant]
            set;
        }

        [System.ComponentModel.Browsable(false)]
        uint MarshalOptions { [return: TOleEnum] get; [param: TOleEnum] set; }

        void Find([In] string Criteria, int SkipRecords, [TOleEnum] uint SearchDirection, [OleVariant] object Start);

        /// <summary>
        /// Members from here on exist only in Recordset20 and occupy the slots after Find.
        /// </summary>
        void Cancel();

        /// <summary>
        /// DataSource is marshalled as IUnknown in both directions, unlike ActiveConnection, which
        /// uses IDispatch.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        object DataSource { [return: MarshalAs(UnmanagedType.IUnknown)] get; [param: In, MarshalAs(UnmanagedType.IUnknown)] set; }

        void Save([In] string FileName, [TOleEnum] uint PersistFormat);

        [System.ComponentModel.Browsable(false)]
        object ActiveCommand { [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [System.ComponentModel.Browsable(false)]
        Elrevia.Delphi.WordBool StayInSync { get; set; }

        /// <summary>
        /// GetString takes the format as a raw uint plus the row count and the column, row and null
        /// strings, in that parameter order.
        /// </summary>
        string GetString([TOleEnum] uint StringFormat, int NumRows, [In] string ColumnDelimeter, [In] string RowDelimeter, [In] string NullExpr);

        [System.ComponentModel.Browsable(false)]
        string DataMember { get; [param: In] set; }

        /// <summary>
        /// The comparison result comes back as a raw TOleEnum uint.
        /// </summary>
        [return: TOleEnum]
        uint CompareBookmarks([OleVariant] object Bookmark1, [OleVariant] object Bookmark2);

        /// <summary>
        /// Clone takes a lock type, whereas Recordset15's _xClone takes none; both return
        /// _Recordset.
        /// </summary>
        _Recordset Clone([TOleEnum] uint LockType);

        void Resync([TOleEnum] uint AffectRecords, [TOleEnum] uint ResyncValues);
    }
    #endregion

    #region import of RecordsetEventsVt interface
    /// <summary>
    /// InterfaceIsIUnknown means a plain slot table with no IDispatch members, so an implementing
    /// sink is called by slot position and must keep this member order.
    /// </summary>
    [ComImport, Guid("00000403-0000-0010-8000-00AA006D2EA4"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface RecordsetEventsVt
    {
        /// <summary>
        /// The Will callbacks run before a change and the Complete callbacks after it, with an
        /// Error argument; adStatus is passed by ref so the handler can write a status back to the
        /// caller.
        /// </summary>
        void WillChangeField(int cFields, [OleVariant] object Fields, [TOleEnum] ref uint adStatus, [In] _Recordset pRecordset);

        void FieldChangeComplete(int cFields, [OleVariant] object Fields, [In] Error pError, [TOleEnum] ref uint adStatus, [In] _Recordset pRecordset);

        void WillChangeRecord([TOleEnum] uint adReason, int cRecords, [TOleEnum] ref uint adStatus, [In] _Recordset pRecordset);

        void RecordChangeComplete([TOleEnum] uint adReason, int cRecords, [In] Error pError, [TOleEnum] ref uint adStatus, [In] _Recordset pRecordset);

        void WillChangeRecordset([TOleEnum] uint adReason, [TOleEnum] ref uint adStatus, [In] _Recordset pRecordset);

        void RecordsetChangeComplete([TOleEnum] uint adReason, [In] Error pError, [TOleEnum] ref uint adStatus, [In] _Recordset pRecordset);

        void WillMove([TOleEnum] uint adReason, [TOleEnum] ref uint adStatus, [In] _Recordset pRecordset);

        void MoveComplete([TOleEnum] uint adReason, [In] Error pError, [TOleEnum] ref uint adStatus, [In] _Recordset pRecordset);

        /// <summary>
        /// fMoreData is also by ref, so the handler reports back whether more data follows.
        /// </summary>
        void EndOfRecordset(ref Elrevia.Delphi.WordBool fMoreData, [TOleEnum] ref uint adStatus, [In] _Recordset pRecordset);

        /// <summary>
        /// Progress and MaxProgress are passed as two ints, so a completion share is computed by
        /// the handler, for example 25 of 100 gives a quarter.
        /// </summary>
        void FetchProgress(int Progress, int MaxProgress, [TOleEnum] ref uint adStatus, [In] _Recordset pRecordset);

        void FetchComplete([In] Error pError, [TOleEnum] ref uint adStatus, [In] _Recordset pRecordset);
    }
    #endregion

    /// <summary>
    /// Byte enum with values 0 to 4; it must be widened and cast to uint before being passed to the
    /// recordset's LockType or Open.
    /// </summary>
    public enum TADOLockType : byte { ltUnspecified = 0, ltReadOnly = 1, ltPessimistic = 2, ltOptimistic = 3, ltBatchOptimistic = 4 }

    /// <summary>
    /// Callback invoked with a single TActionClient.
    /// </summary>
    public delegate void TActionProc(TActionClient AClient);

    /// <summary>
    /// Values 0 to 3 fit the AffectRecords parameters of Delete, UpdateBatch and CancelBatch after
    /// a cast to uint.
    /// </summary>
    public enum TAffectRecords : byte { arCurrent = 0, arFiltered = 1, arAll = 2, arAllChapters = 3 }

    public delegate void TAggUpdateEvent(TAggregate Agg);

    public enum TAnimationStyle : byte { asNone = 0, asDefault = 1, asUnFold = 2, asSlide = 3, asFade = 4 }

    public delegate void TAsyncEventHandler(object Sender, int AsyncLoadState);

    public enum TAutoRefreshFlag : byte { arNone = 0, arAutoInc = 1, arDefault = 2 }

    public enum TAutoStopAction : byte { saNone = 0, saRollback = 1, saCommit = 2, saRollbackRetaining = 3, saCommitRetaining = 4 }

    public enum TBackgroundLayout : byte { blNormal = 0, blStretch = 1, blTile = 2, blLeftBanner = 3, blRightBanner = 4 }

    /// <summary>
    /// Ordinal form of the backup options, numbered 0 to 6; TBackupOptions is the matching flag
    /// set.
    /// </summary>
    public enum TBackupOption : byte { IgnoreChecksums = 0, IgnoreLimbo = 1, MetadataOnly = 2, NoGarbageCollection = 3, OldMetadataDesc = 4, NonTransportable = 5, ConvertExtTables = 6 }

    /// <summary>
    /// Each flag equals 1 shifted left by the ordinal of the TBackupOption member of the same name,
    /// and TSetElementType links the two; for example IgnoreLimbo (ordinal 1) and MetadataOnly
    /// (ordinal 2) combine to 2 plus 4, giving 6, and all seven together give 127, which still fits
    /// in a byte.
    /// </summary>
    [Serializable, Flags, Elrevia.Delphi.TSetElementType(typeof(TBackupOption))]
    public enum TBackupOptions : byte { IgnoreChecksums = 1, IgnoreLimbo = 2, MetadataOnly = 4, NoGarbageCollection = 8, OldMetadataDesc = 16, NonTransportable = 32, ConvertExtTables = 64 }

    public enum TBarEdge : byte { beLeft = 0, beRight = 1, beEither = 2 }

    public enum TBarOrientation : byte { boLeftToRight = 0, boRightToLeft = 1, boTopToBottom = 2, boBottomToTop = 3 }

    public enum TBlobStreamMode : byte { bmRead = 0, bmWrite = 1, bmReadWrite = 2 }

    /// <summary>
    /// Marked as a subrange from 15 to 31 of TFieldType, so its members carry those numbers rather
    /// than starting at zero; ftBlob is 15 and ftOraClob is 31.
    /// </summary>
    [Elrevia.Delphi.TSubrange, Elrevia.Delphi.TUInt32Subrange(15u, 31u, typeof(TFieldType))]
    public enum TBlobType : byte { ftBlob = 15, ftMemo = 16, ftGraphic = 17, ftFmtMemo = 18, ftParadoxOle = 19, ftDBaseOle = 20, ftTypedBinary = 21, ftCursor = 22, ftFixedChar = 23, ftWideString = 24, ftLargeint = 25, ftADT = 26, ftArray = 27, ftReference = 28, ftDataSet = 29, ftOraBlob = 30, ftOraClob = 31 }

    /// <summary>
    /// Four bookmark states numbered 0 to 3.
    /// </summary>
    public enum TBookmarkFlag : byte { bfCurrent = 0, bfBOF = 1, bfEOF = 2, bfInserted = 3 }

    /// <summary>
    /// Operator codes numbered 0 to 37; explicit numbers keep each code fixed regardless of member
    /// order, and all fit in the byte base type.
    /// </summary>
    public enum TCANOperator : byte { coNOTDEFINED = 0, coISBLANK = 1, coNOTBLANK = 2, coEQ = 3, coNE = 4, coGT = 5, coLT = 6, coGE = 7, coLE = 8, coNOT = 9, coAND = 10, coOR = 11, coTUPLE2 = 12, coFIELD2 = 13, coCONST2 = 14, coMINUS = 15, coADD = 16, coSUB = 17, coMUL = 18, coDIV = 19, coMOD = 20, coREM = 21, coSUM = 22, coCOUNT = 23, coMIN = 24, coMAX = 25, coAVG = 26, coCONT = 27, coUDF2 = 28, coCONTINUE2 = 29, coLIKE = 30, coIN = 31, coLIST2 = 32, coUPPER = 33, coLOWER = 34, coFUNC2 = 35, coLISTELEM2 = 36, coASSIGN = 37 }
}
