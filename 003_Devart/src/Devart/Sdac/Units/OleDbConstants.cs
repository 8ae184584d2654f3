/*
 * Declares the identifiers that code working with OLE DB providers over COM passes across that
 * boundary. Interface, class, property-set, schema and object GUIDs are static Guid fields;
 * property IDs, flag bits, enumerated values, type tags, status codes and HRESULTs are integer
 * constants, plus a few string constants. The static field initializers build every Guid before
 * the static constructor body runs. That body then forces six other units' class constructors in a
 * fixed order, hands Finalization to AddFinalization, and calls InitializeDefaults. A private
 * nested class declares paired native-pointer and managed-array fields that start at their default
 * values.
 */
using System;
using Elrevia.Delphi.Units;
using Elrevia.Vcl.Units;
using Devart.Dac.Units;
namespace Devart.Sdac.Units {
    /// <summary>
    /// The class has only static members and constants but declares no instance constructor, so C#
    /// supplies a public parameterless one and new OleDbConstants() compiles. Reading a const
    /// member never runs the static constructor, because the compiler copies const values into the
    /// caller. Reading any static Guid field does run it first, if it has not already run. Code
    /// that needs the six units below to be initialized therefore cannot get that by touching a
    /// const such as DBTYPE_WSTR.
    /// </summary>
    public sealed class OleDbConstants {
        /// <summary>
        /// Runs at most once. It runs after every static field initializer in this class has run in
        /// textual order, so each Guid field already holds its parsed value here. If an initializer
        /// or this body throws, the runtime records the failure, and every later access to a static
        /// field of the class throws TypeInitializationException with no retry. That includes a
        /// FormatException raised while parsing one of the Guid literals below.
        /// </summary>
        static OleDbConstants() {
            // RunClassConstructor runs the target type's static constructor if it has not run yet
            // and otherwise does nothing. These six calls therefore fix an initialization order
            // only for units that nothing else has touched before. If one of those constructors
            // fails, the call throws TypeInitializationException and the lines after it do not
            // execute, including the AddFinalization registration.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Windows).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Variants).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ActiveX).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRTypes).TypeHandle);
            // Finalization is wrapped in a _FinalizeHandler and passed to
            // AddFinalization; nothing else in this class calls it. The call comes
            // after the units are initialized and before InitializeDefaults, so an exception from
            // InitializeDefaults leaves the handler already passed on.
            Elrevia.Delphi.Units.System.AddFinalization(new Elrevia.Delphi._FinalizeHandler(OleDbConstants.Finalization));
            // Last step of type initialization, after the six units and the finalization handler.
            // The target method has an empty body, so this call changes no field. Any exception it
            // raised would reach whichever caller first touched a static field of this class,
            // wrapped in TypeInitializationException, however unrelated that access looked.
            OleDbConstants.InitializeDefaults();
        }

        /// <summary>
        /// The Guid fields are public static but not readonly. Reading one gives a copy, because
        /// Guid is a struct, but assigning the field changes the value that every later reader in
        /// the process sees. Because they are fields rather than properties, they can be passed by
        /// ref to interop signatures that take a GUID by reference. The Guid(string) constructor
        /// accepts this braced 32-hex-digit form in either letter case; a malformed literal throws
        /// FormatException during type initialization.
        /// </summary>
        public static Guid CLSID_SQLOLEDB_ENUMERATOR = new Guid("{dfa22b8e-e68d-11d0-97e4-00c04fc2ad98}");

        /// <summary>
        /// By the COM naming convention, CLSID_ values name classes to instantiate and IID_ values
        /// name interfaces to request from an object. The compiler cannot check them: a CLSID that
        /// is not registered on the machine makes instance creation fail at run time, so a wrong
        /// digit in one of these literals only shows when the object is first created.
        /// </summary>
        public static Guid CLSID_OLEDB_ENUMERATOR = new Guid("{C8B522D0-5CF3-11CE-ADE5-00AA0044773D}");

        public static Guid CLSID_EXTENDEDERRORINFO = new Guid("{C8B522CF-5CF3-11CE-ADE5-00AA0044773D}");

        public static Guid CLSID_MSDAVTM = new Guid("{0C733A8E-2A1C-11CE-ADE5-00AA0044773D}");

        public static Guid CLSID_OLEDB_CONVERSIONLIBRARY = new Guid("{C8B522D1-5CF3-11CE-ADE5-00AA0044773D}");

        public static Guid CLSID_OLEDB_ROWPOSITIONLIBRARY = new Guid("{2048EEE6-7FA2-11D0-9E6A-00A0C9138C29}");

        public static Guid CLSID_DATALINKS = new Guid("{2206CDB2-19C1-11D1-89E0-00C04FD7A829}");

        public static Guid CLSID_CMultiLanguage = new Guid("{275C23E2-3747-11D0-9FEA-00AA003F8646}");

        public static Guid CLSID_ROWSET_TVP = new Guid("{C7EF28D5-7BEE-443F-86DA-E3984FCD4DF9}");

        /// <summary>
        /// The IID_ values that follow are what an interface query compares against. A mismatch in
        /// any of the 128 bits makes the object report that it does not support the interface,
        /// rather than hand back a different one. The block begins with the transaction interfaces
        /// and continues with accessor, rowset and command interfaces.
        /// </summary>
        public static Guid IID_ITransaction = new Guid("{0FB15084-AF41-11CE-BD2B-204C4F4F5020}");

        public static Guid IID_ITransactionOptions = new Guid("{3A6AD9E0-23B9-11CF-AD60-00AA00A74CCD}");

        public static Guid IID_ITransactionDispenser = new Guid("{3A6AD9E1-23B9-11CF-AD60-00AA00A74CCD}");

        public static Guid IID_ITransactionOutcomeEvents = new Guid("{3A6AD9E2-23B9-11CF-AD60-00AA00A74CCD}");

        /// <summary>
        /// These rowset interfaces are requested from objects the provider returns. A request for
        /// one the object does not implement yields a failure HRESULT and no pointer, so the caller
        /// has to check the result before using anything it got back.
        /// </summary>
        public static Guid IID_IAccessor = new Guid("{0C733A8C-2A1C-11CE-ADE5-00AA0044773D}");

        public static Guid IID_IRowset = new Guid("{0C733A7C-2A1C-11CE-ADE5-00AA0044773D}");

        public static Guid IID_IRowsetInfo = new Guid("{0C733A55-2A1C-11CE-ADE5-00AA0044773D}");

        public static Guid IID_IRowsetLocate = new Guid("{0C733A7D-2A1C-11CE-ADE5-00AA0044773D}");

        public static Guid IID_IRowsetResynch = new Guid("{0C733A84-2A1C-11CE-ADE5-00AA0044773D}");

        public static Guid IID_IRowsetScroll = new Guid("{0C733A7E-2A1C-11CE-ADE5-00AA0044773D}");

        public static Guid IID_IRowsetChange = new Guid("{0C733A05-2A1C-11CE-ADE5-00AA0044773D}");

        public static Guid IID_IRowsetUpdate = new Guid("{0C733A6D-2A1C-11CE-ADE5-00AA0044773D}");

        public static Guid IID_IRowsetIndex = new Guid("{0C733A82-2A1C-11CE-ADE5-00AA0044773D}");

        public static Guid IID_IMultipleResults = new Guid("{0C733A90-2A1C-11CE-ADE5-00AA0044773D}");

        public static Guid IID_IConvertType = new Guid("{0C733A88-2A1C-11CE-ADE5-00AA0044773D}");

        public static Guid IID_ICommandPrepare = new Guid("{0C733A26-2A1C-11CE-ADE5-00AA0044773D}");

        public static Guid IID_ICommandProperties = new Guid("{0C733A79-2A1C-11CE-ADE5-00AA0044773D}");

        public static Guid IID_ICommand = new Guid("{0C733A63-2A1C-11CE-ADE5-00AA0044773D}");

        public static Guid IID_ICommandWithParameters = new Guid("{0C733A64-2A1C-11CE-ADE5-00AA0044773D}");

        public static Guid IID_ISSCommandWithParameters = new Guid("{EEC30162-6087-467C-B995-7C523CE96561}");

        public static Guid IID_ICommandText = new Guid("{0C733A27-2A1C-11CE-ADE5-00AA0044773D}");

        public static Guid IID_IColumnsRowset = new Guid("{0C733A10-2A1C-11CE-ADE5-00AA0044773D}");

        public static Guid IID_IColumnsInfo = new Guid("{0C733A11-2A1C-11CE-ADE5-00AA0044773D}");

        public static Guid IID_IDBCreateCommand = new Guid("{0C733A1D-2A1C-11CE-ADE5-00AA0044773D}");

        public static Guid IID_IDBCreateSession = new Guid("{0C733A5D-2A1C-11CE-ADE5-00AA0044773D}");

        public static Guid IID_ISourcesRowset = new Guid("{0C733A1E-2A1C-11CE-ADE5-00AA0044773D}");

        public static Guid IID_IDBProperties = new Guid("{0C733A8A-2A1C-11CE-ADE5-00AA0044773D}");

        public static Guid IID_IDBInitialize = new Guid("{0C733A8B-2A1C-11CE-ADE5-00AA0044773D}");

        public static Guid IID_IDBInfo = new Guid("{0C733A89-2A1C-11CE-ADE5-00AA0044773D}");

        public static Guid IID_IDBDataSourceAdmin = new Guid("{0C733A7A-2A1C-11CE-ADE5-00AA0044773D}");

        /// <summary>
        /// The last letter of this literal is lower case while its neighbours are upper case. Guid
        /// parsing ignores hex letter case and equality compares the 16 parsed bytes, so this value
        /// equals the all-upper-case spelling. The same holds for the lower-case literals further
        /// down.
        /// </summary>
        public static Guid IID_ISessionProperties = new Guid("{0C733A85-2A1C-11CE-ADE5-00AA0044773d}");

        public static Guid IID_IIndexDefinition = new Guid("{0C733A68-2A1C-11CE-ADE5-00AA0044773D}");

        public static Guid IID_ITableDefinition = new Guid("{0C733A86-2A1C-11CE-ADE5-00AA0044773D}");

        public static Guid IID_IOpenRowset = new Guid("{0C733A69-2A1C-11CE-ADE5-00AA0044773D}");

        public static Guid IID_IRowsetFastLoad = new Guid("{5CF4CA13-EF21-11d0-97E7-00C04FC2AD98}");

        public static Guid IID_IErrorLookup = new Guid("{0C733A66-2A1C-11CE-ADE5-00AA0044773D}");

        public static Guid IID_ISQLErrorInfo = new Guid("{0C733A74-2A1C-11CE-ADE5-00AA0044773D}");

        public static Guid IID_IGetDataSource = new Guid("{0C733A75-2A1C-11CE-ADE5-00AA0044773D}");

        public static Guid IID_ITransactionLocal = new Guid("{0C733A5F-2A1C-11CE-ADE5-00AA0044773D}");

        public static Guid IID_ITransactionJoin = new Guid("{0C733A5E-2A1C-11CE-ADE5-00AA0044773D}");

        public static Guid IID_ITransactionObject = new Guid("{0C733A60-2A1C-11CE-ADE5-00AA0044773D}");

        public static Guid IID_IDBAsynchStatus = new Guid("{0C733A95-2A1C-11CE-ADE5-00AA0044773D}");

        public static Guid IID_ISSAsynchStatus = new Guid("{1FF1F743-8BB0-4c00-ACC4-C10E43B08FC1}");

        public static Guid IID_IRowsetFind = new Guid("{0C733A9D-2A1C-11CE-ADE5-00AA0044773D}");

        public static Guid IID_IRowPosition = new Guid("{0C733A94-2A1C-11CE-ADE5-00AA0044773D}");

        public static Guid IID_IRowPositionChange = new Guid("{0997A571-126E-11D0-9F8A-00A0C9A0631E}");

        public static Guid IID_IViewRowset = new Guid("{0C733A97-2A1C-11CE-ADE5-00AA0044773D}");

        public static Guid IID_IViewChapter = new Guid("{0C733A98-2A1C-11CE-ADE5-00AA0044773D}");

        public static Guid IID_IViewSort = new Guid("{0C733A9A-2A1C-11CE-ADE5-00AA0044773D}");

        public static Guid IID_IViewFilter = new Guid("{0C733A9B-2A1C-11CE-ADE5-00AA0044773D}");

        public static Guid IID_IRowsetView = new Guid("{0C733A99-2A1C-11CE-ADE5-00AA0044773D}");

        public static Guid IID_IMDFind = new Guid("{A07CCCD2-8148-11D0-87BB-00C04FC33942}");

        public static Guid IID_IMDRangeRowset = new Guid("{0C733AA0-2A1C-11CE-ADE5-00AA0044773D}");

        public static Guid IID_IAlterTable = new Guid("{0C733AA5-2A1C-11CE-ADE5-00AA0044773D}");

        public static Guid IID_IAlterIndex = new Guid("{0C733AA6-2A1C-11CE-ADE5-00AA0044773D}");

        public static Guid IID_ICommandPersist = new Guid("{0C733AA7-2A1C-11CE-ADE5-00AA0044773D}");

        public static Guid IID_IRowsetChapterMember = new Guid("{0C733AA8-2A1C-11CE-ADE5-00AA0044773D}");

        public static Guid IID_IRowsetRefresh = new Guid("{0C733AA9-2A1C-11CE-ADE5-00AA0044773D}");

        public static Guid IID_IParentRowset = new Guid("{0C733AAA-2A1C-11CE-ADE5-00AA0044773D}");

        public static Guid IID_ITrusteeGroupAdmin = new Guid("{0C733AA2-2A1C-11CE-ADE5-00AA0044773D}");

        public static Guid IID_IObjectAccessControl = new Guid("{0C733AA3-2A1C-11CE-ADE5-00AA0044773D}");

        public static Guid IID_ISecurityInfo = new Guid("{0C733AA4-2A1C-11CE-ADE5-00AA0044773D}");

        public static Guid IID_IDBPromptInitialize = new Guid("{2206CCB0-19C1-11D1-89E0-00C04FD7A829}");

        public static Guid IID_IDataInitialize = new Guid("{2206CCB1-19C1-11D1-89E0-00C04FD7A829}");

        public static Guid IID_IMultiLanguage = new Guid("{275C23E1-3747-11D0-9FEA-00AA003F8646}");

        public static Guid IID_IEnumCodePage = new Guid("{275C23E3-3747-11D0-9FEA-00AA003F8646}");

        public static Guid IID_IEnumRfc1766 = new Guid("{3DC39D1D-C030-11D0-B81B-00C04FC9B31F}");

        public static Guid IID_IMLangConvertCharset = new Guid("{D66D6F98-CDAA-11D0-B822-00C04FC9B31F}");

        /// <summary>
        /// Declared among the multidimensional GUIDs rather than with the DBSCHEMA_ block further
        /// down. The restriction count with the same suffix, CRESTRICTIONS_DBSCHEMA_TABLES_INFO, is
        /// 4.
        /// </summary>
        public static Guid DBSCHEMA_TABLES_INFO = new Guid("{C8B522E0-5CF3-11CE-ADE5-00AA0044773D}");

        /// <summary>
        /// MDGUID_MDX and DBGUID_MDX are built from the same literal, so == and Equals report them
        /// equal. They are still separate static fields: assigning one leaves the other unchanged,
        /// and code that compares against one name sees a change made through the other only if
        /// both are updated.
        /// </summary>
        public static Guid MDGUID_MDX = new Guid("{A07CCCD0-8148-11D0-87BB-00C04FC33942}");

        public static Guid DBGUID_MDX = new Guid("{A07CCCD0-8148-11D0-87BB-00C04FC33942}");

        /// <summary>
        /// MDSCHEMA_ GUIDs pair by suffix with the CRESTRICTIONS_MDSCHEMA_ counts further down, for
        /// example MDSCHEMA_CUBES with 3 and MDSCHEMA_MEMBERS with 12. By OLE DB convention, that
        /// count is the largest number of restriction values the schema rowset takes, so it bounds
        /// the length of a restrictions array built for it.
        /// </summary>
        public static Guid MDSCHEMA_CUBES = new Guid("{C8B522D8-5CF3-11CE-ADE5-00AA0044773D}");

        public static Guid MDSCHEMA_DIMENSIONS = new Guid("{C8B522D9-5CF3-11CE-ADE5-00AA0044773D}");

        public static Guid MDSCHEMA_HIERARCHIES = new Guid("{C8B522DA-5CF3-11CE-ADE5-00AA0044773D}");

        public static Guid MDSCHEMA_LEVELS = new Guid("{C8B522DB-5CF3-11CE-ADE5-00AA0044773D}");

        public static Guid MDSCHEMA_MEASURES = new Guid("{C8B522DC-5CF3-11CE-ADE5-00AA0044773D}");

        public static Guid MDSCHEMA_PROPERTIES = new Guid("{C8B522DD-5CF3-11CE-ADE5-00AA0044773D}");

        public static Guid MDSCHEMA_MEMBERS = new Guid("{C8B522DE-5CF3-11CE-ADE5-00AA0044773D}");

        public static Guid DBPROPSET_TRUSTEE = new Guid("{C8B522E1-5CF3-11CE-ADE5-00AA0044773D}");

        public static Guid DBOBJECT_TABLE = new Guid("{C8B522E2-5CF3-11CE-ADE5-00AA0044773D}");

        public static Guid DBOBJECT_COLUMN = new Guid("{C8B522E4-5CF3-11CE-ADE5-00AA0044773D}");

        public static Guid DBOBJECT_DATABASE = new Guid("{C8B522E5-5CF3-11CE-ADE5-00AA0044773D}");

        public static Guid DBOBJECT_PROCEDURE = new Guid("{C8B522E6-5CF3-11CE-ADE5-00AA0044773D}");

        public static Guid DBOBJECT_VIEW = new Guid("{C8B522E7-5CF3-11CE-ADE5-00AA0044773D}");

        public static Guid DBOBJECT_SCHEMA = new Guid("{C8B522E8-5CF3-11CE-ADE5-00AA0044773D}");

        public static Guid DBOBJECT_DOMAIN = new Guid("{C8B522E9-5CF3-11CE-ADE5-00AA0044773D}");

        public static Guid DBOBJECT_COLLATION = new Guid("{C8B522EA-5CF3-11CE-ADE5-00AA0044773D}");

        public static Guid DBOBJECT_TRUSTEE = new Guid("{C8B522EB-5CF3-11CE-ADE5-00AA0044773D}");

        public static Guid DBOBJECT_SCHEMAROWSET = new Guid("{C8B522EC-5CF3-11CE-ADE5-00AA0044773D}");

        public static Guid DBOBJECT_CHARACTERSET = new Guid("{C8B522ED-5CF3-11CE-ADE5-00AA0044773D}");

        public static Guid DBOBJECT_TRANSLATION = new Guid("{C8B522EE-5CF3-11CE-ADE5-00AA0044773D}");

        public static Guid DB_PROPERTY_CHECK_OPTION = new Guid("{C8B5220B-5CF3-11CE-ADE5-00AA0044773D}");

        public static Guid DB_PROPERTY_CONSTRAINT_CHECK_DEFERRED = new Guid("{C8B521F0-5CF3-11CE-ADE5-00AA0044773D}");

        public static Guid DB_PROPERTY_DROP_CASCADE = new Guid("{C8B521F3-5CF3-11CE-ADE5-00AA0044773D}");

        public static Guid DB_PROPERTY_UNIQUE = new Guid("{C8B521F5-5CF3-11CE-ADE5-00AA0044773D}");

        public static Guid DB_PROPERTY_ON_COMMIT_PRESERVE_ROWS = new Guid("{C8B52230-5CF3-11CE-ADE5-00AA0044773D}");

        public static Guid DB_PROPERTY_PRIMARY = new Guid("{C8B521FC-5CF3-11CE-ADE5-00AA0044773D}");

        public static Guid DB_PROPERTY_CLUSTERED = new Guid("{C8B521FF-5CF3-11CE-ADE5-00AA0044773D}");

        public static Guid DB_PROPERTY_NONCLUSTERED = new Guid("{C8B52200-5CF3-11CE-ADE5-00AA0044773D}");

        public static Guid DB_PROPERTY_BTREE = new Guid("{C8B52201-5CF3-11CE-ADE5-00AA0044773D}");

        public static Guid DB_PROPERTY_HASH = new Guid("{C8B52202-5CF3-11CE-ADE5-00AA0044773D}");

        public static Guid DB_PROPERTY_FILLFACTOR = new Guid("{C8B52203-5CF3-11CE-ADE5-00AA0044773D}");

        public static Guid DB_PROPERTY_INITIALSIZE = new Guid("{C8B52204-5CF3-11CE-ADE5-00AA0044773D}");

        public static Guid DB_PROPERTY_DISALLOWNULL = new Guid("{C8B52205-5CF3-11CE-ADE5-00AA0044773D}");

        public static Guid DB_PROPERTY_IGNORENULL = new Guid("{C8B52206-5CF3-11CE-ADE5-00AA0044773D}");

        public static Guid DB_PROPERTY_IGNOREANYNULL = new Guid("{C8B52207-5CF3-11CE-ADE5-00AA0044773D}");

        public static Guid DB_PROPERTY_SORTBOOKMARKS = new Guid("{C8B52208-5CF3-11CE-ADE5-00AA0044773D}");

        public static Guid DB_PROPERTY_AUTOMATICUPDATE = new Guid("{C8B52209-5CF3-11CE-ADE5-00AA0044773D}");

        public static Guid DB_PROPERTY_EXPLICITUPDATE = new Guid("{C8B5220A-5CF3-11CE-ADE5-00AA0044773D}");

        public static Guid DBGUID_LIKE_SQL = new Guid("{C8B521F6-5CF3-11CE-ADE5-00AA0044773D}");

        public static Guid DBGUID_LIKE_DOS = new Guid("{C8B521F7-5CF3-11CE-ADE5-00AA0044773D}");

        public static Guid DBGUID_LIKE_OFS = new Guid("{C8B521F8-5CF3-11CE-ADE5-00AA0044773D}");

        public static Guid DBGUID_LIKE_MAPI = new Guid("{C8B521F9-5CF3-11CE-ADE5-00AA0044773D}");

