/*
 * Holds string constants for the SQL layer. These are key names and value texts for configuration
 * sections, two configuration file names, a settings path, and resource keys for user-facing
 * messages. The class has no logic beyond its static constructor, which runs the System unit's
 * class constructor and then calls an empty InitializeUnit. DBConnAdmin's static constructor runs
 * this class constructor explicitly, along with those of the other units it uses.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using Elrevia.Vcl;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
namespace Elrevia.Vcl.Units
{
	public sealed class SqlConst
	{
		/// <summary>
		/// Key names from here down are plain text that is matched or stored as written, so a
		/// change in case, spacing or spelling changes which entries match. Because they are const,
		/// their values are copied into each calling assembly at compile time. After editing one,
		/// rebuild the callers, or they keep the old text.
		/// </summary>
		public const string DRIVERS_KEY = "Installed Drivers";
		public const string CONNECTIONS_KEY = "Installed Connections";
		public const string DRIVERNAME_KEY = "DriverName";
		public const string HOSTNAME_KEY = "HostName";
		public const string ROLENAME_KEY = "RoleName";
		public const string DATABASENAME_KEY = "Database";
		public const string MAXBLOBSIZE_KEY = "BlobSize";
		public const string VENDORLIB_KEY = "VendorLib";
		public const string DLLLIB_KEY = "LibraryName";
		public const string GETDRIVERFUNC_KEY = "GetDriverFunc";
		public const string AUTOCOMMIT_KEY = "AutoCommit";
		public const string BLOCKINGMODE_KEY = "BlockingMode";
		public const string WAITONLOCKS_KEY = "WaitOnLocks";
		public const string COMMITRETAIN_KEY = "CommitRetain";
		/// <summary>
		/// Unlike the other keys, this is a format pattern, and its %s must be filled before the
		/// text is used as a key. FormatLine in DBConnAdmin fills its own pattern the same way
		/// through SysUtils.Format. Formatting with the argument "X" gives "X TransIsolation".
		/// Using the raw constant would look up a key that contains the literal %s.
		/// </summary>
		public const string TRANSISOLATION_KEY = "%s TransIsolation";
		public const string SQLDIALECT_KEY = "SqlDialect";
		public const string SQLLOCALE_CODE_KEY = "LocaleCode";
		public const string ERROR_RESOURCE_KEY = "ErrorResourceFile";
		public const string SQLSERVER_CHARSET_KEY = "ServerCharSet";
		public const string CONNECTION_STRING = "ConnectionString";
		/// <summary>
		/// These three are value texts rather than key names, all in lower case with no spaces. A
		/// comparison against them matches only text spelled exactly the same way.
		/// </summary>
		public const string SREADCOMMITTED = "readcommited";
		public const string SREPEATREAD = "repeatableread";
		public const string SDIRTYREAD = "dirtyread";
		/// <summary>
		/// These two setting names are plain words with spaces, unlike the identifier-style keys
		/// above. The file names they are named after appear further down as SDriverConfigFile and
		/// SConnectionConfigFile.
		/// </summary>
		public const string SDRIVERREG_SETTING = "Driver Registry File";
		public const string SCONNECTIONREG_SETTING = "Connection Registry File";
		/// <summary>
		/// These two are upper case with an underscore, and SLocaleCode's "LCID" is upper case too,
		/// so they break from the mixed-case style of the keys above. Copy the exact text when
		/// matching against them.
		/// </summary>
		public const string szUSERNAME = "USER_NAME";
		public const string szPASSWORD = "PASSWORD";
		public const string SLocaleCode = "LCID";
		public const string ROWSETSIZE_KEY = "RowsetSize";
		/// <summary>
		/// The names from here to PREPARESQL are spaced words rather than single identifiers, so
		/// any code that builds or matches these keys must keep the spaces.
		/// </summary>
		public const string OSAUTHENTICATION = "OS Authentication";
		public const string SERVERPORT = "Server Port";
		public const string MULTITRANSENABLED = "Multiple Transaction";
		public const string TRIMCHAR = "Trim Char";
		public const string CUSTOM_INFO = "Custom String";
		public const string CONN_TIMEOUT = "Connection Timeout";
		public const string TDSPACKETSIZE = "TDS Packet Size";
		public const string CLIENTHOSTNAME = "Client HostName";
		public const string CLIENTAPPNAME = "Client AppName";
		public const string COMPRESSED = "Compressed";
		public const string ENCRYPTED = "Encrypted";
		public const string PREPARESQL = "Prepare SQL";
		/// <summary>
		/// Both are bare file names with no directory part, so where they resolve depends on the
		/// folder a caller joins them to.
		/// </summary>
		public const string SDriverConfigFile = "dbxdrivers.ini";
		public const string SConnectionConfigFile = "dbxconnections.ini";
		/// <summary>
		/// Path segments are separated by backslashes, each written as \\ in the C# literal. The
		/// path begins with a separator, so appending it to a root needs no extra one.
		/// </summary>
		public const string SDBEXPRESSREG_SETTING = "\\Software\\Elrevia\\BDS\\dbExpress";
		/// <summary>
		/// Each value below is a lookup key, not the message itself. It has the form
		/// "Elrevia.Vcl.SqlConst:" followed by a name, and the attribute marks it as a resource
		/// key. The name after the colon matches the field name, so keep the two in step when you
		/// add or rename an entry.
		/// </summary>
		[TResourceKeyString()] public const string SLoginError = "Elrevia.Vcl.SqlConst:SLoginError";
		/// <summary>
		/// Keys for connection and database state messages, such as login failure, an active
		/// monitor, or a database that is already open or closed.
		/// </summary>
		[TResourceKeyString()] public const string SMonitorActive = "Elrevia.Vcl.SqlConst:SMonitorActive";
		[TResourceKeyString()] public const string SMissingConnection = "Elrevia.Vcl.SqlConst:SMissingConnection";
		[TResourceKeyString()] public const string SDatabaseOpen = "Elrevia.Vcl.SqlConst:SDatabaseOpen";
		[TResourceKeyString()] public const string SDatabaseClosed = "Elrevia.Vcl.SqlConst:SDatabaseClosed";
		[TResourceKeyString()] public const string SMissingSQLConnection = "Elrevia.Vcl.SqlConst:SMissingSQLConnection";
		[TResourceKeyString()] public const string SConnectionNameMissing = "Elrevia.Vcl.SqlConst:SConnectionNameMissing";
		/// <summary>
		/// Keys for statement, parameter and data-set errors start here. SParameterTypes,
		/// SDataTypes and SResultName sit among them, though their names suggest labels or lists
		/// rather than faults.
		/// </summary>
		[TResourceKeyString()] public const string SEmptySQLStatement = "Elrevia.Vcl.SqlConst:SEmptySQLStatement";
		[TResourceKeyString()] public const string SNoParameterValue = "Elrevia.Vcl.SqlConst:SNoParameterValue";
		[TResourceKeyString()] public const string SNoParameterType = "Elrevia.Vcl.SqlConst:SNoParameterType";
		[TResourceKeyString()] public const string SParameterTypes = "Elrevia.Vcl.SqlConst:SParameterTypes";
		[TResourceKeyString()] public const string SDataTypes = "Elrevia.Vcl.SqlConst:SDataTypes";
		[TResourceKeyString()] public const string SResultName = "Elrevia.Vcl.SqlConst:SResultName";
		[TResourceKeyString()] public const string SNoTableName = "Elrevia.Vcl.SqlConst:SNoTableName";
		[TResourceKeyString()] public const string SNoSqlStatement = "Elrevia.Vcl.SqlConst:SNoSqlStatement";
		[TResourceKeyString()] public const string SNoDataSetField = "Elrevia.Vcl.SqlConst:SNoDataSetField";
		[TResourceKeyString()] public const string SNoCachedUpdates = "Elrevia.Vcl.SqlConst:SNoCachedUpdates";
		[TResourceKeyString()] public const string SMissingDataBaseName = "Elrevia.Vcl.SqlConst:SMissingDataBaseName";
		[TResourceKeyString()] public const string SMissingDataSet = "Elrevia.Vcl.SqlConst:SMissingDataSet";
		[TResourceKeyString()] public const string SMissingDriverName = "Elrevia.Vcl.SqlConst:SMissingDriverName";
		[TResourceKeyString()] public const string SPrepareError = "Elrevia.Vcl.SqlConst:SPrepareError";
		[TResourceKeyString()] public const string SObjectNameError = "Elrevia.Vcl.SqlConst:SObjectNameError";
		[TResourceKeyString()] public const string SSQLDataSetOpen = "Elrevia.Vcl.SqlConst:SSQLDataSetOpen";
		[TResourceKeyString()] public const string SNoActiveTrans = "Elrevia.Vcl.SqlConst:SNoActiveTrans";
		[TResourceKeyString()] public const string SActiveTrans = "Elrevia.Vcl.SqlConst:SActiveTrans";
		/// <summary>
		/// Keys for loading a driver library and its procedures, and for missing driver settings,
		/// files or tables.
		/// </summary>
		[TResourceKeyString()] public const string SDllLoadError = "Elrevia.Vcl.SqlConst:SDllLoadError";
		[TResourceKeyString()] public const string SDllProcLoadError = "Elrevia.Vcl.SqlConst:SDllProcLoadError";
		[TResourceKeyString()] public const string SConnectionEditor = "Elrevia.Vcl.SqlConst:SConnectionEditor";
		[TResourceKeyString()] public const string SCommandTextEditor = "Elrevia.Vcl.SqlConst:SCommandTextEditor";
		[TResourceKeyString()] public const string SMissingDLLName = "Elrevia.Vcl.SqlConst:SMissingDLLName";
		[TResourceKeyString()] public const string SMissingDriverRegFile = "Elrevia.Vcl.SqlConst:SMissingDriverRegFile";
		[TResourceKeyString()] public const string STableNameNotFound = "Elrevia.Vcl.SqlConst:STableNameNotFound";
		[TResourceKeyString()] public const string SNoCursor = "Elrevia.Vcl.SqlConst:SNoCursor";
		[TResourceKeyString()] public const string SMetaDataOpenError = "Elrevia.Vcl.SqlConst:SMetaDataOpenError";
		[TResourceKeyString()] public const string SErrorMappingError = "Elrevia.Vcl.SqlConst:SErrorMappingError";
		[TResourceKeyString()] public const string SStoredProcsNotSupported = "Elrevia.Vcl.SqlConst:SStoredProcsNotSupported";
		[TResourceKeyString()] public const string SPackagesNotSupported = "Elrevia.Vcl.SqlConst:SPackagesNotSupported";
		/// <summary>
		/// From SDBXUNKNOWNERROR to SSQLERROR the names are upper case, unlike the mixed-case keys
		/// around them. The name after the colon follows the field name, so the same upper case
		/// appears in both halves of each value.
		/// </summary>
		[TResourceKeyString()] public const string SDBXUNKNOWNERROR = "Elrevia.Vcl.SqlConst:SDBXUNKNOWNERROR";
		[TResourceKeyString()] public const string SDBXNOCONNECTION = "Elrevia.Vcl.SqlConst:SDBXNOCONNECTION";
		[TResourceKeyString()] public const string SDBXNOMETAOBJECT = "Elrevia.Vcl.SqlConst:SDBXNOMETAOBJECT";
		[TResourceKeyString()] public const string SDBXNOCOMMAND = "Elrevia.Vcl.SqlConst:SDBXNOCOMMAND";
		[TResourceKeyString()] public const string SDBXNOCURSOR = "Elrevia.Vcl.SqlConst:SDBXNOCURSOR";
		[TResourceKeyString()] public const string SNOERROR = "Elrevia.Vcl.SqlConst:SNOERROR";
		[TResourceKeyString()] public const string SWARNING = "Elrevia.Vcl.SqlConst:SWARNING";
		[TResourceKeyString()] public const string SNOMEMORY = "Elrevia.Vcl.SqlConst:SNOMEMORY";
		[TResourceKeyString()] public const string SINVALIDFLDTYPE = "Elrevia.Vcl.SqlConst:SINVALIDFLDTYPE";
		[TResourceKeyString()] public const string SINVALIDHNDL = "Elrevia.Vcl.SqlConst:SINVALIDHNDL";
		[TResourceKeyString()] public const string SNOTSUPPORTED = "Elrevia.Vcl.SqlConst:SNOTSUPPORTED";
		[TResourceKeyString()] public const string SINVALIDTIME = "Elrevia.Vcl.SqlConst:SINVALIDTIME";
		[TResourceKeyString()] public const string SINVALIDXLATION = "Elrevia.Vcl.SqlConst:SINVALIDXLATION";
		[TResourceKeyString()] public const string SOUTOFRANGE = "Elrevia.Vcl.SqlConst:SOUTOFRANGE";
		[TResourceKeyString()] public const string SINVALIDPARAM = "Elrevia.Vcl.SqlConst:SINVALIDPARAM";
		[TResourceKeyString()] public const string SEOF = "Elrevia.Vcl.SqlConst:SEOF";
		[TResourceKeyString()] public const string SSQLPARAMNOTSET = "Elrevia.Vcl.SqlConst:SSQLPARAMNOTSET";
		[TResourceKeyString()] public const string SINVALIDUSRPASS = "Elrevia.Vcl.SqlConst:SINVALIDUSRPASS";
		[TResourceKeyString()] public const string SINVALIDPRECISION = "Elrevia.Vcl.SqlConst:SINVALIDPRECISION";
		[TResourceKeyString()] public const string SINVALIDLEN = "Elrevia.Vcl.SqlConst:SINVALIDLEN";
		[TResourceKeyString()] public const string SINVALIDXISOLEVEL = "Elrevia.Vcl.SqlConst:SINVALIDXISOLEVEL";
		[TResourceKeyString()] public const string SINVALIDTXNID = "Elrevia.Vcl.SqlConst:SINVALIDTXNID";
		[TResourceKeyString()] public const string SDUPLICATETXNID = "Elrevia.Vcl.SqlConst:SDUPLICATETXNID";
		[TResourceKeyString()] public const string SDRIVERRESTRICTED = "Elrevia.Vcl.SqlConst:SDRIVERRESTRICTED";
		[TResourceKeyString()] public const string SLOCALTRANSACTIVE = "Elrevia.Vcl.SqlConst:SLOCALTRANSACTIVE";
		[TResourceKeyString()] public const string SMULTIPLETRANSNOTENABLED = "Elrevia.Vcl.SqlConst:SMULTIPLETRANSNOTENABLED";
		[TResourceKeyString()] public const string SCONNECTIONFAILED = "Elrevia.Vcl.SqlConst:SCONNECTIONFAILED";
		[TResourceKeyString()] public const string SDRIVERINITFAILED = "Elrevia.Vcl.SqlConst:SDRIVERINITFAILED";
		[TResourceKeyString()] public const string SOPTLOCKFAILED = "Elrevia.Vcl.SqlConst:SOPTLOCKFAILED";
		[TResourceKeyString()] public const string SINVALIDREF = "Elrevia.Vcl.SqlConst:SINVALIDREF";
		[TResourceKeyString()] public const string SNOTABLE = "Elrevia.Vcl.SqlConst:SNOTABLE";
		[TResourceKeyString()] public const string SMISSINGPARAMINSQL = "Elrevia.Vcl.SqlConst:SMISSINGPARAMINSQL";
		[TResourceKeyString()] public const string SNODATA = "Elrevia.Vcl.SqlConst:SNODATA";
		[TResourceKeyString()] public const string SSQLERROR = "Elrevia.Vcl.SqlConst:SSQLERROR";
		/// <summary>
		/// Keys for errors reported by the driver layer and by the server.
		/// </summary>
		[TResourceKeyString()] public const string SDBXError = "Elrevia.Vcl.SqlConst:SDBXError";
		[TResourceKeyString()] public const string SSQLServerError = "Elrevia.Vcl.SqlConst:SSQLServerError";
		/// <summary>
		/// Keys for configuration-file problems and file creation, then the open-dialog caption and
		/// filter texts.
		/// </summary>
		[TResourceKeyString()] public const string SConfFileMoveError = "Elrevia.Vcl.SqlConst:SConfFileMoveError";
		[TResourceKeyString()] public const string SMissingConfFile = "Elrevia.Vcl.SqlConst:SMissingConfFile";
		[TResourceKeyString()] public const string SObjectViewNotTrue = "Elrevia.Vcl.SqlConst:SObjectViewNotTrue";
		[TResourceKeyString()] public const string SDriverNotInConfigFile = "Elrevia.Vcl.SqlConst:SDriverNotInConfigFile";
		[TResourceKeyString()] public const string SObjectTypenameRequired = "Elrevia.Vcl.SqlConst:SObjectTypenameRequired";
		[TResourceKeyString()] public const string SCannotCreateFile = "Elrevia.Vcl.SqlConst:SCannotCreateFile";
		[TResourceKeyString()] public const string SDlgOpenCaption = "Elrevia.Vcl.SqlConst:SDlgOpenCaption";
		[TResourceKeyString()] public const string SDlgFilterTxt = "Elrevia.Vcl.SqlConst:SDlgFilterTxt";
		[TResourceKeyString()] public const string SLogFileFilter = "Elrevia.Vcl.SqlConst:SLogFileFilter";
		[TResourceKeyString()] public const string SCircularProvider = "Elrevia.Vcl.SqlConst:SCircularProvider";
		/// <summary>
		/// Makes sure the System unit's class constructor has finished before InitializeUnit runs.
		/// Reading one of the const fields above never starts this constructor, because the value
		/// is already compiled into the caller. It runs only on other access, such as a call to
		/// InitializeUnit, or through an explicit RunClassConstructor call like the one in
		/// DBConnAdmin.
		/// </summary>
		static SqlConst()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			InitializeUnit();
		}

		/// <summary>
		/// Empty, so calling it has only one effect: on first use, it triggers the static
		/// constructor.
		/// </summary>
		public static void InitializeUnit()
		{
		}
	}
}