        /// <summary>
        /// Schema rowset GUIDs. Each one pairs by suffix with a CRESTRICTIONS_DBSCHEMA_ count
        /// below, for example DBSCHEMA_TABLES with 4 and DBSCHEMA_FOREIGN_KEYS with 6.
        /// CRESTRICTIONS_DBSCHEMA_SQL_LANGUAGES is 0, so its schema takes no restriction values at
        /// all.
        /// </summary>
        public static Guid DBSCHEMA_ASSERTIONS = new Guid("{C8B52210-5CF3-11CE-ADE5-00AA0044773D}");

        public static Guid DBSCHEMA_CATALOGS = new Guid("{C8B52211-5CF3-11CE-ADE5-00AA0044773D}");

        public static Guid DBSCHEMA_CHARACTER_SETS = new Guid("{C8B52212-5CF3-11CE-ADE5-00AA0044773D}");

        public static Guid DBSCHEMA_COLLATIONS = new Guid("{C8B52213-5CF3-11CE-ADE5-00AA0044773D}");

        public static Guid DBSCHEMA_COLUMNS = new Guid("{C8B52214-5CF3-11CE-ADE5-00AA0044773D}");

        public static Guid DBSCHEMA_CHECK_CONSTRAINTS = new Guid("{C8B52215-5CF3-11CE-ADE5-00AA0044773D}");

        public static Guid DBSCHEMA_CHECK_CONSTRAINTS_BY_TABLE = new Guid("{C8B52301-5CF3-11CE-ADE5-00AA0044773D}");

        public static Guid DBSCHEMA_CONSTRAINT_COLUMN_USAGE = new Guid("{C8B52216-5CF3-11CE-ADE5-00AA0044773D}");

        public static Guid DBSCHEMA_CONSTRAINT_TABLE_USAGE = new Guid("{C8B52217-5CF3-11CE-ADE5-00AA0044773D}");

        public static Guid DBSCHEMA_KEY_COLUMN_USAGE = new Guid("{C8B52218-5CF3-11CE-ADE5-00AA0044773D}");

        public static Guid DBSCHEMA_REFERENTIAL_CONSTRAINTS = new Guid("{C8B52219-5CF3-11CE-ADE5-00AA0044773D}");

        public static Guid DBSCHEMA_TABLE_CONSTRAINTS = new Guid("{C8B5221A-5CF3-11CE-ADE5-00AA0044773D}");

        public static Guid DBSCHEMA_COLUMN_DOMAIN_USAGE = new Guid("{C8B5221B-5CF3-11CE-ADE5-00AA0044773D}");

        public static Guid DBSCHEMA_INDEXES = new Guid("{C8B5221E-5CF3-11CE-ADE5-00AA0044773D}");

        public static Guid DBSCHEMA_COLUMN_PRIVILEGES = new Guid("{C8B52221-5CF3-11CE-ADE5-00AA0044773D}");

        public static Guid DBSCHEMA_TABLE_PRIVILEGES = new Guid("{C8B52222-5CF3-11CE-ADE5-00AA0044773D}");

        public static Guid DBSCHEMA_USAGE_PRIVILEGES = new Guid("{C8B52223-5CF3-11CE-ADE5-00AA0044773D}");

        public static Guid DBSCHEMA_PROCEDURES = new Guid("{C8B52224-5CF3-11CE-ADE5-00AA0044773D}");

        public static Guid DBSCHEMA_SCHEMATA = new Guid("{C8B52225-5CF3-11CE-ADE5-00AA0044773D}");

        public static Guid DBSCHEMA_SQL_LANGUAGES = new Guid("{C8B52226-5CF3-11CE-ADE5-00AA0044773D}");

        public static Guid DBSCHEMA_STATISTICS = new Guid("{C8B52227-5CF3-11CE-ADE5-00AA0044773D}");

        public static Guid DBSCHEMA_TABLES = new Guid("{C8B52229-5CF3-11CE-ADE5-00AA0044773D}");

        public static Guid DBSCHEMA_TRANSLATIONS = new Guid("{C8B5222A-5CF3-11CE-ADE5-00AA0044773D}");

        public static Guid DBSCHEMA_PROVIDER_TYPES = new Guid("{C8B5222C-5CF3-11CE-ADE5-00AA0044773D}");

        public static Guid DBSCHEMA_VIEWS = new Guid("{C8B5222D-5CF3-11CE-ADE5-00AA0044773D}");

        public static Guid DBSCHEMA_VIEW_COLUMN_USAGE = new Guid("{C8B5222E-5CF3-11CE-ADE5-00AA0044773D}");

        public static Guid DBSCHEMA_VIEW_TABLE_USAGE = new Guid("{C8B5222F-5CF3-11CE-ADE5-00AA0044773D}");

        public static Guid DBSCHEMA_PROCEDURE_PARAMETERS = new Guid("{C8B522B8-5CF3-11CE-ADE5-00AA0044773D}");

        public static Guid DBSCHEMA_FOREIGN_KEYS = new Guid("{C8B522C4-5CF3-11CE-ADE5-00AA0044773D}");

        public static Guid DBSCHEMA_PRIMARY_KEYS = new Guid("{C8B522C5-5CF3-11CE-ADE5-00AA0044773D}");

        public static Guid DBSCHEMA_PROCEDURE_COLUMNS = new Guid("{C8B522C9-5CF3-11CE-ADE5-00AA0044773D}");

        public static Guid DBSCHEMA_TABLE_STATISTICS = new Guid("{C8B522FF-5CF3-11CE-ADE5-00AA0044773D}");

        public static Guid DBSCHEMA_SQL_TABLE_TYPES = new Guid("{4E26CDE7-AAA4-41ED-93DD-376E6D409C17}");

        public static Guid DBSCHEMA_SQL_TABLE_TYPE_PRIMARY_KEYS = new Guid("{9738FAEA-31E8-4F63-AE0D-613316418CDD}");

        public static Guid DBSCHEMA_SQL_TABLE_TYPE_COLUMNS = new Guid("{A663D94B-DDF7-4A7F-A537-D61F12365D7C}");

        public static Guid DBCOL_SELFCOLUMNS = new Guid("{C8B52231-5CF3-11CE-ADE5-00AA0044773D}");

        public static Guid DBCOL_SPECIALCOL = new Guid("{C8B52232-5CF3-11CE-ADE5-00AA0044773D}");

        /// <summary>
        /// Pairs with the PROPID_QUERY_ IDs 2, 3, 4 and 6 declared further down. Those small
        /// numbers identify properties only when read together with this GUID.
        /// </summary>
        public static Guid PSGUID_QUERY = new Guid("{49691C90-7E17-101A-A91C-08002B2ECDA9}");

        /// <summary>
        /// A property is identified by a property-set GUID together with a numeric ID, and the
        /// number alone is ambiguous. In this class, 8 is both DBPROP_AUTH_MASK_PASSWORD and
        /// SSPROP_INIT_AUTOTRANSLATE. Code that matches properties must therefore compare the set
        /// GUID as well as the ID. The DBPROPSET_ GUIDs here are the sets those IDs belong to.
        /// </summary>
        public static Guid DBPROPSET_COLUMN = new Guid("{C8B522B9-5CF3-11CE-ADE5-00AA0044773D}");

        public static Guid DBPROPSET_DATASOURCE = new Guid("{C8B522BA-5CF3-11CE-ADE5-00AA0044773D}");

        public static Guid DBPROPSET_DATASOURCEINFO = new Guid("{C8B522BB-5CF3-11CE-ADE5-00AA0044773D}");

        public static Guid DBPROPSET_INDEX = new Guid("{C8B522BD-5CF3-11CE-ADE5-00AA0044773D}");

        public static Guid DBPROPSET_DBINIT = new Guid("{C8B522BC-5CF3-11CE-ADE5-00AA0044773D}");

        public static Guid DBPROPSET_ROWSET = new Guid("{C8B522BE-5CF3-11CE-ADE5-00AA0044773D}");

        public static Guid DBPROPSET_SESSION = new Guid("{C8B522C6-5CF3-11CE-ADE5-00AA0044773D}");

        public static Guid DBPROPSET_TABLE = new Guid("{C8B522BF-5CF3-11CE-ADE5-00AA0044773D}");

        public static Guid DBPROPSET_PROPERTIESINERROR = new Guid("{C8B522D4-5CF3-11CE-ADE5-00AA0044773D}");

        public static Guid DBPROPSET_VIEW = new Guid("{C8B522DF-5CF3-11CE-ADE5-00AA0044773D}");

        /// <summary>
        /// Unlike its neighbours, this is a const string, not a Guid. The same is true of
        /// DBPROPSET_CONSTRAINTALL, DBPROPSET_INDEXALL, DBPROPSET_TABLEALL and
        /// DBPROPSET_TRUSTEEALL. Where a Guid is needed, the call site must use new Guid(...) or
        /// Guid.Parse. Because these are const, each literal is copied into calling assemblies at
        /// compile time: an edit here reaches them only after they are rebuilt, and reading one
        /// does not run the static constructor.
        /// </summary>
        public const string DBPROPSET_COLUMNALL = "{C8B522F0-5CF3-11CE-ADE5-00AA0044773D}";

        public const string DBPROPSET_CONSTRAINTALL = "{C8B522FA-5CF3-11CE-ADE5-00AA0044773D}";

        public static Guid DBPROPSET_DATASOURCEALL = new Guid("{C8B522C0-5CF3-11CE-ADE5-00AA0044773D}");

        public static Guid DBPROPSET_DATASOURCEINFOALL = new Guid("{C8B522C1-5CF3-11CE-ADE5-00AA0044773D}");

        public static Guid DBPROPSET_DBINITALL = new Guid("{C8B522CA-5CF3-11CE-ADE5-00AA0044773D}");

        public const string DBPROPSET_INDEXALL = "{C8B522F1-5CF3-11CE-ADE5-00AA0044773D}";

        public static Guid DBPROPSET_ROWSETALL = new Guid("{C8B522C2-5CF3-11CE-ADE5-00AA0044773D}");

        public static Guid DBPROPSET_SESSIONALL = new Guid("{C8B522C7-5CF3-11CE-ADE5-00AA0044773D}");

        public const string DBPROPSET_TABLEALL = "{C8B522F2-5CF3-11CE-ADE5-00AA0044773D}";

        public const string DBPROPSET_TRUSTEEALL = "{C8B522F3-5CF3-11CE-ADE5-00AA0044773D}";

        public static Guid DBPROPSET_STREAM = new Guid("{C8B522FD-5CF3-11CE-ADE5-00AA0044773D}");

        /// <summary>
        /// These four set GUIDs pair by name with the DBPROP_SSCE_ IDs further down. Those IDs lie
        /// between 505 and 526, above the byte range, which is why they are declared as ushort.
        /// </summary>
        public static Guid DBPROPSET_SSCE_DBINIT = new Guid("{2B9AB5BA-4F6C-4ddd-BF18-24DD4BD41848}");

        public static Guid DBPROPSET_SSCE_COLUMN = new Guid("{352CC8D5-9181-11d3-B27B-00C04F68DBFF}");

        public static Guid DBPROPSET_SSCE_ROWSET = new Guid("{5C17C602-A107-11d3-B27B-00C04F68DBFF}");

        public static Guid DBPROPSET_SSCE_SESSION = new Guid("{22FE7D33-5E5C-4a45-B723-8BED2374A06B}");

        public static Guid DBGUID_DEFAULT = new Guid("{C8B521FB-5CF3-11CE-ADE5-00AA0044773D}");

        public static Guid DBGUID_SQL = new Guid("{C8B522D7-5CF3-11CE-ADE5-00AA0044773D}");

        /// <summary>
        /// MAXBOUND equals ushort.MaxValue. C# promotes ushort operands to int, so MAXBOUND + 1
        /// evaluates to 65536 rather than wrapping. Storing that sum back into a ushort needs an
        /// explicit cast, and in an unchecked context the cast yields 0.
        /// </summary>
        public const ushort MAXCOLS = 4096;

        public const ushort MAXBOUND = 65535;

        public const ushort OLEDBVER = 528;

        /// <summary>
        /// Zero-valued sentinels for accessor, row and chapter handles. They are byte consts, and
        /// widening 0 to any wider unsigned type keeps it exactly 0. A test such as handle ==
        /// DB_NULL_HROW therefore checks for a zero handle whatever unsigned width the handle has.
        /// </summary>
        public const byte DB_INVALID_HACCESSOR = 0;

        public const byte DB_NULL_HROW = 0;

        public const byte DB_NULL_HCHAPTER = 0;

        /// <summary>
        /// One byte. The standard bookmark values DBBMK_INVALID, DBBMK_FIRST and DBBMK_LAST further
        /// down are 0, 1 and 2, and each of them fits in that single byte.
        /// </summary>
        public const byte STD_BOOKMARKLENGTH = 1;

        /// <summary>
        /// Typed byte with value 255. Widening it to a wider type keeps 255, so it equals a 32-bit
        /// column value only when that value is exactly 255, not when every bit of the wider value
        /// is set.
        /// </summary>
        public const byte DB_INVALIDCOLUMN = byte.MaxValue;

        public static Guid DBCIDGUID = new Guid("{0C733A81-2A1C-11CE-ADE5-00AA0044773D}");

        public static Guid DB_NULLGUID = new Guid("{00000000-0000-0000-0000-000000000000}");

        /// <summary>
        /// The DBPROPVAL_ constants from here are grouped by the code after DBPROPVAL_. In groups
        /// whose values are distinct powers of two, such as SQ_ at 1, 2, 4, 8 and 16, members
        /// combine with | and are tested with &amp;. For example, DBPROPVAL_SQ_EXISTS |
        /// DBPROPVAL_SQ_IN is 12, and (12 &amp; DBPROPVAL_SQ_IN) != 0 is true. C# computes byte |
        /// byte as int, so storing the result in a byte or uint field needs a cast.
        /// </summary>
        public const byte DBPROPVAL_BMK_NUMERIC = 1;

        public const byte DBPROPVAL_BMK_KEY = 2;

        public const byte DBPROPVAL_CL_START = 1;

        public const byte DBPROPVAL_CL_END = 2;

        public const byte DBPROPVAL_CU_DML_STATEMENTS = 1;

        public const byte DBPROPVAL_CU_TABLE_DEFINITION = 2;

        public const byte DBPROPVAL_CU_INDEX_DEFINITION = 4;

        public const byte DBPROPVAL_CU_PRIVILEGE_DEFINITION = 8;

        public const byte DBPROPVAL_CD_NOTNULL = 1;

        /// <summary>
        /// CB_NULL and CB_NON_NULL take 1 and 2. The later CB_DELETE and CB_PRESERVE reuse the same
        /// two numbers under the same code, so which meaning a value has depends on the property it
        /// was read from, not on the number.
        /// </summary>
        public const byte DBPROPVAL_CB_NULL = 1;

        public const byte DBPROPVAL_CB_NON_NULL = 2;

        public const byte DBPROPVAL_FU_NOT_SUPPORTED = 1;

        public const byte DBPROPVAL_FU_COLUMN = 2;

        public const byte DBPROPVAL_FU_TABLE = 4;

        public const byte DBPROPVAL_FU_CATALOG = 8;

        public const byte DBPROPVAL_GB_NOT_SUPPORTED = 1;

        public const byte DBPROPVAL_GB_EQUALS_SELECT = 2;

        public const byte DBPROPVAL_GB_CONTAINS_SELECT = 4;

        public const byte DBPROPVAL_GB_NO_RELATION = 8;

        public const byte DBPROPVAL_HT_DIFFERENT_CATALOGS = 1;

        public const byte DBPROPVAL_HT_DIFFERENT_PROVIDERS = 2;

        public const byte DBPROPVAL_IC_UPPER = 1;

        public const byte DBPROPVAL_IC_LOWER = 2;

        public const byte DBPROPVAL_IC_SENSITIVE = 4;

        public const byte DBPROPVAL_IC_MIXED = 8;

        /// <summary>
        /// The lock-mode values. DBPROPVAL_LM_SINGLEROW further down is also 2, the same as
        /// DBPROPVAL_LM_READ, so those two names cannot both appear as case labels in one switch,
        /// and a value of 2 cannot be mapped back to a single name.
        /// </summary>
        public const byte DBPROPVAL_LM_NONE = 1;

        public const byte DBPROPVAL_LM_READ = 2;

        public const byte DBPROPVAL_LM_INTENT = 4;

        public const byte DBPROPVAL_LM_RITE = 8;

        /// <summary>
        /// Each NP_ bit is 1 shifted left by the DBEVENTPHASE_ ordinal of the same suffix declared
        /// further down. OKTODO is phase 0 and bit 1, ABOUTTODO phase 1 and bit 2, and so on up to
        /// DIDEVENT, phase 4 and bit 16. A phase therefore converts to its bit with 1 &lt;&lt;
        /// phase: 1 &lt;&lt; DBEVENTPHASE_FAILEDTODO is 8, which is DBPROPVAL_NP_FAILEDTODO.
        /// </summary>
        public const byte DBPROPVAL_NP_OKTODO = 1;

        public const byte DBPROPVAL_NP_ABOUTTODO = 2;

        public const byte DBPROPVAL_NP_SYNCHAFTER = 4;

        public const byte DBPROPVAL_NP_FAILEDTODO = 8;

        public const byte DBPROPVAL_NP_DIDEVENT = 16;

        public const byte DBPROPVAL_NC_END = 1;

        public const byte DBPROPVAL_NC_HIGH = 2;

        public const byte DBPROPVAL_NC_LOW = 4;

        public const byte DBPROPVAL_NC_START = 8;

        public const byte DBPROPVAL_OO_BLOB = 1;

        public const byte DBPROPVAL_OO_IPERSIST = 2;

        public const byte DBPROPVAL_CB_DELETE = 1;

        public const byte DBPROPVAL_CB_PRESERVE = 2;

        public const byte DBPROPVAL_SU_DML_STATEMENTS = 1;

        public const byte DBPROPVAL_SU_TABLE_DEFINITION = 2;

        public const byte DBPROPVAL_SU_INDEX_DEFINITION = 4;

        public const byte DBPROPVAL_SU_PRIVILEGE_DEFINITION = 8;

        public const byte DBPROPVAL_SQ_CORRELATEDSUBQUERIES = 1;

        public const byte DBPROPVAL_SQ_COMPARISON = 2;

        public const byte DBPROPVAL_SQ_EXISTS = 4;

        public const byte DBPROPVAL_SQ_IN = 8;

        public const byte DBPROPVAL_SQ_QUANTIFIED = 16;

        public const byte DBPROPVAL_SS_ISEQUENTIALSTREAM = 1;

        public const byte DBPROPVAL_SS_ISTREAM = 2;

        public const byte DBPROPVAL_SS_ISTORAGE = 4;

        public const byte DBPROPVAL_SS_ILOCKBYTES = 8;

        /// <summary>
        /// Isolation levels are sparse bits: CHAOS 16, READUNCOMMITTED 256, READCOMMITTED 4096,
        /// REPEATABLEREAD 65536 and SERIALIZABLE 1048576. READUNCOMMITTED and BROWSE share a value,
        /// as do CURSORSTABILITY and READCOMMITTED, and SERIALIZABLE and ISOLATED, so only one name
        /// of each pair can be a switch label. The declared type grows from byte to ushort to uint
        /// with the value; OR-ing a byte or ushort member with a uint member gives uint.
        /// </summary>
        public const byte DBPROPVAL_TI_CHAOS = 16;

        public const ushort DBPROPVAL_TI_READUNCOMMITTED = 256;

        public const ushort DBPROPVAL_TI_BROWSE = 256;

        public const ushort DBPROPVAL_TI_CURSORSTABILITY = 4096;

        public const ushort DBPROPVAL_TI_READCOMMITTED = 4096;

        public const uint DBPROPVAL_TI_REPEATABLEREAD = 65536;

        public const uint DBPROPVAL_TI_SERIALIZABLE = 1048576;

        public const uint DBPROPVAL_TI_ISOLATED = 1048576;

        /// <summary>
        /// TR_ flags run from 1 to 128 as byte and continue with NONE at 256 and OPTIMISTIC at 512
        /// as ushort. Combining a byte member with one of those two gives an int:
        /// DBPROPVAL_TR_COMMIT | DBPROPVAL_TR_OPTIMISTIC is 514.
        /// </summary>
        public const byte DBPROPVAL_TR_COMMIT_DC = 1;

        public const byte DBPROPVAL_TR_COMMIT = 2;

        public const byte DBPROPVAL_TR_COMMIT_NO = 4;

        public const byte DBPROPVAL_TR_ABORT_DC = 8;

        public const byte DBPROPVAL_TR_ABORT = 16;

        public const byte DBPROPVAL_TR_ABORT_NO = 32;

        public const byte DBPROPVAL_TR_DONTCARE = 64;

        public const byte DBPROPVAL_TR_BOTH = 128;

        public const ushort DBPROPVAL_TR_NONE = 256;

        public const ushort DBPROPVAL_TR_OPTIMISTIC = 512;

        public const byte DBPROPVAL_RT_FREETHREAD = 1;

        public const byte DBPROPVAL_RT_APTMTTHREAD = 2;

        public const byte DBPROPVAL_RT_SINGLETHREAD = 4;

        public const byte DBPROPVAL_UP_CHANGE = 1;

        public const byte DBPROPVAL_UP_DELETE = 2;

        public const byte DBPROPVAL_UP_INSERT = 4;

        /// <summary>
        /// SQL_NONE is 0, so it cannot be detected with &amp;. A support mask means none only when
        /// it equals 0 exactly. The other SQL_ levels are separate bits, and ESCAPECLAUSES at 256
        /// and SUBMINIMUM at 512 (declared further down) are ushort.
        /// </summary>
        public const byte DBPROPVAL_SQL_NONE = 0;

        public const byte DBPROPVAL_SQL_ODBC_MINIMUM = 1;

        public const byte DBPROPVAL_SQL_ODBC_CORE = 2;

        public const byte DBPROPVAL_SQL_ODBC_EXTENDED = 4;

        public const byte DBPROPVAL_SQL_ANSI89_IEF = 8;

        public const byte DBPROPVAL_SQL_ANSI92_ENTRY = 16;

        public const byte DBPROPVAL_SQL_FIPS_TRANSITIONAL = 32;

        public const byte DBPROPVAL_SQL_ANSI92_INTERMEDIATE = 64;

        public const byte DBPROPVAL_SQL_ANSI92_FULL = 128;

        public const ushort DBPROPVAL_SQL_ESCAPECLAUSES = 256;

        /// <summary>
        /// IT_ values are a plain enumeration, not bits. IT_CONTENT is 3, which equals IT_BTREE |
        /// IT_HASH, so a test (value &amp; DBPROPVAL_IT_HASH) != 0 would also match CONTENT.
        /// Compare index types with == instead.
        /// </summary>
        public const byte DBPROPVAL_IT_BTREE = 1;

        public const byte DBPROPVAL_IT_HASH = 2;

        public const byte DBPROPVAL_IT_CONTENT = 3;

        public const byte DBPROPVAL_IT_OTHER = 4;

        public const byte DBPROPVAL_IN_DISALLOWNULL = 1;

        public const byte DBPROPVAL_IN_IGNORENULL = 2;

        public const byte DBPROPVAL_IN_IGNOREANYNULL = 4;

        /// <summary>
        /// TC_ALL at 8 is a bit of its own, not the union of the others: TC_DML | TC_DDL_COMMIT |
        /// TC_DDL_IGNORE is 7. TC_NONE is 0 and, like other zero-valued members, can only be
        /// recognised by equality.
        /// </summary>
        public const byte DBPROPVAL_TC_NONE = 0;

        public const byte DBPROPVAL_TC_DML = 1;

        public const byte DBPROPVAL_TC_DDL_COMMIT = 2;

        public const byte DBPROPVAL_TC_DDL_IGNORE = 4;

        public const byte DBPROPVAL_TC_ALL = 8;

        public const byte DBPROPVAL_OA_NOTSUPPORTED = 1;

        public const byte DBPROPVAL_OA_ATEXECUTE = 2;

        public const byte DBPROPVAL_OA_ATROWRELEASE = 4;

        public const byte DBPROPVAL_MR_NOTSUPPORTED = 0;

        public const byte DBPROPVAL_MR_SUPPORTED = 1;

        public const byte DBPROPVAL_MR_CONCURRENT = 2;

        public const byte DBPROPVAL_PT_GUID_NAME = 1;

        public const byte DBPROPVAL_PT_GUID_PROPID = 2;

        public const byte DBPROPVAL_PT_NAME = 4;

        public const byte DBPROPVAL_PT_GUID = 8;

        public const byte DBPROPVAL_PT_PROPID = 16;

        public const byte DBPROPVAL_PT_PGUID_NAME = 32;

        public const byte DBPROPVAL_PT_PGUID_PROPID = 64;

        public const byte DBPROPVAL_NT_SINGLEROW = 1;

        public const byte DBPROPVAL_NT_MULTIPLEROWS = 2;

        /// <summary>
        /// The ASYNCH_ bits are split across two blocks: 1, 2 and 4 here, and 8, 16 and 32 further
        /// down. The group therefore has six members across both places, and OR-ing all of them
        /// gives 63.
        /// </summary>
        public const byte DBPROPVAL_ASYNCH_INITIALIZE = 1;

        public const byte DBPROPVAL_ASYNCH_SEQUENTIALPOPULATION = 2;

        public const byte DBPROPVAL_ASYNCH_RANDOMPOPULATION = 4;

        public const byte DBPROPVAL_OP_EQUAL = 1;

        public const byte DBPROPVAL_OP_RELATIVE = 2;

        public const byte DBPROPVAL_OP_STRING = 4;

        /// <summary>
        /// The CO_ flags combine. CASESENSITIVE 4 and CASEINSENSITIVE 8 are separate bits, so one
        /// capability value can carry both, for example 4 | 8 | DBPROPVAL_CO_EQUALITY = 13.
        /// </summary>
        public const byte DBPROPVAL_CO_EQUALITY = 1;

        public const byte DBPROPVAL_CO_STRING = 2;

        public const byte DBPROPVAL_CO_CASESENSITIVE = 4;

        public const byte DBPROPVAL_CO_CASEINSENSITIVE = 8;

        public const byte DBPROPVAL_CO_CONTAINS = 16;

        public const byte DBPROPVAL_CO_BEGINSWITH = 32;

        public const byte DBPROPVAL_ASYNCH_BACKGROUNDPOPULATION = 8;

        public const byte DBPROPVAL_ASYNCH_PREPOPULATE = 16;

        public const byte DBPROPVAL_ASYNCH_POPULATEONDEMAND = 32;

        public const byte DBPROPVAL_LM_SINGLEROW = 2;

        public const ushort DBPROPVAL_SQL_SUBMINIMUM = 512;

        /// <summary>
        /// DST_TDPANDMDP is 3, exactly DST_TDP | DST_MDP. A value of 3 therefore also passes an
        /// &amp; test for either single flag, and only == tells the combined case apart.
        /// </summary>
        public const byte DBPROPVAL_DST_TDP = 1;

        public const byte DBPROPVAL_DST_MDP = 2;

        public const byte DBPROPVAL_DST_TDPANDMDP = 3;

        /// <summary>
        /// The MDPROPVAL_ groups below describe capabilities of multidimensional providers. The AU_
        /// values form a plain enumeration from 0 to 2 and are compared with ==.
        /// </summary>
        public const byte MDPROPVAL_AU_UNSUPPORTED = 0;

        public const byte MDPROPVAL_AU_UNCHANGED = 1;

        public const byte MDPROPVAL_AU_UNKNOWN = 2;

        public const byte MDPROPVAL_MF_WITH_CALCMEMBERS = 1;

        public const byte MDPROPVAL_MF_WITH_NAMEDSETS = 2;

        public const byte MDPROPVAL_MF_CREATE_CALCMEMBERS = 4;

        public const byte MDPROPVAL_MF_CREATE_NAMEDSETS = 8;

        public const byte MDPROPVAL_MF_SCOPE_SESSION = 16;

        public const byte MDPROPVAL_MF_SCOPE_GLOBAL = 32;

        public const byte MDPROPVAL_MMF_COUSIN = 1;

        public const byte MDPROPVAL_MMF_PARALLELPERIOD = 2;

        public const byte MDPROPVAL_MMF_OPENINGPERIOD = 4;

        public const byte MDPROPVAL_MMF_CLOSINGPERIOD = 8;

        public const byte MDPROPVAL_MNF_MEDIAN = 1;

        public const byte MDPROPVAL_MNF_VAR = 2;

        public const byte MDPROPVAL_MNF_STDDEV = 4;

        public const byte MDPROPVAL_MNF_RANK = 8;

        public const byte MDPROPVAL_MNF_AGGREGATE = 16;

        public const byte MDPROPVAL_MNF_COVARIANCE = 32;

        public const byte MDPROPVAL_MNF_CORRELATION = 64;

        /// <summary>
        /// The MNF_ group crosses type boundaries: LINREGSLOPE 128 is byte, LINREGVARIANCE 256 is
        /// ushort and DRILLUPMEMBER 65536 is uint. C# promotes byte | ushort to int and int | uint
        /// to long. So (MDPROPVAL_MNF_MEDIAN | MDPROPVAL_MNF_LINREGVARIANCE) |
        /// MDPROPVAL_MNF_DRILLUPLEVEL evaluates to the long 131329, and storing it in a uint needs
        /// a cast.
        /// </summary>
        public const byte MDPROPVAL_MNF_LINREGSLOPE = 128;

        public const ushort MDPROPVAL_MNF_LINREGVARIANCE = 256;

        public const ushort MDPROPVAL_MNF_LINREG2 = 512;

        public const ushort MDPROPVAL_MNF_LINREGPOINT = 1024;

        public const ushort MDPROPVAL_MNF_DRILLDOWNLEVEL = 2048;

        public const ushort MDPROPVAL_MNF_DRILLDOWNMEMBERTOP = 4096;

        public const ushort MDPROPVAL_MNF_DRILLDOWNMEMBERBOTTOM = 8192;

        public const ushort MDPROPVAL_MNF_DRILLDOWNLEVELTOP = 16384;

        public const ushort MDPROPVAL_MNF_DRILLDOWNLEVELBOTTOM = 32768;

        public const uint MDPROPVAL_MNF_DRILLUPMEMBER = 65536;

        public const uint MDPROPVAL_MNF_DRILLUPLEVEL = 131072;

        public const byte MDPROPVAL_MSF_TOPPERCENT = 1;

        public const byte MDPROPVAL_MSF_BOTTOMPERCENT = 2;

        public const byte MDPROPVAL_MSF_TOPSUM = 4;

        public const byte MDPROPVAL_MSF_BOTTOMSUM = 8;

        public const byte MDPROPVAL_MSF_PERIODSTODATE = 16;

        public const byte MDPROPVAL_MSF_LASTPERIODS = 32;

        public const byte MDPROPVAL_MSF_YTD = 64;

        public const byte MDPROPVAL_MSF_QTD = 128;

        public const ushort MDPROPVAL_MSF_MTD = 256;

        public const ushort MDPROPVAL_MSF_WTD = 512;

        public const ushort MDPROPVAL_MSF_DRILLDOWNMEMBBER = 1024;

        public const ushort MDPROPVAL_MSF_DRILLDOWNLEVEL = 2048;

        public const ushort MDPROPVAL_MSF_DRILLDOWNMEMBERTOP = 4096;

        public const ushort MDPROPVAL_MSF_DRILLDOWNMEMBERBOTTOM = 8192;

        public const ushort MDPROPVAL_MSF_DRILLDOWNLEVELTOP = 16384;

        public const ushort MDPROPVAL_MSF_DRILLDOWNLEVELBOTTOM = 32768;

        public const uint MDPROPVAL_MSF_DRILLUPMEMBER = 65536;

        public const uint MDPROPVAL_MSF_DRILLUPLEVEL = 131072;

        /// <summary>
        /// The MSF_ bits widen from byte to uint in the same way as the MNF_ group. They end with
        /// TOGGLEDRILLSTATE at 262144. The 19 members own bits 0 through 18, so all of them OR-ed
        /// together give 524287.
        /// </summary>
        public const uint MDPROPVAL_MSF_TOGGLEDRILLSTATE = 262144;

        public const byte MDPROPVAL_MD_SELF = 1;

        public const byte MDPROPVAL_MD_BEFORE = 2;

        public const byte MDPROPVAL_MD_AFTER = 4;

        public const byte MDPROPVAL_MSC_LESSTHAN = 1;

        public const byte MDPROPVAL_MSC_GREATERTHAN = 2;

        public const byte MDPROPVAL_MSC_LESSTHANEQUAL = 4;

        public const byte MDPROPVAL_MSC_GREATERTHANEQUAL = 8;

        public const byte MDPROPVAL_MC_SINGLECASE = 1;

        public const byte MDPROPVAL_MC_SEARCHEDCASE = 2;

        /// <summary>
        /// MOQ_OUTERREFERENCE and MOQ_DATASOURCE_CUBE are both 1. The number alone does not say
        /// which of the two is meant, so code interpreting it has to know which property the value
        /// came from.
        /// </summary>
        public const byte MDPROPVAL_MOQ_OUTERREFERENCE = 1;

        public const byte MDPROPVAL_MOQ_DATASOURCE_CUBE = 1;

        public const byte MDPROPVAL_MOQ_CATALOG_CUBE = 2;

        public const byte MDPROPVAL_MOQ_SCHEMA_CUBE = 4;

        public const byte MDPROPVAL_MOQ_CUBE_DIM = 8;

        public const byte MDPROPVAL_MOQ_DIM_HIER = 16;

        public const byte MDPROPVAL_MOQ_DIMHIER_LEVEL = 32;

        public const byte MDPROPVAL_MOQ_LEVEL_MEMBER = 64;

        public const byte MDPROPVAL_MOQ_MEMBER_MEMBER = 128;

        /// <summary>
        /// FS_ values are an enumeration from 1 to 4. FS_GENERATED_DIMENSION is 3, which equals 1 |
        /// 2, so match flattening support with == rather than &amp;.
        /// </summary>
        public const byte MDPROPVAL_FS_FULL_SUPPORT = 1;

        public const byte MDPROPVAL_FS_GENERATED_COLUMN = 2;

        public const byte MDPROPVAL_FS_GENERATED_DIMENSION = 3;

        public const byte MDPROPVAL_FS_NO_SUPPORT = 4;

        public const byte MDPROPVAL_NL_NAMEDLEVELS = 1;

        public const byte MDPROPVAL_NL_NUMBEREDLEVELS = 2;

        public const byte MDPROPVAL_MJC_SINGLECUBE = 1;

        public const byte MDPROPVAL_MJC_MULTICUBES = 2;

        public const byte MDPROPVAL_MJC_IMPLICITCUBE = 4;

        public const byte MDPROPVAL_RR_NORANGEROWSET = 1;

        public const byte MDPROPVAL_RR_READONLY = 2;

        public const byte MDPROPVAL_RR_UPDATE = 4;

        public const byte MDPROPVAL_MS_MULTIPLETUPLES = 1;

        public const byte MDPROPVAL_MS_SINGLETUPLE = 2;

        /// <summary>
        /// AO_, BD_ and BMK_DURABILITY_ are zero-based enumerations. BMK_DURABILITY_ROWSET through
        /// BMK_DURABILITY_REORGANIZATION repeat the DBPROPVAL_BD_ values 0 to 3 one for one, so
        /// either set of names produces the same number.
        /// </summary>
        public const byte DBPROPVAL_AO_SEQUENTIAL = 0;

        public const byte DBPROPVAL_AO_SEQUENTIALSTORAGEOBJECTS = 1;

        public const byte DBPROPVAL_AO_RANDOM = 2;

        public const byte DBPROPVAL_BD_ROWSET = 0;

        public const byte DBPROPVAL_BD_INTRANSACTION = 1;

        public const byte DBPROPVAL_BD_XTRANSACTION = 2;

        public const byte DBPROPVAL_BD_REORGANIZATION = 3;

        public const byte BMK_DURABILITY_ROWSET = 0;

        public const byte BMK_DURABILITY_INTRANSACTION = 1;

        public const byte BMK_DURABILITY_XTRANSACTION = 2;

        public const byte BMK_DURABILITY_REORGANIZATION = 3;

        public const byte DBPROPVAL_BO_NOLOG = 0;

        public const byte DBPROPVAL_BO_NOINDEXUPDATE = 1;

        public const byte DBPROPVAL_BO_REFINTEGRITY = 2;

        /// <summary>
        /// The access mode here is a small enumeration, not bits: READ 0, WRITE 1, READWRITE 2.
        /// READWRITE is therefore not READ | WRITE, which is 1. Share modes step by 16: EXCLUSIVE
        /// 16, DENY_WRITE 32, DENY_READ 48, DENY_NONE 64. DENY_READ equals EXCLUSIVE | DENY_WRITE,
        /// so compare share values with ==. The flags from CREATE at 4096 upward are independent
        /// single bits.
        /// </summary>
        public const byte DBPROPVAL_STGM_READ = 0;

        public const byte DBPROPVAL_STGM_WRITE = 1;

        public const byte DBPROPVAL_STGM_READWRITE = 2;

        public const byte DBPROPVAL_STGM_SHARE_DENY_NONE = 64;

        public const byte DBPROPVAL_STGM_SHARE_DENY_READ = 48;

        public const byte DBPROPVAL_STGM_SHARE_DENY_WRITE = 32;

        public const byte DBPROPVAL_STGM_SHARE_EXCLUSIVE = 16;

        public const uint DBPROPVAL_STGM_DIRECT = 65536;

        public const uint DBPROPVAL_STGM_TRANSACTED = 131072;

        public const ushort DBPROPVAL_STGM_CREATE = 4096;

        public const uint DBPROPVAL_STGM_CONVERT = 262144;

        public const uint DBPROPVAL_STGM_FAILIFTHERE = 524288;

        public const uint DBPROPVAL_STGM_PRIORITY = 1048576;

        public const uint DBPROPVAL_STGM_DELETEONRELEASE = 2097152;

        public const byte DBPROPVAL_GB_COLLATE = 16;

        public const byte DBPROPVAL_CS_UNINITIALIZED = 0;

        public const byte DBPROPVAL_CS_INITIALIZED = 1;

        public const byte DBPROPVAL_CS_COMMUNICATIONFAILURE = 2;

        /// <summary>
        /// RD_RESETALL is byte.MaxValue, 255, which sets all eight bits of a byte, like
        /// OS_ENABLEALL, MDAXIS_SLICERS and ISOLATIONLEVEL_UNSPECIFIED. OS_ENABLEALL therefore
        /// contains OS_RESOURCEPOOLING | OS_TXNENLISTMENT | OS_CLIENTCURSOR, which is 7, plus five
        /// further bits.
        /// </summary>
        public const byte DBPROPVAL_RD_RESETALL = byte.MaxValue;

        public const byte DBPROPVAL_OS_RESOURCEPOOLING = 1;

        public const byte DBPROPVAL_OS_TXNENLISTMENT = 2;

        public const byte DBPROPVAL_OS_CLIENTCURSOR = 4;

        public const byte DBPROPVAL_OS_ENABLEALL = byte.MaxValue;

        public const byte DBPROPVAL_BI_CROSSROWSET = 1;

        /// <summary>
        /// Impersonation, prompt and protection levels are enumerations compared with ==. DBPROMPT_
        /// starts at 1, while the other two start at 0. A zero-filled field therefore reads as
        /// DB_IMP_LEVEL_ANONYMOUS or DB_PROT_LEVEL_NONE, but as no DBPROMPT_ value.
        /// </summary>
        public const byte DB_IMP_LEVEL_ANONYMOUS = 0;

        public const byte DB_IMP_LEVEL_IDENTIFY = 1;

        public const byte DB_IMP_LEVEL_IMPERSONATE = 2;

        public const byte DB_IMP_LEVEL_DELEGATE = 3;

        public const byte DBPROMPT_PROMPT = 1;

        public const byte DBPROMPT_COMPLETE = 2;

        public const byte DBPROMPT_COMPLETEREQUIRED = 3;

        public const byte DBPROMPT_NOPROMPT = 4;

        public const byte DB_PROT_LEVEL_NONE = 0;

        public const byte DB_PROT_LEVEL_CONNECT = 1;

        public const byte DB_PROT_LEVEL_CALL = 2;

        public const byte DB_PROT_LEVEL_PKT = 3;

        public const byte DB_PROT_LEVEL_PKT_INTEGRITY = 4;

        public const byte DB_PROT_LEVEL_PKT_PRIVACY = 5;

        /// <summary>
        /// Unlike the DBPROPVAL_STGM_ values above, the DB_MODE_ values are built to combine:
        /// READWRITE 3 is READ | WRITE, and SHARE_EXCLUSIVE 12 is SHARE_DENY_READ |
        /// SHARE_DENY_WRITE. Because 12 includes the SHARE_DENY_WRITE bit, an &amp; test for
        /// deny-write also succeeds on exclusive mode.
        /// </summary>
        public const byte DB_MODE_READ = 1;

        public const byte DB_MODE_WRITE = 2;

        public const byte DB_MODE_READWRITE = 3;

        public const byte DB_MODE_SHARE_DENY_READ = 4;

        public const byte DB_MODE_SHARE_DENY_WRITE = 8;

        public const byte DB_MODE_SHARE_EXCLUSIVE = 12;

        public const byte DB_MODE_SHARE_DENY_NONE = 16;

        public const byte DBCOMPUTEMODE_COMPUTED = 1;

        public const byte DBCOMPUTEMODE_DYNAMIC = 2;

        public const byte DBCOMPUTEMODE_NOTCOMPUTED = 3;

        public const byte DBPROPVAL_DF_INITIALLY_DEFERRED = 1;

        public const byte DBPROPVAL_DF_INITIALLY_IMMEDIATE = 2;

        public const byte DBPROPVAL_DF_NOT_DEFERRABLE = 3;

        /// <summary>
        /// DBPARAMTYPE_ starts at 1 and is an enumeration, with INPUTOUTPUT at 2. DBPARAMIO_ below
        /// starts at NOTPARAM 0, and its INPUT and OUTPUT are bits, so a binding used in both
        /// directions is INPUT | OUTPUT = 3 there. The two sets use different numbers for the same
        /// idea.
        /// </summary>
        public const byte DBPARAMTYPE_INPUT = 1;

        public const byte DBPARAMTYPE_INPUTOUTPUT = 2;

        public const byte DBPARAMTYPE_OUTPUT = 3;

        public const byte DBPARAMTYPE_RETURNVALUE = 4;

        public const byte DB_PT_UNKNOWN = 1;

        public const byte DB_PT_PROCEDURE = 2;

        public const byte DB_PT_FUNCTION = 3;

        public const byte DB_REMOTE = 1;

        public const byte DB_LOCAL_SHARED = 2;

        public const byte DB_LOCAL_EXCLUSIVE = 3;

        public const byte DB_COLLATION_ASC = 1;

        public const byte DB_COLLATION_DESC = 2;

        public const byte DB_UNSEARCHABLE = 1;

        public const byte DB_LIKE_ONLY = 2;

        public const byte DB_ALL_EXCEPT_LIKE = 3;

        public const byte DB_SEARCHABLE = 4;

        /// <summary>
        /// Tree operations are bits from 1 to 32 and combine, for example CHILDREN | SIBLINGS |
        /// SELF is 11.
        /// </summary>
        public const byte MDTREEOP_CHILDREN = 1;

        public const byte MDTREEOP_SIBLINGS = 2;

        public const byte MDTREEOP_PARENT = 4;

        public const byte MDTREEOP_SELF = 8;

        public const byte MDTREEOP_DESCENDANTS = 16;

        public const byte MDTREEOP_ANCESTORS = 32;

        public const byte MD_DIMTYPE_UNKNOWN = 0;

        public const byte MD_DIMTYPE_TIME = 1;

        public const byte MD_DIMTYPE_MEASURE = 2;

        public const byte MD_DIMTYPE_OTHER = 3;

        /// <summary>
        /// MDLEVEL_TYPE_UNKNOWN and MDLEVEL_TYPE_REGULAR are both 0. Every time level includes the
        /// MDLEVEL_TYPE_TIME bit 4 plus a higher part: YEARS 20 = 16 | 4, MONTHS 132 = 128 | 4,
        /// DAYS 516 = 512 | 4. HOURS is 772 = 512 | 256 | 4, so it contains the bits of WEEKS (260)
        /// and of DAYS. Identify a time level by comparing the whole value, and use &amp; only with
        /// MDLEVEL_TYPE_TIME.
        /// </summary>
        public const byte MDLEVEL_TYPE_UNKNOWN = 0;

        public const byte MDLEVEL_TYPE_REGULAR = 0;

        public const byte MDLEVEL_TYPE_ALL = 1;

        public const byte MDLEVEL_TYPE_CALCULATED = 2;

        public const byte MDLEVEL_TYPE_TIME = 4;

        public const byte MDLEVEL_TYPE_RESERVED1 = 8;

        public const byte MDLEVEL_TYPE_TIME_YEARS = 20;

        public const byte MDLEVEL_TYPE_TIME_HALF_YEAR = 36;

        public const byte MDLEVEL_TYPE_TIME_QUARTERS = 68;

        public const byte MDLEVEL_TYPE_TIME_MONTHS = 132;

        public const ushort MDLEVEL_TYPE_TIME_WEEKS = 260;

        public const ushort MDLEVEL_TYPE_TIME_DAYS = 516;

        public const ushort MDLEVEL_TYPE_TIME_HOURS = 772;

        public const ushort MDLEVEL_TYPE_TIME_MINUTES = 1028;

        public const ushort MDLEVEL_TYPE_TIME_SECONDS = 2052;

        public const ushort MDLEVEL_TYPE_TIME_UNDEFINED = 4100;

        /// <summary>
        /// The aggregation kinds are an enumeration from 0 to 7, with CALCULATED set apart at 127.
        /// </summary>
        public const byte MDMEASURE_AGGR_UNKNOWN = 0;

        public const byte MDMEASURE_AGGR_SUM = 1;

        public const byte MDMEASURE_AGGR_COUNT = 2;

        public const byte MDMEASURE_AGGR_MIN = 3;

        public const byte MDMEASURE_AGGR_MAX = 4;

        public const byte MDMEASURE_AGGR_AVG = 5;

        public const byte MDMEASURE_AGGR_VAR = 6;

        public const byte MDMEASURE_AGGR_STD = 7;

        public const byte MDMEASURE_AGGR_CALCULATED = 127;

        public const byte MDPROP_MEMBER = 1;

        public const byte MDPROP_CELL = 2;

        public const byte MDMEMBER_TYPE_UNKNOWN = 0;

        public const byte MDMEMBER_TYPE_REGULAR = 1;

        public const byte MDMEMBER_TYPE_ALL = 2;

        public const byte MDMEMBER_TYPE_MEASURE = 3;

        public const byte MDMEMBER_TYPE_FORMULA = 4;

        public const byte MDMEMBER_TYPE_RESERVE1 = 5;

        public const byte MDMEMBER_TYPE_RESERVE2 = 6;

        public const byte MDMEMBER_TYPE_RESERVE3 = 7;

        public const byte MDMEMBER_TYPE_RESERVE4 = 8;

        /// <summary>
        /// These two flags sit at 65536 and 131072, above the low 16 bits, and are typed uint.
        /// </summary>
        public const uint MDDISPINFO_DRILLED_DOWN = 65536;

        public const uint MDDISPINFO_PARENT_SAME_AS_PREV = 131072;

        /// <summary>
        /// Declared as sbyte -1, so it widens to int or long as -1. Converting it to uint needs a
        /// cast. In a constant expression the compiler rejects (uint)DB_COUNTUNAVAILABLE unless it
        /// is written inside unchecked, where it gives 4294967295.
        /// </summary>
        public const sbyte DB_COUNTUNAVAILABLE = -1;

        public const byte MDFF_BOLD = 1;

        public const byte MDFF_ITALIC = 2;

        public const byte MDFF_UNDERLINE = 4;

        public const byte MDFF_STRIKEOUT = 8;

        /// <summary>
        /// The axes count up from 0 for columns to 4 for chapters. MDAXIS_SLICERS is 255 and lies
        /// outside that sequence, so a loop over axis numbers does not reach it.
        /// </summary>
        public const byte MDAXIS_COLUMNS = 0;

        public const byte MDAXIS_ROWS = 1;

        public const byte MDAXIS_PAGES = 2;

        public const byte MDAXIS_SECTIONS = 3;

        public const byte MDAXIS_CHAPTERS = 4;

        public const byte MDAXIS_SLICERS = byte.MaxValue;

        public const byte GENERATE_METHOD_EXACT = 0;

        public const byte GENERATE_METHOD_PREFIX = 1;

        public const byte GENERATE_METHOD_INFLECT = 2;

        public const byte PROPID_QUERY_RANKVECTOR = 2;

        public const byte PROPID_QUERY_RANK = 3;

        public const byte PROPID_QUERY_HITCOUNT = 4;

        public const byte PROPID_QUERY_ALL = 6;

        public const byte PROPID_STG_CONTENTS = 19;

        public const byte VECTOR_RANK_MIN = 0;

        public const byte VECTOR_RANK_MAX = 1;

        public const byte VECTOR_RANK_INNER = 2;

        public const byte VECTOR_RANK_DICE = 3;

        public const byte VECTOR_RANK_JACCARD = 4;

        public const byte DBSETFUNC_NONE = 0;

        public const byte DBSETFUNC_ALL = 1;

        public const byte DBSETFUNC_DISTINCT = 2;

        public const byte PROXIMITY_UNIT_WORD = 0;

        public const byte PROXIMITY_UNIT_SENTENCE = 1;

        public const byte PROXIMITY_UNIT_PARAGRAPH = 2;

        public const byte PROXIMITY_UNIT_CHAPTER = 3;

        /// <summary>
        /// Each count is a byte. The largest in this class is 12, for MDSCHEMA_MEMBERS, so a fixed
        /// array of 12 restriction slots is long enough for every count declared here.
        /// </summary>
        public const byte CRESTRICTIONS_DBSCHEMA_ASSERTIONS = 3;

        public const byte CRESTRICTIONS_DBSCHEMA_CATALOGS = 1;

        public const byte CRESTRICTIONS_DBSCHEMA_CHARACTER_SETS = 3;

        public const byte CRESTRICTIONS_DBSCHEMA_COLLATIONS = 3;

        public const byte CRESTRICTIONS_DBSCHEMA_COLUMNS = 4;

        public const byte CRESTRICTIONS_DBSCHEMA_CHECK_CONSTRAINTS = 3;

        public const byte CRESTRICTIONS_DBSCHEMA_CONSTRAINT_COLUMN_USAGE = 4;

        public const byte CRESTRICTIONS_DBSCHEMA_CONSTRAINT_TABLE_USAGE = 3;

        public const byte CRESTRICTIONS_DBSCHEMA_KEY_COLUMN_USAGE = 7;

        public const byte CRESTRICTIONS_DBSCHEMA_REFERENTIAL_CONSTRAINTS = 3;

        public const byte CRESTRICTIONS_DBSCHEMA_TABLE_CONSTRAINTS = 7;

        public const byte CRESTRICTIONS_DBSCHEMA_COLUMN_DOMAIN_USAGE = 4;

        public const byte CRESTRICTIONS_DBSCHEMA_INDEXES = 5;

        public const byte CRESTRICTIONS_DBSCHEMA_OBJECT_ACTIONS = 1;

        public const byte CRESTRICTIONS_DBSCHEMA_OBJECTS = 1;

        public const byte CRESTRICTIONS_DBSCHEMA_COLUMN_PRIVILEGES = 6;

        public const byte CRESTRICTIONS_DBSCHEMA_TABLE_PRIVILEGES = 5;

        public const byte CRESTRICTIONS_DBSCHEMA_USAGE_PRIVILEGES = 6;

        public const byte CRESTRICTIONS_DBSCHEMA_PROCEDURES = 4;

        public const byte CRESTRICTIONS_DBSCHEMA_SCHEMATA = 3;

        public const byte CRESTRICTIONS_DBSCHEMA_SQL_LANGUAGES = 0;

        public const byte CRESTRICTIONS_DBSCHEMA_STATISTICS = 3;

        public const byte CRESTRICTIONS_DBSCHEMA_TABLES = 4;

        public const byte CRESTRICTIONS_DBSCHEMA_TRANSLATIONS = 3;

        public const byte CRESTRICTIONS_DBSCHEMA_PROVIDER_TYPES = 2;

        public const byte CRESTRICTIONS_DBSCHEMA_VIEWS = 3;

        public const byte CRESTRICTIONS_DBSCHEMA_VIEW_COLUMN_USAGE = 3;

        public const byte CRESTRICTIONS_DBSCHEMA_VIEW_TABLE_USAGE = 3;

        public const byte CRESTRICTIONS_DBSCHEMA_PROCEDURE_PARAMETERS = 4;

        public const byte CRESTRICTIONS_DBSCHEMA_FOREIGN_KEYS = 6;

        public const byte CRESTRICTIONS_DBSCHEMA_PRIMARY_KEYS = 3;

        public const byte CRESTRICTIONS_DBSCHEMA_PROCEDURE_COLUMNS = 4;

        public const byte CRESTRICTIONS_DBSCHEMA_TABLES_INFO = 4;

        public const byte CRESTRICTIONS_MDSCHEMA_CUBES = 3;

        public const byte CRESTRICTIONS_MDSCHEMA_DIMENSIONS = 5;

        public const byte CRESTRICTIONS_MDSCHEMA_HIERARCHIES = 6;

        public const byte CRESTRICTIONS_MDSCHEMA_LEVELS = 7;

        public const byte CRESTRICTIONS_MDSCHEMA_MEASURES = 5;

        public const byte CRESTRICTIONS_MDSCHEMA_PROPERTIES = 9;

        public const byte CRESTRICTIONS_MDSCHEMA_MEMBERS = 12;

        public const byte MAX_TRAN_DESC = 40;

        /// <summary>
        /// The ISOLATIONLEVEL_ constants repeat the DBPROPVAL_TI_ numbers, for example
        /// READCOMMITTED is 4096 in both sets. They add SNAPSHOT at 16777216 and UNSPECIFIED at
        /// 255. Because the shared numbers match, a level taken from one set compares directly with
        /// a constant from the other.
        /// </summary>
        public const byte ISOLATIONLEVEL_UNSPECIFIED = byte.MaxValue;

        public const byte ISOLATIONLEVEL_CHAOS = 16;

        public const ushort ISOLATIONLEVEL_READUNCOMMITTED = 256;

        public const ushort ISOLATIONLEVEL_BROWSE = 256;

        public const ushort ISOLATIONLEVEL_CURSORSTABILITY = 4096;

        public const ushort ISOLATIONLEVEL_READCOMMITTED = 4096;

        public const uint ISOLATIONLEVEL_REPEATABLEREAD = 65536;

        public const uint ISOLATIONLEVEL_SERIALIZABLE = 1048576;

        public const uint ISOLATIONLEVEL_ISOLATED = 1048576;

        public const uint ISOLATIONLEVEL_SNAPSHOT = 16777216;

        /// <summary>
        /// The low four bits form two 2-bit fields: bits 0 and 1 for commit retention (DC 1, COMMIT
        /// 2, NO 3) and bits 2 and 3 for abort retention (DC 4, ABORT 8, NO 12). The combined names
        /// OR one value from each field: DONTCARE 5 = 1 | 4, BOTH 10 = 2 | 8, NONE 15 = 3 | 12. To
        /// test a field, mask with 3 or 12 and compare, because &amp; with RETAIN_COMMIT alone also
        /// matches RETAIN_COMMIT_NO.
        /// </summary>
        public const byte ISOFLAG_RETAIN_COMMIT_DC = 1;

        public const byte ISOFLAG_RETAIN_COMMIT = 2;

        public const byte ISOFLAG_RETAIN_COMMIT_NO = 3;

        public const byte ISOFLAG_RETAIN_ABORT_DC = 4;

        public const byte ISOFLAG_RETAIN_ABORT = 8;

        public const byte ISOFLAG_RETAIN_ABORT_NO = 12;

        public const byte ISOFLAG_RETAIN_DONTCARE = 5;

        public const byte ISOFLAG_RETAIN_BOTH = 10;

        public const byte ISOFLAG_RETAIN_NONE = 15;

        public const byte ISOFLAG_OPTIMISTIC = 16;

        public const byte ISOFLAG_READONLY = 32;

        /// <summary>
        /// XACTTC_SYNC equals XACTTC_SYNC_PHASETWO (2), and XACTTC_ASYNC equals
        /// XACTTC_ASYNC_PHASEONE (4). Within each pair only one name can be a switch label, and a
        /// value cannot be mapped back to a single name.
        /// </summary>
        public const byte XACTTC_SYNC_PHASEONE = 1;

        public const byte XACTTC_SYNC_PHASETWO = 2;

        public const byte XACTTC_SYNC = 2;

        public const byte XACTTC_ASYNC_PHASEONE = 4;

        public const byte XACTTC_ASYNC = 4;

        public const byte XACTRM_OPTIMISTICLASTWINS = 1;

        public const byte XACTRM_NOREADONLYPREPARES = 2;

        public const byte XACTCONST_TIMEOUTINFINITE = 0;

        public const byte XACTHEURISTIC_ABORT = 1;

        public const byte XACTHEURISTIC_COMMIT = 2;

        public const byte XACTHEURISTIC_DAMAGE = 3;

        public const byte XACTHEURISTIC_DANGER = 4;

        /// <summary>
        /// The XACTSTAT_ flags each own one bit, from OPENNORMAL at 1 to CLOSED at 262144, 19 in
        /// all; XACTSTAT_NONE is 0. The masks are derived from them: OPEN 3 = OPENNORMAL |
        /// OPENREFUSED, and ALL 524287 = 2^19 - 1. NOTPREPARED 524227 is ALL without PREPARING,
        /// PREPARED, PREPARERETAINING and PREPARERETAINED: 4 + 8 + 16 + 32 = 60, and 524287 - 60 =
        /// 524227.
        /// </summary>
        public const byte XACTSTAT_NONE = 0;

        public const byte XACTSTAT_OPENNORMAL = 1;

        public const byte XACTSTAT_OPENREFUSED = 2;

        public const byte XACTSTAT_PREPARING = 4;

        public const byte XACTSTAT_PREPARED = 8;

        public const byte XACTSTAT_PREPARERETAINING = 16;

        public const byte XACTSTAT_PREPARERETAINED = 32;

        public const byte XACTSTAT_COMMITTING = 64;

        public const byte XACTSTAT_COMMITRETAINING = 128;

        public const ushort XACTSTAT_ABORTING = 256;

        public const ushort XACTSTAT_ABORTED = 512;

        public const ushort XACTSTAT_COMMITTED = 1024;

        public const ushort XACTSTAT_HEURISTIC_ABORT = 2048;

        public const ushort XACTSTAT_HEURISTIC_COMMIT = 4096;

        public const ushort XACTSTAT_HEURISTIC_DAMAGE = 8192;

        public const ushort XACTSTAT_HEURISTIC_DANGER = 16384;

        public const ushort XACTSTAT_FORCED_ABORT = 32768;

        public const uint XACTSTAT_FORCED_COMMIT = 65536;

        public const uint XACTSTAT_INDOUBT = 131072;

        public const uint XACTSTAT_CLOSED = 262144;

        public const byte XACTSTAT_OPEN = 3;

        public const uint XACTSTAT_NOTPREPARED = 524227;

        public const uint XACTSTAT_ALL = 524287;

        /// <summary>
        /// XACT_E_FIRST and XACT_E_LAST bracket the XACT_E_ values below, which run from 0 to 30.
        /// XACT_S_FIRST and XACT_S_LAST bracket XACT_S_ASYNC through XACT_S_SINGLEPHASE, which run
        /// from 315392 to 315401, hexadecimal 0x0004D000 to 0x0004D009. Each pair of bounds applies
        /// only to its own set of names.
        /// </summary>
        public const byte XACT_E_FIRST = 0;

        public const byte XACT_E_LAST = 30;

        public const uint XACT_S_FIRST = 315392;

        public const uint XACT_S_LAST = 315401;

        /// <summary>
        /// The XACT_E_ values count up from 0 without gaps. XACT_E_REENLISTTIMEOUT, the 31st,
        /// equals XACT_E_LAST.
        /// </summary>
        public const byte XACT_E_ALREADYOTHERSINGLEPHASE = 0;

        public const byte XACT_E_CANTRETAIN = 1;

        public const byte XACT_E_COMMITFAILED = 2;

        public const byte XACT_E_COMMITPREVENTED = 3;

        public const byte XACT_E_HEURISTICABORT = 4;

        public const byte XACT_E_HEURISTICCOMMIT = 5;

        public const byte XACT_E_HEURISTICDAMAGE = 6;

        public const byte XACT_E_HEURISTICDANGER = 7;

        public const byte XACT_E_ISOLATIONLEVEL = 8;

        public const byte XACT_E_NOASYNC = 9;

        public const byte XACT_E_NOENLIST = 10;

        public const byte XACT_E_NOISORETAIN = 11;

        public const byte XACT_E_NORESOURCE = 12;

        public const byte XACT_E_NOTCURRENT = 13;

        public const byte XACT_E_NOTRANSACTION = 14;

        public const byte XACT_E_NOTSUPPORTED = 15;

        public const byte XACT_E_UNKNOWNRMGRID = 16;

        public const byte XACT_E_WRONGSTATE = 17;

        public const byte XACT_E_WRONGUOW = 18;

        public const byte XACT_E_XTIONEXISTS = 19;

        public const byte XACT_E_NOIMPORTOBJECT = 20;

        public const byte XACT_E_INVALIDCOOKIE = 21;

        public const byte XACT_E_INDOUBT = 22;

        public const byte XACT_E_NOTIMEOUT = 23;

        public const byte XACT_E_ALREADYINPROGRESS = 24;

        public const byte XACT_E_ABORTED = 25;

        public const byte XACT_E_LOGFULL = 26;

        public const byte XACT_E_TMNOTAVAILABLE = 27;

        public const byte XACT_E_CONNECTION_DOWN = 28;

        public const byte XACT_E_CONNECTION_DENIED = 29;

        public const byte XACT_E_REENLISTTIMEOUT = 30;

        /// <summary>
        /// The XACT_S_ codes have the top bit clear, so they are positive and are stored as uint.
        /// Their upper 16 bits hold 4, the same as FACILITY_ITF and the DB_S_ codes further down:
        /// 0x0004D000 shows this for XACT_S_ASYNC.
        /// </summary>
        public const uint XACT_S_ASYNC = 315392;

        public const uint XACT_S_DEFECT = 315393;

        public const uint XACT_S_READONLY = 315394;

        public const uint XACT_S_SOMENORETAIN = 315395;

        public const uint XACT_S_OKINFORM = 315396;

        public const uint XACT_S_MADECHANGESCONTENT = 315397;

        public const uint XACT_S_MADECHANGESINFORM = 315398;

        public const uint XACT_S_ALLNORETAIN = 315399;

        public const uint XACT_S_ABORTING = 315400;

        public const uint XACT_S_SINGLEPHASE = 315401;

        /// <summary>
        /// By the OLE DB DBID convention, these select which parts of an identifier are meaningful.
        /// They form an enumeration from 0 to 6 and are compared with ==. A zero-filled identifier
        /// reads as DBKIND_GUID_NAME.
        /// </summary>
        public const byte DBKIND_GUID_NAME = 0;

        public const byte DBKIND_GUID_PROPID = 1;

        public const byte DBKIND_NAME = 2;

        public const byte DBKIND_PGUID_NAME = 3;

        public const byte DBKIND_PGUID_PROPID = 4;

        public const byte DBKIND_PROPID = 5;

        public const byte DBKIND_GUID = 6;

        /// <summary>
        /// Base type tags sit in the low numbers up to 21, plus FILETIME 64, GUID 72, and the block
        /// from 128 up for bytes, strings, numerics and dates. VECTOR 4096, ARRAY 8192, BYREF 16384
        /// and RESERVED 32768 are modifier bits OR-ed onto a base tag. DBTYPE_WSTR | DBTYPE_BYREF
        /// is 130 | 16384 = 16514, and 16514 &amp; 4095 recovers 130. These expressions are int, so
        /// storing one in a 16-bit field needs a cast.
        /// </summary>
        public const byte DBTYPE_EMPTY = 0;

        public const byte DBTYPE_NULL = 1;

        public const byte DBTYPE_I2 = 2;

        public const byte DBTYPE_I4 = 3;

        public const byte DBTYPE_R4 = 4;

        public const byte DBTYPE_R8 = 5;

        public const byte DBTYPE_CY = 6;

        public const byte DBTYPE_DATE = 7;

        public const byte DBTYPE_BSTR = 8;

        public const byte DBTYPE_IDISPATCH = 9;

        public const byte DBTYPE_ERROR = 10;

        public const byte DBTYPE_BOOL = 11;

        public const byte DBTYPE_VARIANT = 12;

        public const byte DBTYPE_IUNKNOWN = 13;

        public const byte DBTYPE_DECIMAL = 14;

        public const byte DBTYPE_UI1 = 17;

        public const ushort DBTYPE_ARRAY = 8192;

        public const ushort DBTYPE_BYREF = 16384;

        public const byte DBTYPE_I1 = 16;

        public const byte DBTYPE_UI2 = 18;

        public const byte DBTYPE_UI4 = 19;

        public const byte DBTYPE_I8 = 20;

        public const byte DBTYPE_UI8 = 21;

        public const byte DBTYPE_GUID = 72;

        public const ushort DBTYPE_VECTOR = 4096;

        public const ushort DBTYPE_RESERVED = 32768;

        public const byte DBTYPE_BYTES = 128;

        public const byte DBTYPE_STR = 129;

        public const byte DBTYPE_WSTR = 130;

        public const byte DBTYPE_NUMERIC = 131;

        public const byte DBTYPE_UDT = 132;

        public const byte DBTYPE_DBDATE = 133;

        public const byte DBTYPE_DBTIME = 145;

        public const byte DBTYPE_DBTIMESTAMP = 135;

        public const byte DBTYPE_XML = 141;

        public const byte DBTYPE_DBDATETIMEOFFSET = 146;

        public const byte DBTYPE_TABLE = 143;

        public const byte DBTYPE_HCHAPTER = 136;

        public const byte DBTYPE_FILETIME = 64;

        public const byte DBTYPE_DBFILETIME = 137;

        public const byte DBTYPE_PROPVARIANT = 138;

        public const byte DBTYPE_VARNUMERIC = 139;

        /// <summary>
        /// These bits choose which parts of a bound value are present: VALUE | LENGTH | STATUS is
        /// 7, and DBPART_INVALID is 0.
        /// </summary>
        public const byte DBPART_INVALID = 0;

        public const byte DBPART_VALUE = 1;

        public const byte DBPART_LENGTH = 2;

        public const byte DBPART_STATUS = 4;

        public const byte DBPARAMIO_NOTPARAM = 0;

        public const byte DBPARAMIO_INPUT = 1;

        public const byte DBPARAMIO_OUTPUT = 2;

        public const byte DBBINDFLAG_HTML = 1;

        public const byte DBMEMOWNER_CLIENTOWNED = 0;

        public const byte DBMEMOWNER_PROVIDEROWNED = 1;

        /// <summary>
        /// Success (S_) and error (E_) status values are interleaved. S_ISNULL 3 sits between
        /// E_CANTCONVERTVALUE 2 and S_TRUNCATED 4, and S_DEFAULT 13 and S_IGNORE 15 come after
        /// errors. No numeric range separates success from failure, so classify a status by
        /// comparing it with the named values.
        /// </summary>
        public const byte DBSTATUS_S_OK = 0;

        public const byte DBSTATUS_E_BADACCESSOR = 1;

        public const byte DBSTATUS_E_CANTCONVERTVALUE = 2;

        public const byte DBSTATUS_S_ISNULL = 3;

        public const byte DBSTATUS_S_TRUNCATED = 4;

        public const byte DBSTATUS_E_SIGNMISMATCH = 5;

        public const byte DBSTATUS_E_DATAOVERFLOW = 6;

        public const byte DBSTATUS_E_CANTCREATE = 7;

        public const byte DBSTATUS_E_UNAVAILABLE = 8;

        public const byte DBSTATUS_E_PERMISSIONDENIED = 9;

        public const byte DBSTATUS_E_INTEGRITYVIOLATION = 10;

        public const byte DBSTATUS_E_SCHEMAVIOLATION = 11;

        public const byte DBSTATUS_E_BADSTATUS = 12;

        public const byte DBSTATUS_S_DEFAULT = 13;

        public const byte MDSTATUS_S_CELLEMPTY = 14;

        public const byte DBSTATUS_S_IGNORE = 15;

        /// <summary>
        /// Row statuses also mix success and error names. S_NOCHANGE at 20 comes after the last
        /// error, E_FAIL at 19, so a test such as value &lt; some error code does not identify
        /// success.
        /// </summary>
        public const byte DBROWSTATUS_S_OK = 0;

        public const byte DBROWSTATUS_S_MULTIPLECHANGES = 2;

        public const byte DBROWSTATUS_S_PENDINGCHANGES = 3;

        public const byte DBROWSTATUS_E_CANCELED = 4;

        public const byte DBROWSTATUS_E_CANTRELEASE = 6;

        public const byte DBROWSTATUS_E_CONCURRENCYVIOLATION = 7;

        public const byte DBROWSTATUS_E_DELETED = 8;

        public const byte DBROWSTATUS_E_PENDINGINSERT = 9;

        public const byte DBROWSTATUS_E_NEWLYINSERTED = 10;

        public const byte DBROWSTATUS_E_INTEGRITYVIOLATION = 11;

        public const byte DBROWSTATUS_E_INVALID = 12;

        public const byte DBROWSTATUS_E_MAXPENDCHANGESEXCEEDED = 13;

        public const byte DBROWSTATUS_E_OBJECTOPEN = 14;

        public const byte DBROWSTATUS_E_OUTOFMEMORY = 15;

        public const byte DBROWSTATUS_E_PERMISSIONDENIED = 16;

        public const byte DBROWSTATUS_E_LIMITREACHED = 17;

        public const byte DBROWSTATUS_E_SCHEMAVIOLATION = 18;

        public const byte DBROWSTATUS_E_FAIL = 19;

        public const byte DBROWSTATUS_S_NOCHANGE = 20;

        /// <summary>
        /// Column flags are single bits. The first eight fit in a byte, and ISROWID onward are
        /// ushort. ISNULLABLE | MAYBENULL is 32 | 64 = 96, and ISLONG | ISROWID is 128 | 256 = 384,
        /// both computed as int.
        /// </summary>
        public const byte DBCOLUMNFLAGS_ISBOOKMARK = 1;

        public const byte DBCOLUMNFLAGS_MAYDEFER = 2;

        public const byte DBCOLUMNFLAGS_WRITE = 4;

        public const byte DBCOLUMNFLAGS_WRITEUNKNOWN = 8;

        public const byte DBCOLUMNFLAGS_ISFIXEDLENGTH = 16;

        public const byte DBCOLUMNFLAGS_ISNULLABLE = 32;

        public const byte DBCOLUMNFLAGS_MAYBENULL = 64;

        public const byte DBCOLUMNFLAGS_ISLONG = 128;

        public const ushort DBCOLUMNFLAGS_ISROWID = 256;

        public const ushort DBCOLUMNFLAGS_ISROWVER = 512;

        public const ushort DBCOLUMNFLAGS_CACHEDEFERRED = 4096;

        public const ushort DBCOLUMNFLAGS_SCALEISNEGATIVE = 16384;

        public const ushort DBCOLUMNFLAGS_KEYCOLUMN = 32768;

        public const ushort DBCOLUMNFLAGS_ISCHAPTER = 8192;

        public const byte DBSTAT_HISTOGRAM = 1;

        public const byte DBSTAT_COLUMN_CARDINALITY = 2;

        public const byte DBSTAT_TUPLE_CARDINALITY = 4;

        public const byte DBBMK_INVALID = 0;

        public const byte DBBMK_FIRST = 1;

        public const byte DBBMK_LAST = 2;

        /// <summary>
        /// DBPROP_ IDs are not in numeric order, so neighbouring declarations are not consecutive
        /// numbers: APPENDONLY is 187 next to ACTIVESESSIONS at 3. Values up to 255 are byte and
        /// larger ones are ushort. A lookup table keyed by ID is therefore sparse, and it is
        /// meaningful only for one property set.
        /// </summary>
        public const byte DBPROP_ABORTPRESERVE = 2;

        public const byte DBPROP_ACTIVESESSIONS = 3;

        public const byte DBPROP_APPENDONLY = 187;

        public const byte DBPROP_ASYNCTXNABORT = 168;

        public const byte DBPROP_ASYNCTXNCOMMIT = 4;

        public const byte DBPROP_AUTH_CACHE_AUTHINFO = 5;

        public const byte DBPROP_AUTH_ENCRYPT_PASSWORD = 6;

        public const byte DBPROP_AUTH_INTEGRATED = 7;

        public const byte DBPROP_AUTH_MASK_PASSWORD = 8;

        public const byte DBPROP_AUTH_PASSWORD = 9;

        public const byte DBPROP_AUTH_PERSIST_ENCRYPTED = 10;

        public const byte DBPROP_AUTH_PERSIST_SENSITIVE_AUTHINFO = 11;

        public const byte DBPROP_AUTH_USERID = 12;

        public const byte DBPROP_BLOCKINGSTORAGEOBJECTS = 13;

        public const byte DBPROP_BOOKMARKS = 14;

        public const byte DBPROP_BOOKMARKSKIPPED = 15;

        public const byte DBPROP_BOOKMARKTYPE = 16;

        public const byte DBPROP_BYREFACCESSORS = 120;

        public const byte DBPROP_CACHEDEFERRED = 17;

        public const byte DBPROP_CANFETCHBACKWARDS = 18;

        public const byte DBPROP_CANHOLDROWS = 19;

        public const byte DBPROP_CANSCROLLBACKWARDS = 21;

        public const byte DBPROP_CATALOGLOCATION = 22;

        public const byte DBPROP_CATALOGTERM = 23;

        public const byte DBPROP_CATALOGUSAGE = 24;

        public const byte DBPROP_CHANGEINSERTEDROWS = 188;

        public const byte DBPROP_COL_AUTOINCREMENT = 26;

        public const byte DBPROP_COL_DEFAULT = 27;

        public const byte DBPROP_COL_DESCRIPTION = 28;

        public const byte DBPROP_COL_FIXEDLENGTH = 167;

        public const byte DBPROP_COL_NULLABLE = 29;

        public const byte DBPROP_COL_PRIMARYKEY = 30;

        public const byte DBPROP_COL_UNIQUE = 31;

        public const byte DBPROP_COLUMNDEFINITION = 32;

        public const byte DBPROP_COLUMNRESTRICT = 33;

        public const byte DBPROP_COMMANDTIMEOUT = 34;

        public const byte DBPROP_COMMITPRESERVE = 35;

        public const byte DBPROP_CONCATNULLBEHAVIOR = 36;

        public const byte DBPROP_CURRENTCATALOG = 37;

        public const byte DBPROP_DATASOURCENAME = 38;

        public const byte DBPROP_DATASOURCEREADONLY = 39;

        public const byte DBPROP_DBMSNAME = 40;

        public const byte DBPROP_DBMSVER = 41;

        public const byte DBPROP_DEFERRED = 42;

        public const byte DBPROP_DELAYSTORAGEOBJECTS = 43;

        public const byte DBPROP_DSOTHREADMODEL = 169;

        public const byte DBPROP_GROUPBY = 44;

        public const byte DBPROP_HETEROGENEOUSTABLES = 45;

        public const byte DBPROP_IAccessor = 121;

        public const byte DBPROP_IColumnsInfo = 122;

        public const byte DBPROP_IColumnsRowset = 123;

        public const byte DBPROP_IConnectionPointContainer = 124;

        public const byte DBPROP_IConvertType = 194;

        public const byte DBPROP_IRowset = 126;

        public const byte DBPROP_IRowsetChange = 127;

        public const byte DBPROP_IRowsetIdentity = 128;

        public const byte DBPROP_IRowsetIndex = 159;

        public const byte DBPROP_IRowsetInfo = 129;

        public const byte DBPROP_IRowsetLocate = 130;

        public const byte DBPROP_IRowsetResynch = 132;

        public const byte DBPROP_IRowsetScroll = 133;

        public const byte DBPROP_IRowsetUpdate = 134;

        public const byte DBPROP_ISupportErrorInfo = 135;

        public const byte DBPROP_ILockBytes = 136;

        public const byte DBPROP_ISequentialStream = 137;

        public const byte DBPROP_IStorage = 138;

        public const byte DBPROP_IStream = 139;

        public const byte DBPROP_IDENTIFIERCASE = 46;

        public const byte DBPROP_IMMOBILEROWS = 47;

        public const byte DBPROP_INDEX_AUTOUPDATE = 48;

        public const byte DBPROP_INDEX_CLUSTERED = 49;

        public const byte DBPROP_INDEX_FILLFACTOR = 50;

        public const byte DBPROP_INDEX_INITIALSIZE = 51;

        public const byte DBPROP_INDEX_NULLCOLLATION = 52;

        public const byte DBPROP_INDEX_NULLS = 53;

        public const byte DBPROP_INDEX_PRIMARYKEY = 54;

        public const byte DBPROP_INDEX_SORTBOOKMARKS = 55;

        public const byte DBPROP_INDEX_TEMPINDEX = 163;

        public const byte DBPROP_INDEX_TYPE = 56;

        public const byte DBPROP_INDEX_UNIQUE = 57;

        public const byte DBPROP_INIT_DATASOURCE = 59;

        public const byte DBPROP_INIT_HWND = 60;

        public const byte DBPROP_INIT_IMPERSONATION_LEVEL = 61;

        public const byte DBPROP_INIT_LCID = 186;

        public const byte DBPROP_INIT_LOCATION = 62;

        public const byte DBPROP_INIT_MODE = 63;

        public const byte DBPROP_INIT_PROMPT = 64;

        public const byte DBPROP_INIT_PROTECTION_LEVEL = 65;

        public const byte DBPROP_INIT_PROVIDERSTRING = 160;

        public const byte DBPROP_INIT_TIMEOUT = 66;

        public const byte DBPROP_LITERALBOOKMARKS = 67;

        public const byte DBPROP_LITERALIDENTITY = 68;

        public const byte DBPROP_MARSHALLABLE = 197;

        public const byte DBPROP_MAXINDEXSIZE = 70;

        public const byte DBPROP_MAXOPENROWS = 71;

        public const byte DBPROP_MAXPENDINGROWS = 72;

        public const byte DBPROP_MAXROWS = 73;

        public const byte DBPROP_MAXROWSIZE = 74;

        public const byte DBPROP_MAXROWSIZEINCLUDESBLOB = 75;

        public const byte DBPROP_MAXTABLESINSELECT = 76;

        public const byte DBPROP_MAYWRITECOLUMN = 77;

        public const byte DBPROP_MEMORYUSAGE = 78;

        public const byte DBPROP_MULTIPLEPARAMSETS = 191;

        public const byte DBPROP_MULTIPLERESULTS = 196;

        public const byte DBPROP_MULTIPLESTORAGEOBJECTS = 80;

        public const byte DBPROP_MULTITABLEUPDATE = 81;

        public const byte DBPROP_NOTIFICATIONGRANULARITY = 198;

        public const byte DBPROP_NOTIFICATIONPHASES = 82;

        public const byte DBPROP_NOTIFYCOLUMNSET = 171;

        public const byte DBPROP_NOTIFYROWDELETE = 173;

        public const byte DBPROP_NOTIFYROWFIRSTCHANGE = 174;

        public const byte DBPROP_NOTIFYROWINSERT = 175;

        public const byte DBPROP_NOTIFYROWRESYNCH = 177;

        public const byte DBPROP_NOTIFYROWSETCHANGED = 211;

        public const byte DBPROP_NOTIFYROWSETRELEASE = 178;

        public const byte DBPROP_NOTIFYROWSETFETCHPOSITIONCHANGE = 179;

        public const byte DBPROP_NOTIFYROWUNDOCHANGE = 180;

        public const byte DBPROP_NOTIFYROWUNDODELETE = 181;

        public const byte DBPROP_NOTIFYROWUNDOINSERT = 182;

        public const byte DBPROP_NOTIFYROWUPDATE = 183;

        public const byte DBPROP_NULLCOLLATION = 83;

        public const byte DBPROP_OLEOBJECTS = 84;

        public const byte DBPROP_ORDERBYCOLUMNSINSELECT = 85;

        public const byte DBPROP_ORDEREDBOOKMARKS = 86;

        public const byte DBPROP_OTHERINSERT = 87;

        public const byte DBPROP_OTHERUPDATEDELETE = 88;

        public const byte DBPROP_OUTPUTPARAMETERAVAILABILITY = 184;

        public const byte DBPROP_OWNINSERT = 89;

        public const byte DBPROP_OWNUPDATEDELETE = 90;

        public const byte DBPROP_PERSISTENTIDTYPE = 185;

        public const byte DBPROP_PREPAREABORTBEHAVIOR = 91;

        public const byte DBPROP_PREPARECOMMITBEHAVIOR = 92;

        public const byte DBPROP_PROCEDURETERM = 93;

        /// <summary>
        /// DBPROP_PROVIDERNAME and DBPROP_PROVIDERFILENAME carry the same ID, 96. A lookup keyed by
        /// ID cannot tell them apart, and a switch can list only one of them.
        /// </summary>
        public const byte DBPROP_PROVIDERNAME = 96;

        public const byte DBPROP_PROVIDERFILENAME = 96;

        public const byte DBPROP_PROVIDEROLEDBVER = 97;

        public const byte DBPROP_PROVIDERVER = 98;

        public const byte DBPROP_QUICKRESTART = 99;

        public const byte DBPROP_QUOTEDIDENTIFIERCASE = 100;

        public const byte DBPROP_REENTRANTEVENTS = 101;

        public const byte DBPROP_REMOVEDELETED = 102;

        public const byte DBPROP_REPORTMULTIPLECHANGES = 103;

        public const byte DBPROP_RETURNPENDINGINSERTS = 189;

        public const byte DBPROP_ROWRESTRICT = 104;

        public const byte DBPROP_ROWSETCONVERSIONSONCOMMAND = 192;

        public const byte DBPROP_ROWTHREADMODEL = 105;

        public const byte DBPROP_SCHEMATERM = 106;

        public const byte DBPROP_SCHEMAUSAGE = 107;

        public const byte DBPROP_SERVERCURSOR = 108;

        public const byte DBPROP_SESS_AUTOCOMMITISOLEVELS = 190;

        public const byte DBPROP_SQLSUPPORT = 109;

        public const byte DBPROP_STRONGIDENTITY = 119;

        public const byte DBPROP_STRUCTUREDSTORAGE = 111;

        public const byte DBPROP_SUBQUERIES = 112;

        public const byte DBPROP_SUPPORTEDTXNDDL = 161;

        public const byte DBPROP_SUPPORTEDTXNISOLEVELS = 113;

        public const byte DBPROP_SUPPORTEDTXNISORETAIN = 114;

        public const byte DBPROP_TABLETERM = 115;

        public const byte DBPROP_TBL_TEMPTABLE = 140;

        public const byte DBPROP_TRANSACTEDOBJECT = 116;

        public const byte DBPROP_UPDATABILITY = 117;

        public const byte DBPROP_USERNAME = 118;

        /// <summary>
        /// These two IDs exceed 255 and are ushort, unlike their byte-typed neighbours. Arithmetic
        /// that mixes the two types is carried out in int.
        /// </summary>
        public const ushort DBPROP_OUTPUTSTREAM = 286;

        public const ushort DBPROP_OUTPUTENCODING = 287;

        public const byte DBPROP_FILTEROPS = 208;

        public const byte DBPROP_FILTERCOMPAREOPS = 209;

        public const byte DBPROP_FINDCOMPAREOPS = 210;

        public const byte DBPROP_IChapteredRowset = 202;

        public const byte DBPROP_IDBAsynchStatus = 203;

        public const byte DBPROP_IRowsetFind = 204;

        public const byte DBPROP_IRowsetView = 212;

        public const byte DBPROP_IViewChapter = 213;

        public const byte DBPROP_IViewFilter = 214;

        public const byte DBPROP_IViewRowset = 215;

        public const byte DBPROP_IViewSort = 216;

        public const byte DBPROP_INIT_ASYNCH = 200;

        public const byte DBPROP_MAXOPENCHAPTERS = 199;

        public const byte DBPROP_MAXORSINFILTER = 205;

        public const byte DBPROP_MAXSORTCOLUMNS = 206;

        public const byte DBPROP_ROWSET_ASYNCH = 201;

        public const byte DBPROP_SORTONINDEX = 207;

        public const byte DBPROP_IMultipleResults = 217;

        /// <summary>
        /// MDPROP_ IDs interleave with the DBPROP_ numbering. AXES through NAMED_LEVELS take 252 to
        /// 255 at the top of the byte range, RANGEROWSET moves to ushort at 256, and the
        /// MDPROP_MDX_ IDs take 218 to 230, between DBPROP_IMultipleResults at 217 and
        /// DBPROP_ACCESSORDER at 231.
        /// </summary>
        public const byte DBPROP_DATASOURCE_TYPE = 251;

        public const byte MDPROP_AXES = 252;

        public const byte MDPROP_FLATTENING_SUPPORT = 253;

        public const byte MDPROP_MDX_JOINCUBES = 254;

        public const byte MDPROP_NAMED_LEVELS = 255;

        public const ushort MDPROP_RANGEROWSET = 256;

        public const byte MDPROP_MDX_SLICER = 218;

        public const byte MDPROP_MDX_CUBEQUALIFICATION = 219;

        public const byte MDPROP_MDX_OUTERREFERENCE = 220;

        public const byte MDPROP_MDX_QUERYBYPROPERTY = 221;

        public const byte MDPROP_MDX_CASESUPPORT = 222;

        public const byte MDPROP_MDX_STRING_COMPOP = 224;

        public const byte MDPROP_MDX_DESCFLAGS = 225;

        public const byte MDPROP_MDX_SET_FUNCTIONS = 226;

        public const byte MDPROP_MDX_MEMBER_FUNCTIONS = 227;

        public const byte MDPROP_MDX_NUMERIC_FUNCTIONS = 228;

        public const byte MDPROP_MDX_FORMULAS = 229;

        public const byte MDPROP_MDX_AGGREGATECELL_UPDATE = 230;

        public const byte DBPROP_ACCESSORDER = 231;

        public const byte DBPROP_BOOKMARKINFO = 232;

        public const byte DBPROP_INIT_CATALOG = 233;

        public const byte DBPROP_ROW_BULKOPS = 234;

        public const byte DBPROP_PROVIDERFRIENDLYNAME = 235;

        public const byte DBPROP_LOCKMODE = 236;

        public const byte DBPROP_MULTIPLECONNECTIONS = 237;

        public const byte DBPROP_UNIQUEROWS = 238;

        public const byte DBPROP_SERVERDATAONINSERT = 239;

        public const byte DBPROP_STORAGEFLAGS = 240;

        public const byte DBPROP_CONNECTIONSTATUS = 244;

        public const byte DBPROP_ALTERCOLUMN = 245;

        public const byte DBPROP_COLUMNLCID = 246;

        public const byte DBPROP_RESETDATASOURCE = 247;

        public const byte DBPROP_INIT_OLEDBSERVICES = 248;

        public const byte DBPROP_IRowsetRefresh = 249;

        public const byte DBPROP_SERVERNAME = 250;

        public const ushort DBPROP_IParentRowset = 257;

        public const ushort DBPROP_HIDDENCOLUMNS = 258;

        public const ushort DBPROP_PROVIDERMEMORY = 259;

        public const ushort DBPROP_CLIENTCURSOR = 260;

        public const byte DBPROP_TRUSTEE_USERNAME = 241;

        public const byte DBPROP_TRUSTEE_AUTHENTICATION = 242;

        public const byte DBPROP_TRUSTEE_NEWAUTHENTICATION = 243;

        public const byte DBPROP_ICommandCost = 141;

        public const byte DBPROP_ICommandTree = 142;

        public const byte DBPROP_ICommandValidate = 143;

        public const byte DBPROP_IDBSchemaCommand = 144;

        public const byte DBPROP_IProvideMoniker = 125;

        public const byte DBPROP_IQuery = 146;

        public const byte DBPROP_IReadData = 147;

        public const byte DBPROP_IRowsetAsynch = 148;

        public const byte DBPROP_IRowsetKeys = 151;

        public const byte DBPROP_IRowsetNewRowAfter = 152;

        public const byte DBPROP_IRowsetNextRowset = 153;

        public const byte DBPROP_IRowsetWatchAll = 155;

        public const byte DBPROP_IRowsetWatchNotify = 156;

        public const byte DBPROP_IRowsetWatchRegion = 157;

        public const byte DBPROP_IRowsetWithParameters = 158;

        /// <summary>
        /// These IDs lie between 505 and 526, not contiguously, and are ushort. They pair by name
        /// with the four DBPROPSET_SSCE_ GUIDs declared near the top.
        /// </summary>
        public const ushort DBPROP_SSCE_COL_ROWGUID = 505;

        public const ushort DBPROP_SSCE_MAXBUFFERSIZE = 506;

        public const ushort DBPROP_SSCE_DBPASSWORD = 507;

        public const ushort DBPROP_SSCE_ENCRYPTDATABASE = 508;

        public const ushort DBPROP_SSCE_DEFAULT_LOCK_ESCALATION = 509;

        public const ushort DBPROP_SSCE_TEMPFILE_DIRECTORY = 510;

        public const ushort DBPROP_SSCE_DEFAULT_LOCK_TIMEOUT = 511;

        public const ushort DBPROP_SSCE_TRANSACTION_COMMIT_MODE = 512;

        public const ushort DBPROP_SSCE_LOCK_TIMEOUT = 513;

        public const ushort DBPROP_SSCE_AUTO_SHRINK_THRESHOLD = 514;

        public const ushort DBPROP_SSCE_FLUSH_INTERVAL = 518;

        public const ushort DBPROP_SSCE_MAX_DATABASE_SIZE = 523;

        public const ushort DBPROP_SSCE_LOCK_ESCALATION = 524;

        public const ushort DBPROP_SSCE_LOCK_HINT = 525;

        public const ushort DBPROP_SSCE_TEMPFILE_MAX_SIZE = 526;

        /// <summary>
        /// Lock hints are single bits from 1 to 128, so any combination fits in one byte. ROWLOCK |
        /// HOLDLOCK, for example, is 33.
        /// </summary>
        public const byte DBPROPVAL_SSCE_LH_ROWLOCK = 1;

        public const byte DBPROPVAL_SSCE_LH_PAGLOCK = 2;

        public const byte DBPROPVAL_SSCE_LH_TABLOCK = 4;

        public const byte DBPROPVAL_SSCE_LH_DBLOCK = 8;

        public const byte DBPROPVAL_SSCE_LH_NOLOCK = 16;

        public const byte DBPROPVAL_SSCE_LH_HOLDLOCK = 32;

        public const byte DBPROPVAL_SSCE_LH_UPDLOCK = 64;

        public const byte DBPROPVAL_SSCE_LH_XLOCK = 128;

        public const byte DBPROPVAL_SSCE_TCM_DEFAULT = 0;

        public const byte DBPROPVAL_SSCE_TCM_FLUSH = 1;

        public const byte SSCE_DBINIT_CONFLICT_MAXBUFFERSIZE = 1;

        public const byte SSCE_DBINIT_CONFLICT_AUTO_SHRINK_THRESHOLD = 4;

        public const byte SSCE_DBINIT_CONFLICT_FLUSH_INTERVAL = 8;

        public const byte SSCE_DBINIT_CONFLICT_MAX_DATABASE_SIZE = 32;

        public const byte SSCE_DBINIT_CONFLICT_TEMPFILE_DIRECTORY = 64;

        public const byte SSCE_DBINIT_CONFLICT_DEFAULTESCALATION = 128;

        public const ushort SSCE_DBINIT_CONFLICT_DEFAULTTIMEOUT = 256;

        public const ushort SSCE_DBINIT_CONFLICT_MAX_TMPDB_SIZE = 512;

        public const byte DBPROP_IRowsetExactScroll = 154;

        /// <summary>
        /// Operator codes run from 0 to 240 in steps of one, 241 values in all, and each fits in a
        /// byte. An array indexed by operator code therefore needs 241 entries. They are listed in
        /// that numeric order: names and scalars, joins, set and bag operations, comparisons,
        /// arithmetic, string and date functions, aggregates, then list anchors and schema
        /// statements.
        /// </summary>
        public const byte DBOP_scalar_constant = 0;

        public const byte DBOP_DEFAULT = 1;

        public const byte DBOP_NULL = 2;

        public const byte DBOP_bookmark_name = 3;

        public const byte DBOP_catalog_name = 4;

        public const byte DBOP_column_name = 5;

        public const byte DBOP_schema_name = 6;

        public const byte DBOP_outall_name = 7;

        public const byte DBOP_qualifier_name = 8;

        public const byte DBOP_qualified_column_name = 9;

        public const byte DBOP_table_name = 10;

        public const byte DBOP_nested_table_name = 11;

        public const byte DBOP_nested_column_name = 12;

        public const byte DBOP_row = 13;

        public const byte DBOP_table = 14;

        public const byte DBOP_sort = 15;

        public const byte DBOP_distinct = 16;

        public const byte DBOP_distinct_order_preserving = 17;

        public const byte DBOP_alias = 18;

        public const byte DBOP_cross_join = 19;

        public const byte DBOP_union_join = 20;

        public const byte DBOP_inner_join = 21;

        public const byte DBOP_left_semi_join = 22;

        public const byte DBOP_right_semi_join = 23;

        public const byte DBOP_left_anti_semi_join = 24;

        public const byte DBOP_right_anti_semi_join = 25;

        public const byte DBOP_left_outer_join = 26;

        public const byte DBOP_right_outer_join = 27;

        public const byte DBOP_full_outer_join = 28;

        public const byte DBOP_natural_join = 29;

        public const byte DBOP_natural_left_outer_join = 30;

        public const byte DBOP_natural_right_outer_join = 31;

        public const byte DBOP_natural_full_outer_join = 32;

        public const byte DBOP_set_intersection = 33;

        public const byte DBOP_set_union = 34;

        public const byte DBOP_set_left_difference = 35;

        public const byte DBOP_set_right_difference = 36;

        public const byte DBOP_set_anti_difference = 37;

        public const byte DBOP_bag_intersection = 38;

        public const byte DBOP_bag_union = 39;

        public const byte DBOP_bag_left_difference = 40;

        public const byte DBOP_bag_right_difference = 41;

        public const byte DBOP_bag_anti_difference = 42;

        public const byte DBOP_division = 43;

        public const byte DBOP_relative_sampling = 44;

        public const byte DBOP_absolute_sampling = 45;

        public const byte DBOP_transitive_closure = 46;

        public const byte DBOP_recursive_union = 47;

        public const byte DBOP_aggregate = 48;

        public const byte DBOP_remote_table = 49;

        public const byte DBOP_select = 50;

        public const byte DBOP_order_preserving_select = 51;

        public const byte DBOP_project = 52;

        public const byte DBOP_project_order_preserving = 53;

        public const byte DBOP_top = 54;

        public const byte DBOP_top_percent = 55;

        public const byte DBOP_top_plus_ties = 56;

        public const byte DBOP_top_percent_plus_ties = 57;

        public const byte DBOP_rank = 58;

        public const byte DBOP_rank_ties_equally = 59;

        public const byte DBOP_rank_ties_equally_and_skip = 60;

        public const byte DBOP_navigate = 61;

        public const byte DBOP_nesting = 62;

        public const byte DBOP_unnesting = 63;

        public const byte DBOP_nested_apply = 64;

        public const byte DBOP_cross_tab = 65;

        public const byte DBOP_is_NULL = 66;

        public const byte DBOP_is_NOT_NULL = 67;

        /// <summary>
        /// The comparison codes come in runs of six in the same order (equal, not_equal, less,
        /// less_equal, greater, greater_equal), starting at 68 for the plain forms, 74 for _all and
        /// 80 for _any. An operator's _all form is its plain code plus 6 and its _any form plus 12:
        /// DBOP_less 70 gives DBOP_less_all 76 and DBOP_less_any 82.
        /// </summary>
        public const byte DBOP_equal = 68;

        public const byte DBOP_not_equal = 69;

        public const byte DBOP_less = 70;

        public const byte DBOP_less_equal = 71;

        public const byte DBOP_greater = 72;

        public const byte DBOP_greater_equal = 73;

        public const byte DBOP_equal_all = 74;

        public const byte DBOP_not_equal_all = 75;

        public const byte DBOP_less_all = 76;

        public const byte DBOP_less_equal_all = 77;

        public const byte DBOP_greater_all = 78;

        public const byte DBOP_greater_equal_all = 79;

        public const byte DBOP_equal_any = 80;

        public const byte DBOP_not_equal_any = 81;

        public const byte DBOP_less_any = 82;

        public const byte DBOP_less_equal_any = 83;

        public const byte DBOP_greater_any = 84;

        public const byte DBOP_greater_equal_any = 85;

        public const byte DBOP_anybits = 86;

        public const byte DBOP_allbits = 87;

        public const byte DBOP_anybits_any = 88;

        public const byte DBOP_allbits_any = 89;

        public const byte DBOP_anybits_all = 90;

        public const byte DBOP_allbits_all = 91;

        public const byte DBOP_between = 92;

        public const byte DBOP_between_unordered = 93;

        public const byte DBOP_match = 94;

        public const byte DBOP_match_unique = 95;

        public const byte DBOP_match_partial = 96;

        public const byte DBOP_match_partial_unique = 97;

        public const byte DBOP_match_full = 98;

        public const byte DBOP_match_full_unique = 99;

        public const byte DBOP_scalar_parameter = 100;

        public const byte DBOP_scalar_function = 101;

        public const byte DBOP_plus = 102;

        public const byte DBOP_minus = 103;

        public const byte DBOP_times = 104;

        public const byte DBOP_over = 105;

        public const byte DBOP_div = 106;

        public const byte DBOP_modulo = 107;

        public const byte DBOP_power = 108;

        public const byte DBOP_like = 109;

        public const byte DBOP_sounds_like = 110;

        public const byte DBOP_like_any = 111;

        public const byte DBOP_like_all = 112;

        public const byte DBOP_is_INVALID = 113;

        public const byte DBOP_is_TRUE = 114;

        public const byte DBOP_is_FALSE = 115;

        public const byte DBOP_and = 116;

        public const byte DBOP_or = 117;

        public const byte DBOP_xor = 118;

        public const byte DBOP_equivalent = 119;

        public const byte DBOP_not = 120;

        public const byte DBOP_implies = 121;

        public const byte DBOP_overlaps = 122;

        public const byte DBOP_case_condition = 123;

        public const byte DBOP_case_value = 124;

        public const byte DBOP_nullif = 125;

        public const byte DBOP_cast = 126;

        public const byte DBOP_coalesce = 127;

        public const byte DBOP_position = 128;

        public const byte DBOP_extract = 129;

        public const byte DBOP_char_length = 130;

        public const byte DBOP_octet_length = 131;

        public const byte DBOP_bit_length = 132;

        public const byte DBOP_substring = 133;

        public const byte DBOP_upper = 134;

        public const byte DBOP_lower = 135;

        public const byte DBOP_trim = 136;

        public const byte DBOP_translate = 137;

        public const byte DBOP_convert = 138;

        public const byte DBOP_string_concat = 139;

        public const byte DBOP_current_date = 140;

        public const byte DBOP_current_time = 141;

        public const byte DBOP_current_timestamp = 142;

        public const byte DBOP_content_select = 143;

        public const byte DBOP_content = 144;

        public const byte DBOP_content_freetext = 145;

        public const byte DBOP_content_proximity = 146;

        public const byte DBOP_content_vector_or = 147;

        public const byte DBOP_delete = 148;

        public const byte DBOP_update = 149;

        public const byte DBOP_insert = 150;

        public const byte DBOP_min = 151;

        public const byte DBOP_max = 152;

        public const byte DBOP_count = 153;

        public const byte DBOP_sum = 154;

        public const byte DBOP_avg = 155;

        public const byte DBOP_any_sample = 156;

        public const byte DBOP_stddev = 157;

        public const byte DBOP_stddev_pop = 158;

        public const byte DBOP_var = 159;

        public const byte DBOP_var_pop = 160;

        public const byte DBOP_first = 161;

        public const byte DBOP_last = 162;

        public const byte DBOP_in = 163;

        public const byte DBOP_exists = 164;

        public const byte DBOP_unique = 165;

        public const byte DBOP_subset = 166;

        public const byte DBOP_proper_subset = 167;

        public const byte DBOP_superset = 168;

        public const byte DBOP_proper_superset = 169;

        public const byte DBOP_disjoint = 170;

        public const byte DBOP_pass_through = 171;

        public const byte DBOP_defined_by_GUID = 172;

        public const byte DBOP_text_command = 173;

        public const byte DBOP_SQL_select = 174;

        public const byte DBOP_prior_command_tree = 175;

        public const byte DBOP_add_columns = 176;

        /// <summary>
        /// Each list kind has an anchor code followed by an element code one higher. The pairs run
        /// from column_list 177 and 178 through sort_list 191 and 192. The coldef list at 202, the
        /// index list at 231 and the property list at 234 follow the same anchor-plus-one rule.
        /// </summary>
        public const byte DBOP_column_list_anchor = 177;

        public const byte DBOP_column_list_element = 178;

        public const byte DBOP_command_list_anchor = 179;

        public const byte DBOP_command_list_element = 180;

        public const byte DBOP_from_list_anchor = 181;

        public const byte DBOP_from_list_element = 182;

        public const byte DBOP_project_list_anchor = 183;

        public const byte DBOP_project_list_element = 184;

        public const byte DBOP_row_list_anchor = 185;

        public const byte DBOP_row_list_element = 186;

        public const byte DBOP_scalar_list_anchor = 187;

        public const byte DBOP_scalar_list_element = 188;

        public const byte DBOP_set_list_anchor = 189;

        public const byte DBOP_set_list_element = 190;

        public const byte DBOP_sort_list_anchor = 191;

        public const byte DBOP_sort_list_element = 192;

        public const byte DBOP_alter_character_set = 193;

        public const byte DBOP_alter_collation = 194;

        public const byte DBOP_alter_domain = 195;

        public const byte DBOP_alter_index = 196;

        public const byte DBOP_alter_procedure = 197;

        public const byte DBOP_alter_schema = 198;

        public const byte DBOP_alter_table = 199;

        public const byte DBOP_alter_trigger = 200;

        public const byte DBOP_alter_view = 201;

        public const byte DBOP_coldef_list_anchor = 202;

        public const byte DBOP_coldef_list_element = 203;

        public const byte DBOP_create_assertion = 204;

        public const byte DBOP_create_character_set = 205;

        public const byte DBOP_create_collation = 206;

        public const byte DBOP_create_domain = 207;

        public const byte DBOP_create_index = 208;

        public const byte DBOP_create_procedure = 209;

        public const byte DBOP_create_schema = 210;

        public const byte DBOP_create_synonym = 211;

        public const byte DBOP_create_table = 212;

        public const byte DBOP_create_temporary_table = 213;

        public const byte DBOP_create_translation = 214;

        public const byte DBOP_create_trigger = 215;

        public const byte DBOP_create_view = 216;

        public const byte DBOP_drop_assertion = 217;

        public const byte DBOP_drop_character_set = 218;

        public const byte DBOP_drop_collation = 219;

        public const byte DBOP_drop_domain = 220;

        public const byte DBOP_drop_index = 221;

        public const byte DBOP_drop_procedure = 222;

        public const byte DBOP_drop_schema = 223;

        public const byte DBOP_drop_synonym = 224;

        public const byte DBOP_drop_table = 225;

        public const byte DBOP_drop_translation = 226;

        public const byte DBOP_drop_trigger = 227;

        public const byte DBOP_drop_view = 228;

        public const byte DBOP_foreign_key = 229;

        public const byte DBOP_grant_privileges = 230;

        public const byte DBOP_index_list_anchor = 231;

        public const byte DBOP_index_list_element = 232;

        public const byte DBOP_primary_key = 233;

        public const byte DBOP_property_list_anchor = 234;

        public const byte DBOP_property_list_element = 235;

        public const byte DBOP_referenced_table = 236;

        public const byte DBOP_rename_object = 237;

        public const byte DBOP_revoke_privileges = 238;

        public const byte DBOP_schema_authorization = 239;

        public const byte DBOP_unique_key = 240;

        /// <summary>
        /// Parameter flags up to 128 are byte, and SCALEISNEGATIVE at 256 is ushort. ISINPUT |
        /// ISOUTPUT is 3.
        /// </summary>
        public const byte DBPARAMFLAGS_ISINPUT = 1;

        public const byte DBPARAMFLAGS_ISOUTPUT = 2;

        public const byte DBPARAMFLAGS_ISSIGNED = 16;

        public const byte DBPARAMFLAGS_ISNULLABLE = 64;

        public const byte DBPARAMFLAGS_ISLONG = 128;

        public const ushort DBPARAMFLAGS_SCALEISNEGATIVE = 256;

        /// <summary>
        /// NOTSUPPORTED is 0, so it is recognised only by equality. Every other DBPROPFLAGS_ member
        /// is a single bit, from COLUMN at 1 to TRUSTEE at 8192. READ | WRITE is 512 | 1024 = 1536.
        /// </summary>
        public const byte DBPROPFLAGS_NOTSUPPORTED = 0;

        public const byte DBPROPFLAGS_COLUMN = 1;

        public const byte DBPROPFLAGS_DATASOURCE = 2;

        public const byte DBPROPFLAGS_DATASOURCECREATE = 4;

        public const byte DBPROPFLAGS_DATASOURCEINFO = 8;

        public const byte DBPROPFLAGS_DBINIT = 16;

        public const byte DBPROPFLAGS_INDEX = 32;

        public const byte DBPROPFLAGS_ROWSET = 64;

        public const byte DBPROPFLAGS_TABLE = 128;

        public const ushort DBPROPFLAGS_COLUMNOK = 256;

        public const ushort DBPROPFLAGS_READ = 512;

        public const ushort DBPROPFLAGS_WRITE = 1024;

        public const ushort DBPROPFLAGS_REQUIRED = 2048;

        public const ushort DBPROPFLAGS_SESSION = 4096;

        public const ushort DBPROPFLAGS_TRUSTEE = 8192;

        /// <summary>
        /// REQUIRED is 0, and SETIFCHEAP and OPTIONAL are both 1. A numeric options field left at
        /// its default of 0 therefore reads as REQUIRED, and the two names for 1 cannot both be
        /// switch labels.
        /// </summary>
        public const byte DBPROPOPTIONS_REQUIRED = 0;

        public const byte DBPROPOPTIONS_SETIFCHEAP = 1;

        public const byte DBPROPOPTIONS_OPTIONAL = 1;

        /// <summary>
        /// OK is 0, so a newly allocated or zero-filled status array reads as all OK until each
        /// entry is filled in. The remaining statuses run from 1 to 9 and are compared with ==.
        /// </summary>
        public const byte DBPROPSTATUS_OK = 0;

        public const byte DBPROPSTATUS_NOTSUPPORTED = 1;

        public const byte DBPROPSTATUS_BADVALUE = 2;

        public const byte DBPROPSTATUS_BADOPTION = 3;

        public const byte DBPROPSTATUS_BADCOLUMN = 4;

        public const byte DBPROPSTATUS_NOTALLSETTABLE = 5;

        public const byte DBPROPSTATUS_NOTSETTABLE = 6;

        public const byte DBPROPSTATUS_NOTSET = 7;

        public const byte DBPROPSTATUS_CONFLICTING = 8;

        public const byte DBPROPSTATUS_NOTAVAILAVLE = 9;

        public const byte DBINDEX_COL_ORDER_ASC = 0;

        public const byte DBINDEX_COL_ORDER_DESC = 1;

        public const byte DBCOLUMNDESCFLAGS_TYPENAME = 1;

        public const byte DBCOLUMNDESCFLAGS_ITYPEINFO = 2;

        public const byte DBCOLUMNDESCFLAGS_PROPERTIES = 4;

        public const byte DBCOLUMNDESCFLAGS_CLSID = 8;

        public const byte DBCOLUMNDESCFLAGS_COLSIZE = 16;

        public const byte DBCOLUMNDESCFLAGS_DBCID = 32;

        public const byte DBCOLUMNDESCFLAGS_WTYPE = 64;

        public const byte DBCOLUMNDESCFLAGS_PRECISION = 128;

        public const ushort DBCOLUMNDESCFLAGS_SCALE = 256;

        public const byte DBEVENTPHASE_OKTODO = 0;

        public const byte DBEVENTPHASE_ABOUTTODO = 1;

        public const byte DBEVENTPHASE_SYNCHAFTER = 2;

        public const byte DBEVENTPHASE_FAILEDTODO = 3;

        public const byte DBEVENTPHASE_DIDEVENT = 4;

        /// <summary>
        /// Reason codes run from 0 to 21 without gaps, so a table indexed by reason needs 22 slots.
        /// </summary>
        public const byte DBREASON_ROWSET_FETCHPOSITIONCHANGE = 0;

        public const byte DBREASON_ROWSET_RELEASE = 1;

        public const byte DBREASON_COLUMN_SET = 2;

        public const byte DBREASON_COLUMN_RECALCULATED = 3;

        public const byte DBREASON_ROW_ACTIVATE = 4;

        public const byte DBREASON_ROW_RELEASE = 5;

        public const byte DBREASON_ROW_DELETE = 6;

        public const byte DBREASON_ROW_FIRSTCHANGE = 7;

        public const byte DBREASON_ROW_INSERT = 8;

        public const byte DBREASON_ROW_RESYNCH = 9;

        public const byte DBREASON_ROW_UNDOCHANGE = 10;

        public const byte DBREASON_ROW_UNDOINSERT = 11;

        public const byte DBREASON_ROW_UNDODELETE = 12;

        public const byte DBREASON_ROW_UPDATE = 13;

        public const byte DBREASON_ROWSET_CHANGED = 14;

        public const byte DBREASON_ROWPOSITION_CHANGED = 15;

        public const byte DBREASON_ROWPOSITION_CHAPTERCHANGED = 16;

        public const byte DBREASON_ROWPOSITION_CLEARED = 17;

        public const byte DBREASON_ROW_ASYNCHINSERT = 18;

        public const byte DBREASON_ROWSET_ROWSADDED = 19;

        public const byte DBREASON_ROWSET_POPULATIONCOMPLETE = 20;

        public const byte DBREASON_ROWSET_POPULATIONSTOPPED = 21;

        /// <summary>
        /// The base compare operators are an enumeration from 0 to 10; NOTBEGINSWITH 9 and
        /// NOTCONTAINS 10 are declared after the modifiers. CASESENSITIVE 4096 and CASEINSENSITIVE
        /// 8192 are modifier bits OR-ed on top: EQ | CASEINSENSITIVE is 2 | 8192 = 8194. Clearing
        /// both modifiers with value &amp; ~(4096 | 8192) gives back 2. The base values are not
        /// bits, so compare the cleared value with ==.
        /// </summary>
        public const byte DBCOMPAREOPS_LT = 0;

        public const byte DBCOMPAREOPS_LE = 1;

        public const byte DBCOMPAREOPS_EQ = 2;

        public const byte DBCOMPAREOPS_GE = 3;

        public const byte DBCOMPAREOPS_GT = 4;

        public const byte DBCOMPAREOPS_BEGINSWITH = 5;

        public const byte DBCOMPAREOPS_CONTAINS = 6;

        public const byte DBCOMPAREOPS_NE = 7;

        public const byte DBCOMPAREOPS_IGNORE = 8;

        public const ushort DBCOMPAREOPS_CASESENSITIVE = 4096;

        public const ushort DBCOMPAREOPS_CASEINSENSITIVE = 8192;

        public const byte DBCOMPAREOPS_NOTBEGINSWITH = 9;

        public const byte DBCOMPAREOPS_NOTCONTAINS = 10;

        public const byte DBASYNCHOP_OPEN = 0;

        public const byte DBASYNCHPHASE_INITIALIZATION = 0;

        public const byte DBASYNCHPHASE_POPULATION = 1;

        public const byte DBASYNCHPHASE_COMPLETE = 2;

        public const byte DBASYNCHPHASE_CANCELED = 3;

        public const byte DBSORT_ASCENDING = 0;

        public const byte DBSORT_DESCENDING = 1;

        /// <summary>
        /// Accessor flags are bits, with INVALID as 0. ROWDATA 2 and PARAMETERDATA 4 are separate
        /// bits, so a single flags value can carry both, giving 6.
        /// </summary>
        public const byte DBACCESSOR_INVALID = 0;

        public const byte DBACCESSOR_PASSBYREF = 1;

        public const byte DBACCESSOR_ROWDATA = 2;

        public const byte DBACCESSOR_PARAMETERDATA = 4;

        public const byte DBACCESSOR_OPTIMIZED = 8;

        public const byte DBACCESSOR_INHERITED = 16;

        public const byte DBBINDSTATUS_OK = 0;

        public const byte DBBINDSTATUS_BADORDINAL = 1;

        public const byte DBBINDSTATUS_UNSUPPORTEDCONVERSION = 2;

        public const byte DBBINDSTATUS_BADBINDINFO = 3;

        public const byte DBBINDSTATUS_BADSTORAGEFLAGS = 4;

        public const byte DBBINDSTATUS_NOINTERFACE = 5;

        public const byte DBBINDSTATUS_MULTIPLESTORAGE = 6;

        /// <summary>
        /// The comparison results are ordinals from 0 to 4. Unlike a CompareTo result, less-than is
        /// 0 rather than negative, so these values cannot be used where a sign-based comparison is
        /// expected.
        /// </summary>
        public const byte DBCOMPARE_LT = 0;

        public const byte DBCOMPARE_EQ = 1;

        public const byte DBCOMPARE_GT = 2;

        public const byte DBCOMPARE_NE = 3;

        public const byte DBCOMPARE_NOTCOMPARABLE = 4;

        public const byte DBPOSITION_OK = 0;

        public const byte DBPOSITION_NOROW = 1;

        public const byte DBPOSITION_BOF = 2;

        public const byte DBPOSITION_EOF = 3;

        /// <summary>
        /// Pending statuses are single bits from 1 to 16. A mask such as NEW | CHANGED | DELETED =
        /// 7 therefore matches a row in any of those states with one &amp; test.
        /// </summary>
        public const byte DBPENDINGSTATUS_NEW = 1;

        public const byte DBPENDINGSTATUS_CHANGED = 2;

        public const byte DBPENDINGSTATUS_DELETED = 4;

        public const byte DBPENDINGSTATUS_UNCHANGED = 8;

        public const byte DBPENDINGSTATUS_INVALIDROW = 16;

        public const byte DBSEEK_INVALID = 0;

        public const byte DBSEEK_FIRSTEQ = 1;

        public const byte DBSEEK_LASTEQ = 2;

        public const byte DBSEEK_GE = 4;

        public const byte DBSEEK_GT = 8;

        public const byte DBSEEK_LE = 16;

        public const byte DBSEEK_LT = 32;

        /// <summary>
        /// INCLUSIVESTART and INCLUSIVEEND are both 0, so an inclusive bound is the absence of the
        /// matching EXCLUSIVE bit and cannot be detected with &amp;. EXCLUDENULLS 4, PREFIX 8 and
        /// MATCH 16 are further bits. The shift 24 and mask 255 declared below place an 8-bit
        /// number in bits 24 to 31: (3 &amp; 255) &lt;&lt; 24 is 50331648, and (50331648 &gt;&gt;
        /// 24) &amp; 255 returns 3.
        /// </summary>
        public const byte DBRANGE_INCLUSIVESTART = 0;

        public const byte DBRANGE_INCLUSIVEEND = 0;

        public const byte DBRANGE_EXCLUSIVESTART = 1;

        public const byte DBRANGE_EXCLUSIVEEND = 2;

        public const byte DBRANGE_EXCLUDENULLS = 4;

        public const byte DBRANGE_PREFIX = 8;

        public const byte DBRANGE_MATCH = 16;

        public const byte DBRANGE_MATCH_N_SHIFT = 24;

        public const byte DBRANGE_MATCH_N_MASK = byte.MaxValue;

        public const byte DBWATCHNOTIFY_ROWSCHANGED = 1;

        public const byte DBWATCHNOTIFY_QUERYDONE = 2;

        public const byte DBWATCHNOTIFY_QUERYREEXECUTED = 3;

        public const byte DBWATCHMODE_ALL = 1;

        public const byte DBWATCHMODE_EXTEND = 2;

        public const byte DBWATCHMODE_MOVE = 4;

        public const byte DBWATCHMODE_COUNT = 8;

        /// <summary>
        /// DBROWCHANGEKIND_COUNT is 3, the number of kinds before it (INSERT, DELETE and UPDATE at
        /// 0 to 2), so it can size an array indexed by kind.
        /// </summary>
        public const byte DBROWCHANGEKIND_INSERT = 0;

        public const byte DBROWCHANGEKIND_DELETE = 1;

        public const byte DBROWCHANGEKIND_UPDATE = 2;

        public const byte DBROWCHANGEKIND_COUNT = 3;

        /// <summary>
        /// COLUMN is 0 and PARAMETER is 1, so a flags value with bit 0 clear means column. ISLONG,
        /// ISFIXEDLENGTH and FROMVARIANT are higher bits that can be OR-ed onto either.
        /// </summary>
        public const byte DBCONVERTFLAGS_COLUMN = 0;

        public const byte DBCONVERTFLAGS_PARAMETER = 1;

        public const byte DBCONVERTFLAGS_ISLONG = 2;

        public const byte DBCONVERTFLAGS_ISFIXEDLENGTH = 4;

        public const byte DBCONVERTFLAGS_FROMVARIANT = 8;

        /// <summary>
        /// Resource kinds are an enumeration from 0 to 8. The DBUNIT_ values that follow are single
        /// bits up to DBUNIT_OTHER at 65536, which is uint, and OR-ing it with a byte or ushort
        /// member gives a uint.
        /// </summary>
        public const byte DBRESOURCE_INVALID = 0;

        public const byte DBRESOURCE_TOTAL = 1;

        public const byte DBRESOURCE_CPU = 2;

        public const byte DBRESOURCE_MEMORY = 3;

        public const byte DBRESOURCE_DISK = 4;

        public const byte DBRESOURCE_NETWORK = 5;

        public const byte DBRESOURCE_RESPONSE = 6;

        public const byte DBRESOURCE_ROWS = 7;

        public const byte DBRESOURCE_OTHER = 8;

        public const byte DBUNIT_INVALID = 0;

        public const byte DBUNIT_WEIGHT = 1;

        public const byte DBUNIT_PERCENT = 2;

        public const byte DBUNIT_MAXIMUM = 4;

        public const byte DBUNIT_MINIMUM = 8;

        public const byte DBUNIT_MICRO_SECOND = 16;

        public const byte DBUNIT_MILLI_SECOND = 32;

        public const byte DBUNIT_SECOND = 64;

        public const byte DBUNIT_MINUTE = 128;

        public const ushort DBUNIT_HOUR = 256;

        public const ushort DBUNIT_BYTE = 512;

        public const ushort DBUNIT_KILO_BYTE = 1024;

        public const ushort DBUNIT_MEGA_BYTE = 2048;

        public const ushort DBUNIT_GIGA_BYTE = 4096;

        public const ushort DBUNIT_NUM_MSGS = 8192;

        public const ushort DBUNIT_NUM_LOCKS = 16384;

        public const ushort DBUNIT_NUM_ROWS = 32768;

        public const uint DBUNIT_OTHER = 65536;

        public const byte DBEXECLIMITS_ABORT = 1;

        public const byte DBEXECLIMITS_STOP = 2;

        public const byte DBEXECLIMITS_SUSPEND = 3;

        public const byte DBCOMMANDREUSE_NONE = 0;

        public const byte DBCOMMANDREUSE_PROPERTIES = 1;

        public const byte DBCOMMANDREUSE_PARAMETERS = 2;

        /// <summary>
        /// Value kinds from 256 to 271 name structured kinds and are ushort. Scalar kinds such as
        /// DBVALUEKIND_I4 3 and DBVALUEKIND_WSTR 130 carry the same number as the DBTYPE_ constant
        /// with the same suffix. VECTOR, ARRAY and BYREF repeat the DBTYPE_ modifier bits 4096,
        /// 8192 and 16384.
        /// </summary>
        public const ushort DBVALUEKIND_BYGUID = 256;

        public const ushort DBVALUEKIND_COLDESC = 257;

        public const ushort DBVALUEKIND_ID = 258;

        public const ushort DBVALUEKIND_CONTENT = 259;

        public const ushort DBVALUEKIND_CONTENTVECTOR = 260;

        public const ushort DBVALUEKIND_GROUPINFO = 261;

        public const ushort DBVALUEKIND_PARAMETER = 262;

        public const ushort DBVALUEKIND_PROPERTY = 263;

        public const ushort DBVALUEKIND_SETFUNC = 264;

        public const ushort DBVALUEKIND_SORTINFO = 265;

        public const ushort DBVALUEKIND_TEXT = 266;

        public const ushort DBVALUEKIND_COMMAND = 267;

        public const ushort DBVALUEKIND_MONIKER = 268;

        public const ushort DBVALUEKIND_ROWSET = 269;

        public const ushort DBVALUEKIND_LIKE = 270;

        public const ushort DBVALUEKIND_CONTENTPROXIMITY = 271;

        public const byte DBVALUEKIND_IDISPATCH = 9;

        public const byte DBVALUEKIND_IUNKNOWN = 13;

        public const byte DBVALUEKIND_EMPTY = 0;

        public const byte DBVALUEKIND_NULL = 1;

        public const byte DBVALUEKIND_I2 = 2;

        public const byte DBVALUEKIND_I4 = 3;

        public const byte DBVALUEKIND_R4 = 4;

        public const byte DBVALUEKIND_R8 = 5;

        public const byte DBVALUEKIND_CY = 6;

        public const byte DBVALUEKIND_DATE = 7;

        public const byte DBVALUEKIND_BSTR = 8;

        public const byte DBVALUEKIND_ERROR = 10;

        public const byte DBVALUEKIND_BOOL = 11;

        public const byte DBVALUEKIND_VARIANT = 12;

        public const ushort DBVALUEKIND_VECTOR = 4096;

        public const ushort DBVALUEKIND_ARRAY = 8192;

        public const ushort DBVALUEKIND_BYREF = 16384;

        public const byte DBVALUEKIND_I1 = 16;

        public const byte DBVALUEKIND_UI1 = 17;

        public const byte DBVALUEKIND_UI2 = 18;

        public const byte DBVALUEKIND_UI4 = 19;

        public const byte DBVALUEKIND_I8 = 20;

        public const byte DBVALUEKIND_UI8 = 21;

        public const byte DBVALUEKIND_GUID = 72;

        public const byte DBVALUEKIND_BYTES = 128;

        public const byte DBVALUEKIND_STR = 129;

        public const byte DBVALUEKIND_WSTR = 130;

        public const byte DBVALUEKIND_NUMERIC = 131;

        public const byte DBVALUEKIND_DBDATE = 133;

        public const byte DBVALUEKIND_DBTIME = 134;

        public const byte DBVALUEKIND_DBTIMESTAMP = 135;

        /// <summary>
        /// DBSOURCETYPE_DATASOURCE and DBSOURCETYPE_DATASOURCE_TDP are both 1.
        /// DBSOURCETYPE_DATASOURCE_MDP is 3, which also contains bit 2 that ENUMERATOR uses, so
        /// compare source types with ==.
        /// </summary>
        public const byte DBSOURCETYPE_DATASOURCE = 1;

        public const byte DBSOURCETYPE_ENUMERATOR = 2;

        public const byte DBSOURCETYPE_DATASOURCE_TDP = 1;

        public const byte DBSOURCETYPE_DATASOURCE_MDP = 3;

        /// <summary>
        /// Literal kinds run from 0 to 28 without gaps, so an array of 29 entries can be indexed
        /// directly by literal kind.
        /// </summary>
        public const byte DBLITERAL_INVALID = 0;

        public const byte DBLITERAL_BINARY_LITERAL = 1;

        public const byte DBLITERAL_CATALOG_NAME = 2;

        public const byte DBLITERAL_CATALOG_SEPARATOR = 3;

        public const byte DBLITERAL_CHAR_LITERAL = 4;

        public const byte DBLITERAL_COLUMN_ALIAS = 5;

        public const byte DBLITERAL_COLUMN_NAME = 6;

        public const byte DBLITERAL_CORRELATION_NAME = 7;

        public const byte DBLITERAL_CURSOR_NAME = 8;

        public const byte DBLITERAL_ESCAPE_PERCENT = 9;

        public const byte DBLITERAL_ESCAPE_UNDERSCORE = 10;

        public const byte DBLITERAL_INDEX_NAME = 11;

        public const byte DBLITERAL_LIKE_PERCENT = 12;

        public const byte DBLITERAL_LIKE_UNDERSCORE = 13;

        public const byte DBLITERAL_PROCEDURE_NAME = 14;

        public const byte DBLITERAL_QUOTE = 15;

        public const byte DBLITERAL_SCHEMA_NAME = 16;

        public const byte DBLITERAL_TABLE_NAME = 17;

        public const byte DBLITERAL_TEXT_COMMAND = 18;

        public const byte DBLITERAL_USER_NAME = 19;

        public const byte DBLITERAL_VIEW_NAME = 20;

        public const byte DBLITERAL_CUBE_NAME = 21;

        public const byte DBLITERAL_DIMENSION_NAME = 22;

        public const byte DBLITERAL_HIERARCHY_NAME = 23;

        public const byte DBLITERAL_LEVEL_NAME = 24;

        public const byte DBLITERAL_MEMBER_NAME = 25;

        public const byte DBLITERAL_PROPERTY_NAME = 26;

        public const byte DBLITERAL_SCHEMA_SEPARATOR = 27;

        public const byte DBLITERAL_QUOTE_SUFFIX = 28;

        /// <summary>
        /// PERM_READ is 0, so value &amp; PERM_READ is always 0 and cannot show anything. The other
        /// PERM_ members are distinct bits, from PERM_DROP at 256 (declared last) to PERM_UPDATE at
        /// 1073741824. OR-ing a ushort member with a uint member yields uint.
        /// </summary>
        public const ushort PERM_EXCLUSIVE = 512;

        public const ushort PERM_READDESIGN = 1024;

        public const ushort PERM_WRITEDESIGN = 2048;

        public const ushort PERM_WITHGRANT = 4096;

        public const ushort PERM_REFERENCE = 8192;

        public const ushort PERM_CREATE = 16384;

        public const ushort PERM_INSERT = 32768;

        public const uint PERM_DELETE = 65536;

        public const uint PERM_READCONTROL = 131072;

        public const uint PERM_WRITEPERMISSIONS = 262144;

        public const uint PERM_WRITEOWNER = 524288;

        public const uint PERM_MAXIMUM_ALLOWED = 33554432;

        public const uint PERM_ALL = 268435456;

        public const uint PERM_EXECUTE = 536870912;

        public const byte PERM_READ = 0;

        public const uint PERM_UPDATE = 1073741824;

        public const ushort PERM_DROP = 256;

        /// <summary>
        /// Trustee forms (SID 0, NAME 1, BAD_FORM 2), trustee types (UNKNOWN 0 to INVALID 7) and
        /// the multiple-trustee pair reuse the same small numbers. TRUSTEE_IS_NAME, TRUSTEE_IS_USER
        /// and TRUSTEE_IS_IMPERSONATE are all 1, so the field a value came from decides which name
        /// applies.
        /// </summary>
        public const byte NO_MULTIPLE_TRUSTEE = 0;

        public const byte TRUSTEE_IS_IMPERSONATE = 1;

        public const byte TRUSTEE_IS_SID = 0;

        public const byte TRUSTEE_IS_NAME = 1;

        public const byte TRUSTEE_BAD_FORM = 2;

        public const byte TRUSTEE_IS_UNKNOWN = 0;

        public const byte TRUSTEE_IS_USER = 1;

        public const byte TRUSTEE_IS_GROUP = 2;

        public const byte TRUSTEE_IS_DOMAIN = 3;

        public const byte TRUSTEE_IS_ALIAS = 4;

        public const byte TRUSTEE_IS_WELL_KNOWN_GROUP = 5;

        public const byte TRUSTEE_IS_DELETED = 6;

        public const byte TRUSTEE_IS_INVALID = 7;

        /// <summary>
        /// Access modes run from 0 to 6. NOT_USED_ACCESS, at 0, is what a zero-initialized field
        /// holds.
        /// </summary>
        public const byte NOT_USED_ACCESS = 0;

        public const byte GRANT_ACCESS = 1;

        public const byte SET_ACCESS = 2;

        public const byte DENY_ACCESS = 3;

        public const byte REVOKE_ACCESS = 4;

        public const byte SET_AUDIT_SUCCESS = 5;

        public const byte SET_AUDIT_FAILURE = 6;

        /// <summary>
        /// NONE is 0, WIZARDSHEET 1 and PROPERTYSHEET 2, followed by BROWSEONLY 8 and
        /// DISABLE_PROVIDER_SELECTION 16. These occupy separate bits, so, for example,
        /// PROPERTYSHEET | BROWSEONLY is 10 and both parts can be recovered with &amp;.
        /// </summary>
        public const byte DBPROMPTOPTIONS_NONE = 0;

        public const byte DBPROMPTOPTIONS_WIZARDSHEET = 1;

        public const byte DBPROMPTOPTIONS_PROPERTYSHEET = 2;

        public const byte DBPROMPTOPTIONS_BROWSEONLY = 8;

        public const byte DBPROMPTOPTIONS_DISABLE_PROVIDER_SELECTION = 16;

        /// <summary>
        /// FACILITY_ITF is 4, the value held in the upper 16 bits, below the sign bit, of the
        /// DB_E_, SEC_E_, DB_S_ and XACT_S_ codes in this class. For example, DB_S_ROWLIMITEXCEEDED
        /// 265920 is 0x00040EC0, whose upper half is 0x0004.
        /// </summary>
        public const byte FACILITY_WINDOWS = 8;

        public const byte FACILITY_ITF = 4;

        public const byte STATUS_SEVERITY_SUCCESS = 0;

        public const byte STATUS_SEVERITY_COERROR = 2;

        /// <summary>
        /// The DB_E_ constants are error HRESULTs stored as int. The top bit is set, which makes
        /// them negative. DB_E_BADACCESSORHANDLE, -2147217920, is 0x80040E00, and the codes count
        /// up from there; DB_E_BOGUS, -2147217665, is 0x80040EFF. An int result compares with them
        /// directly, and the HRESULT rule hr &lt; 0 for failure holds for each one.
        /// </summary>
        public const int DB_E_BOGUS = -2147217665;

        public const int DB_E_BADACCESSORHANDLE = -2147217920;

        public const int DB_E_ROWLIMITEXCEEDED = -2147217919;

        public const int DB_E_READONLYACCESSOR = -2147217918;

        public const int DB_E_SCHEMAVIOLATION = -2147217917;

        public const int DB_E_BADROWHANDLE = -2147217916;

        public const int DB_E_OBJECTOPEN = -2147217915;

        public const int DB_E_BADCHAPTER = -2147217914;

        public const int DB_E_CANTCONVERTVALUE = -2147217913;

        public const int DB_E_BADBINDINFO = -2147217912;

        public const int DB_SEC_E_PERMISSIONDENIED = -2147217911;

        public const int DB_E_NOTAREFERENCECOLUMN = -2147217910;

        public const int DB_E_LIMITREJECTED = -2147217909;

        public const int DB_E_NOCOMMAND = -2147217908;

        public const int DB_E_COSTLIMIT = -2147217907;

        public const int DB_E_BADBOOKMARK = -2147217906;

        public const int DB_E_BADLOCKMODE = -2147217905;

        public const int DB_E_PARAMNOTOPTIONAL = -2147217904;

        public const int DB_E_BADCOLUMNID = -2147217903;

        public const int DB_E_BADRATIO = -2147217902;

        public const int DB_E_BADVALUES = -2147217901;

        public const int DB_E_ERRORSINCOMMAND = -2147217900;

        public const int DB_E_CANTCANCEL = -2147217899;

        public const int DB_E_DIALECTNOTSUPPORTED = -2147217898;

        public const int DB_E_DUPLICATEDATASOURCE = -2147217897;

        public const int DB_E_CANNOTRESTART = -2147217896;

        public const int DB_E_NOTFOUND = -2147217895;

        public const int DB_E_NEWLYINSERTED = -2147217893;

        public const int DB_E_CANNOTFREE = -2147217894;

        public const int DB_E_GOALREJECTED = -2147217892;

        public const int DB_E_UNSUPPORTEDCONVERSION = -2147217891;

        public const int DB_E_BADSTARTPOSITION = -2147217890;

        public const int DB_E_NOQUERY = -2147217889;

        public const int DB_E_NOTREENTRANT = -2147217888;

        public const int DB_E_ERRORSOCCURRED = -2147217887;

        public const int DB_E_NOAGGREGATION = -2147217886;

        public const int DB_E_DELETEDROW = -2147217885;

        public const int DB_E_CANTFETCHBACKWARDS = -2147217884;

        public const int DB_E_ROWSNOTRELEASED = -2147217883;

        public const int DB_E_BADSTORAGEFLAG = -2147217882;

        public const int DB_E_BADCOMPAREOP = -2147217881;

        public const int DB_E_BADSTATUSVALUE = -2147217880;

        public const int DB_E_CANTSCROLLBACKWARDS = -2147217879;

        public const int DB_E_BADREGIONHANDLE = -2147217878;

        public const int DB_E_NONCONTIGUOUSRANGE = -2147217877;

        public const int DB_E_INVALIDTRANSITION = -2147217876;

        public const int DB_E_NOTASUBREGION = -2147217875;

        public const int DB_E_MULTIPLESTATEMENTS = -2147217874;

        public const int DB_E_INTEGRITYVIOLATION = -2147217873;

        public const int DB_E_BADTYPENAME = -2147217872;

        public const int DB_E_ABORTLIMITREACHED = -2147217871;

        public const int DB_E_ROWSETINCOMMAND = -2147217870;

        public const int DB_E_CANTTRANSLATE = -2147217869;

        public const int DB_E_DUPLICATEINDEXID = -2147217868;

        public const int DB_E_NOINDEX = -2147217867;

        public const int DB_E_INDEXINUSE = -2147217866;

        public const int DB_E_NOTABLE = -2147217865;

        public const int DB_E_CONCURRENCYVIOLATION = -2147217864;

        public const int DB_E_BADCOPY = -2147217863;

        public const int DB_E_BADPRECISION = -2147217862;

        public const int DB_E_BADSCALE = -2147217861;

        public const int DB_E_BADTABLEID = -2147217860;

        /// <summary>
        /// DB_E_BADID has the same value as DB_E_BADTABLEID, and SEC_E_PERMISSIONDENIED below has
        /// the same value as DB_SEC_E_PERMISSIONDENIED. In a switch on an HRESULT only one name of
        /// each pair can be a case label, and mapping a code back to a name cannot tell the two
        /// apart.
        /// </summary>
        public const int DB_E_BADID = -2147217860;

        public const int DB_E_BADTYPE = -2147217859;

        public const int DB_E_DUPLICATECOLUMNID = -2147217858;

        public const int DB_E_DUPLICATETABLEID = -2147217857;

        public const int DB_E_TABLEINUSE = -2147217856;

        public const int DB_E_NOLOCALE = -2147217855;

        public const int DB_E_BADRECORDNUM = -2147217854;

        public const int DB_E_BOOKMARKSKIPPED = -2147217853;

        public const int DB_E_BADPROPERTYVALUE = -2147217852;

        public const int DB_E_INVALID = -2147217851;

        public const int DB_E_BADACCESSORFLAGS = -2147217850;

        public const int DB_E_BADSTORAGEFLAGS = -2147217849;

        public const int DB_E_BYREFACCESSORNOTSUPPORTED = -2147217848;

        public const int DB_E_NULLACCESSORNOTSUPPORTED = -2147217847;

        public const int DB_E_NOTPREPARED = -2147217846;

        public const int DB_E_BADACCESSORTYPE = -2147217845;

        public const int DB_E_WRITEONLYACCESSOR = -2147217844;

        public const int DB_SEC_E_AUTH_FAILED = -2147217843;

        public const int DB_E_CANCELED = -2147217842;

        public const int DB_E_CHAPTERNOTRELEASED = -2147217841;

        public const int DB_E_BADSOURCEHANDLE = -2147217840;

        public const int DB_E_PARAMUNAVAILABLE = -2147217839;

        public const int DB_E_ALREADYINITIALIZED = -2147217838;

        public const int DB_E_NOTSUPPORTED = -2147217837;

        public const int DB_E_MAXPENDCHANGESEXCEEDED = -2147217836;

        public const int DB_E_BADORDINAL = -2147217835;

        public const int DB_E_PENDINGCHANGES = -2147217834;

        public const int DB_E_DATAOVERFLOW = -2147217833;

        public const int DB_E_BADHRESULT = -2147217832;

        public const int DB_E_BADLOOKUPID = -2147217831;

        public const int DB_E_BADDYNAMICERRORID = -2147217830;

        public const int DB_E_PENDINGINSERT = -2147217829;

        public const int DB_E_BADCONVERTFLAG = -2147217828;

        public const int DB_E_BADPARAMETERNAME = -2147217827;

        public const int DB_E_MULTIPLESTORAGE = -2147217826;

        public const int DB_E_CANTFILTER = -2147217825;

        public const int DB_E_CANTORDER = -2147217824;

        public const int MD_E_BADTUPLE = -2147217823;

        public const int MD_E_BADCOORDINATE = -2147217822;

        public const int MD_E_INVALIDAXIS = -2147217821;

        public const int MD_E_INVALIDCELLRANGE = -2147217820;

        public const int DB_E_NOCOLUMN = -2147217819;

        public const int DB_E_COMMANDNOTPERSISTED = -2147217817;

        public const int DB_E_DUPLICATEID = -2147217816;

        public const int DB_E_OBJECTCREATIONLIMITREACHED = -2147217815;

        public const int DB_E_BADINDEXID = -2147217806;

        public const int DB_E_BADINITSTRING = -2147217805;

        public const int DB_E_NOPROVIDERSREGISTERED = -2147217804;

        public const int DB_E_MISMATCHEDPROVIDER = -2147217803;

        /// <summary>
        /// The SEC_E_ codes fill 0x80040E6A to 0x80040E71. That lies just between
        /// DB_E_OBJECTCREATIONLIMITREACHED at 0x80040E69 and DB_E_BADINDEXID at 0x80040E72,
        /// although both of those are declared before them.
        /// </summary>
        public const int SEC_E_BADTRUSTEEID = -2147217814;

        public const int SEC_E_NOTRUSTEEID = -2147217813;

        public const int SEC_E_NOMEMBERSHIPSUPPORT = -2147217812;

        public const int SEC_E_INVALIDOBJECT = -2147217811;

        public const int SEC_E_NOOWNER = -2147217810;

        public const int SEC_E_INVALIDACCESSENTRYLIST = -2147217809;

        public const int SEC_E_INVALIDOWNER = -2147217808;

        public const int SEC_E_INVALIDACCESSENTRY = -2147217807;

        public const int SEC_E_PERMISSIONDENIED = -2147217911;

        /// <summary>
        /// S_OK is an int 0, the same type as the DB_E_ codes, so hr == S_OK needs no widening.
        /// Success codes such as DB_S_ENDOFROWSET are also non-negative, so a test hr &gt;= 0
        /// accepts them as well.
        /// </summary>
        public const int S_OK = 0;

        /// <summary>
        /// The DB_S_ codes are uint with the top bit clear, starting at 265920 (0x00040EC0).
        /// Comparing an int result with one of them promotes both to long, which gives the expected
        /// answer for any int. Assigning one to an int variable needs an explicit cast, which the
        /// compiler accepts because the value fits.
        /// </summary>
        public const uint DB_S_ROWLIMITEXCEEDED = 265920;

        public const uint DB_S_COLUMNTYPEMISMATCH = 265921;

        public const uint DB_S_TYPEINFOOVERRIDDEN = 265922;

        public const uint DB_S_BOOKMARKSKIPPED = 265923;

        public const uint DB_S_NONEXTROWSET = 265925;

        public const uint DB_S_ENDOFROWSET = 265926;

        public const uint DB_S_COMMANDREEXECUTED = 265927;

        public const uint DB_S_BUFFERFULL = 265928;

        public const uint DB_S_NORESULT = 265929;

        public const uint DB_S_CANTRELEASE = 265930;

        public const uint DB_S_GOALCHANGED = 265931;

        public const uint DB_S_UNWANTEDOPERATION = 265932;

        public const uint DB_S_DIALECTIGNORED = 265933;

        public const uint DB_S_UNWANTEDPHASE = 265934;

        public const uint DB_S_UNWANTEDREASON = 265935;

        public const uint DB_S_ASYNCHRONOUS = 265936;

        public const uint DB_S_COLUMNSCHANGED = 265937;

        public const uint DB_S_ERRORSRETURNED = 265938;

        public const uint DB_S_BADROWHANDLE = 265939;

        public const uint DB_S_DELETEDROW = 265940;

        public const uint DB_S_TOOMANYCHANGES = 265941;

        public const uint DB_S_STOPLIMITREACHED = 265942;

        public const uint DB_S_LOCKUPGRADED = 265944;

        public const uint DB_S_PROPERTIESCHANGED = 265945;

        public const uint DB_S_ERRORSOCCURRED = 265946;

        public const uint DB_S_PARAMUNAVAILABLE = 265947;

        public const uint DB_S_MULTIPLECHANGES = 265948;

        /// <summary>
        /// Three further property sets. The SSPROP_ IDs that follow reuse numbers already taken by
        /// DBPROP_ IDs and by each other; SSPROP_INIT_PACKETSIZE and SSPROP_FASTLOADOPTIONS are
        /// both 9. These IDs are unambiguous only together with the set GUID they are used with.
        /// </summary>
        public static Guid DBPROPSET_SQLSERVERDBINIT = new Guid("{5cf4ca10-ef21-11d0-97e7-00c04fc2ad98}");

        public static Guid DBPROPSET_SQLSERVERROWSET = new Guid("{5cf4ca11-ef21-11d0-97e7-00c04fc2ad98}");

        public static Guid DBPROPSET_SQLSERVERDATASOURCE = new Guid("{28efaee4-2d2c-11d1-9807-00c04fc2ad98}");

        public const byte SSPROP_INIT_CURRENTLANGUAGE = 4;

        public const byte SSPROP_INIT_NETWORKADDRESS = 5;

        public const byte SSPROP_INIT_NETWORKLIBRARY = 6;

        public const byte SSPROP_INIT_USEPROCFORPREP = 7;

        public const byte SSPROP_INIT_AUTOTRANSLATE = 8;

        public const byte SSPROP_INIT_PACKETSIZE = 9;

        public const byte SSPROP_INIT_APPNAME = 10;

        public const byte SSPROP_INIT_WSID = 11;

        public const byte SSPROP_INIT_FILENAME = 12;

        public const byte SSPROP_INIT_ENCRYPT = 13;

        public const byte SSPROP_INIT_MARSCONNECTION = 16;

        public const byte SSPROP_INIT_FAILOVERPARTNER = 18;

        public const byte SSPROP_AUTH_OLD_PASSWORD = 19;

        public const byte SSPROP_INIT_TRUST_SERVER_CERTIFICATE = 21;

        public const byte SSPROP_ENABLEFASTLOAD = 2;

        public const byte SSPROP_FASTLOADOPTIONS = 9;

        public const byte SSPROP_FASTLOADKEEPNULLS = 10;

        public const byte SSPROP_FASTLOADKEEPIDENTITY = 11;

        public const byte SSPROP_DEFERPREPARE = 13;

        public const byte SSPROP_QP_NOTIFICATION_TIMEOUT = 17;

        public const byte SSPROP_QP_NOTIFICATION_MSGTEXT = 18;

        public const byte SSPROP_QP_NOTIFICATION_OPTIONS = 19;

        /// <summary>
        /// The maximum equals int.MaxValue although it is typed uint, so casting it to int cannot
        /// overflow. The default, 432000, is well below it.
        /// </summary>
        public const uint SSPROPVAL_DEFAULT_NOTIFICATION_TIMEOUT = 432000;

        public const uint SSPROPVAL_MAX_NOTIFICATION_TIMEOUT = 2147483647;

        public static Guid DBPROPSET_SQLSERVERPARAMETER = new Guid("{fee09128-a67d-47ea-8d40-24a1d4737e8d}");

        public const byte SSPROP_PARAM_XML_SCHEMACOLLECTION_CATALOGNAME = 24;

        public const byte SSPROP_PARAM_XML_SCHEMACOLLECTION_SCHEMANAME = 25;

        public const byte SSPROP_PARAM_XML_SCHEMACOLLECTIONNAME = 26;

        public const byte SSPROP_PARAM_UDT_CATALOGNAME = 27;

        public const byte SSPROP_PARAM_UDT_SCHEMANAME = 28;

        public const byte SSPROP_PARAM_UDT_NAME = 29;

        public const byte SSPROP_PARAM_TYPE_CATALOGNAME = 38;

        public const byte SSPROP_PARAM_TYPE_SCHEMANAME = 39;

        public const byte SSPROP_PARAM_TYPE_TYPENAME = 40;

        public const byte SSPROP_PARAM_TABLE_DEFAULT_COLUMNS = 41;

        public const byte SSPROP_PARAM_TABLE_COLUMN_SORT_ORDER = 42;

        /// <summary>
        /// A ushort ID of 292. It is declared here, apart from the other interface-support IDs,
        /// which lie between 120 and 260.
        /// </summary>
        public const ushort DBPROP_IRowsetBookmark = 292;

        public static Guid IID_IDBSchemaRowset = new Guid("{0c733a7b-2a1c-11ce-ade5-00aa0044773d}");

        public static Guid IID_NULL = new Guid("{00000000-0000-0000-0000-000000000000}");

        /// <summary>
        /// These five schema GUIDs pair by name with the CRESTRICTIONS_ counts declared right after
        /// them: 1 for DBSCHEMA_LINKEDSERVERS, 3 for DBSCHEMA_SQL_USER_TYPES and 4 for the other
        /// three.
        /// </summary>
        public static Guid DBSCHEMA_LINKEDSERVERS = new Guid("{9093caf4-2eac-11d1-9809-00c04fc2ad98}");

        public static Guid DBSCHEMA_SQL_ASSEMBLIES = new Guid("{7c1112c8-c2d3-4f6e-949a-983d38a58f46}");

        public static Guid DBSCHEMA_SQL_ASSEMBLY_DEPENDENCIES = new Guid("{cb0f837b-974c-41b8-909d-649caf45ad2f}");

        public static Guid DBSCHEMA_SQL_USER_TYPES = new Guid("{f1198bd8-a424-4ea3-8d4c-607eee2bab60}");

        public static Guid DBSCHEMA_XML_COLLECTIONS = new Guid("{56bfad8c-6e8f-480d-91de-3516d99a5d10}");

        public const byte CRESTRICTIONS_DBSCHEMA_LINKEDSERVERS = 1;

        public const byte CRESTRICTIONS_DBSCHEMA_SQL_ASSEMBLIES = 4;

        public const byte CRESTRICTIONS_DBSCHEMA_SQL_ASSEMBLY_DEPENDENCIES = 4;

        public const byte CRESTRICTIONS_DBSCHEMA_SQL_USER_TYPES = 3;

        public const byte CRESTRICTIONS_DBSCHEMA_XML_COLLECTIONS = 4;

        public static Guid IID_IRowsetBookmark = new Guid("{0c733ac2-2a1c-11ce-ade5-00aa0044773d}");

        public static Guid IID_IErrorRecords = new Guid("{0c733a67-2a1c-11ce-ade5-00aa0044773d}");

        public static Guid IID_ISQLServerErrorInfo = new Guid("{5cf4ca12-ef21-11d0-97e7-00c04fc2ad98}");

        /// <summary>
        /// Each CLSID here names a different provider class. The one passed to COM instance
        /// creation decides which registered server is loaded, and creation fails with a
        /// class-not-registered error when that provider is not installed.
        /// </summary>
        public static Guid CLSID_SQLOLEDB = new Guid("{0C7FF16C-38E3-11d0-97AB-00C04FC2AD98}");

        public static Guid CLSID_SQLNCLI = new Guid("{85ECAFCC-BDD9-4B03-97A8-FA65CBE3859B}");

        public static Guid CLSID_SQLNCLI10 = new Guid("{8F4A6B68-4F36-4e3c-BE81-BC7CA4E9C45C}");

        public static Guid CLSID_SQLSERVERCE_3_0 = new Guid("{32CE2952-2585-49a6-AEFF-1732076C2945}");

        public static Guid CLSID_SQLSERVERCE_3_5 = new Guid("{F49C559D-E9E5-467C-8C18-3326AAE4EBCC}");

        public static Guid CLSID_SQLSERVERCE_4_0 = new Guid("{2006C53A-C915-41EA-BAA9-9EAB3A1FBF97}");

        /// <summary>
        /// Under COM rules every object answers a request for this interface, so it is the IID that
        /// always succeeds on a live object.
        /// </summary>
        public static Guid IID_IUnknown = new Guid("{00000000-0000-0000-c000-000000000046}");

        public static Guid IID_ISequentialStream = new Guid("{0c733a30-2a1c-11ce-ade5-00aa0044773d}");

        /// <summary>
        /// The network error codes run from 0 to 17, 18 values in all. NE_MAX_NETERROR equals the
        /// last one, NE_E_CANTCONNECT, so a valid code satisfies 0 &lt;= code &amp;&amp; code &lt;=
        /// NE_MAX_NETERROR.
        /// </summary>
        public const byte NE_E_NOMAP = 0;

        public const byte NE_E_NOMEMORY = 1;

        public const byte NE_E_NOACCESS = 2;

        public const byte NE_E_CONNBUSY = 3;

        public const byte NE_E_CONNBROKEN = 4;

        public const byte NE_E_TOOMANYCONN = 5;

        public const byte NE_E_SERVERNOTFOUND = 6;

        public const byte NE_E_NETNOTSTARTED = 7;

        public const byte NE_E_NORESOURCE = 8;

        public const byte NE_E_NETBUSY = 9;

        public const byte NE_E_NONETACCESS = 10;

        public const byte NE_E_GENERAL = 11;

        public const byte NE_E_CONNMODE = 12;

        public const byte NE_E_NAMENOTFOUND = 13;

        public const byte NE_E_INVALIDCONN = 14;

        public const byte NE_E_NETDATAERR = 15;

        public const byte NE_E_TOOMANYFILES = 16;

        public const byte NE_E_CANTCONNECT = 17;

        public const byte NE_MAX_NETERROR = 17;

        /// <summary>
        /// NONE is 0 and the other open flags are single bits from 1 to 16. FLAG_ASYNC |
        /// FLAG_SEQUENTIAL_SCAN, for example, is 9.
        /// </summary>
        public const byte SQL_FILESTREAM_OPEN_NONE = 0;

        public const byte SQL_FILESTREAM_OPEN_FLAG_ASYNC = 1;

        public const byte SQL_FILESTREAM_OPEN_FLAG_NO_BUFFERING = 2;

        public const byte SQL_FILESTREAM_OPEN_FLAG_NO_WRITE_THROUGH = 4;

        public const byte SQL_FILESTREAM_OPEN_FLAG_SEQUENTIAL_SCAN = 8;

        public const byte SQL_FILESTREAM_OPEN_FLAG_RANDOM_ACCESS = 16;

        /// <summary>
        /// A byte const, so the compiler copies 52 into each caller. Arithmetic with it is done in
        /// int, so 5 * SizeOfDBProp is 260 rather than wrapping at 256.
        /// </summary>
        public const byte SizeOfDBProp = 52;

        public const string DACProductName = "SDAC";

        /// <summary>
        /// Private, sealed and nested, so only code inside OleDbConstants can name it. It declares
        /// pairs of fields: an IntPtr with a P prefix, and an array with a T prefix whose elements
        /// are uint, or int for the LPARAMS pair. The fields start as IntPtr.Zero and null, and
        /// nothing declared in the class allocates native memory or arrays. Code that fills them
        /// therefore owns both the allocation and its release.
        /// </summary>
        private sealed class OleDbMarshalBuffers {

            private IntPtr PDBBINDSTATUSArray;

            private uint[] TDBBINDSTATUSArray;

            private IntPtr PHROWArray;

            private uint[] THROWArray;

            /// <summary>
            /// PDBROWSTATUS and PPDBROWSTATUS are the only pointer fields here with no T-prefixed
            /// array beside them.
            /// </summary>
            private IntPtr PDBROWSTATUS;

            private IntPtr PPDBROWSTATUS;

            private IntPtr PDBROWSTATUSArray;

            private uint[] TDBROWSTATUSArray;

            private IntPtr PDBPENDINGSTATUSArray;

            private uint[] TDBPENDINGSTATUSArray;

            private IntPtr PDBROWOPTIONSArray;

            private uint[] TDBROWOPTIONSArray;

            private IntPtr PDBBKMARKArray;

            private uint[] TDBBKMARKArray;

            private IntPtr PDBREFCOUNTArray;

            private uint[] TDBREFCOUNTArray;

            private IntPtr PDBORDINALArray;

            private uint[] TDBORDINALArray;

            private IntPtr PDBHASHVALUEArray;

            private uint[] TDBHASHVALUEArray;

            private IntPtr PDB_UPARAMSArray;

            private uint[] TDB_UPARAMSArray;

            private IntPtr PDB_LPARAMSArray;

            /// <summary>
            /// The only signed array in the class: it holds int, while the neighbouring UPARAMS
            /// array holds uint. Copying between the two needs a cast per element.
            /// </summary>
            private int[] TDB_LPARAMSArray;

            /// <summary>
            /// The field has the same name as its type. C# resolves such a name by context, so
            /// inside this class SQL_FILESTREAM_DESIRED_ACCESS can denote either the field or the
            /// type, and static members of the type remain reachable through it.
            /// </summary>
            private SQL_FILESTREAM_DESIRED_ACCESS SQL_FILESTREAM_DESIRED_ACCESS;

        }

        /// <summary>
        /// The static constructor hands this method to AddFinalization, which decides when it runs.
        /// Its try and finally blocks are both empty, so invoking it once or many times changes no
        /// state. It is public, so it can also be called directly, and any statement placed in the
        /// finally block would run on each such call even when the try block throws.
        /// </summary>
        public static void Finalization() {
            try {
            }
            finally {
            }
        }

        /// <summary>
        /// Called once from the static constructor, after the finalization handler is registered.
        /// It is public, so callers can run it again. Its body is empty. Code placed here can rely
        /// on every static Guid field being set, since field initializers complete before the
        /// static constructor calls it, and it runs again on each direct call.
        /// </summary>
        public static void InitializeDefaults() {
        }
    }
}
