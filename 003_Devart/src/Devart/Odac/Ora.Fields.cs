/*
 * Declares the state of the Oracle session, its options and its trace, and builds the driver
 * connection a session uses. GetOCIConnection either asks the pool manager for a connection
 * described by a short-lived parameters object or creates and configures a new OraConnection. It
 * then applies the options common to both paths to whatever connection it got, so most options
 * reach the driver only through this method.
 */
using System;
using System.ComponentModel;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Devart.Dac;
using Devart.Odac.Units;

namespace Devart.Odac
{
	// The fields of the standalone components' session, its options and its trace, which their
	// methods use and their files do not declare.

	public partial class TOraSession
	{
		/// <summary>The driver connection, typed (SetIConnection keeps it in step with the base field).</summary>
		protected internal new OraConnection FIConnection;
		/// <summary>
		/// new hides the base fields of the same names with typed versions.
		/// </summary>
		protected internal new TOraSessionOptions FOptions;
		protected internal new TOraPoolingOptions FPoolingOptions;
		/// <summary>
		/// Passed only to unpooled connections; the pool parameters carry no thread-safety setting.
		/// </summary>
		protected internal bool FThreadSafety;
		protected internal ConnectionModeKind FConnectMode;
		/// <summary>
		/// An empty string means not set: GetOCIConnection skips InternalName when it is empty.
		/// </summary>
		protected internal string FInternalName = "";
		protected internal CallStyleKind FOCICallStyle;
		protected internal string FHomeName = "";
		protected internal string FSchema = "";
		protected internal TOraSession FProxySession;
		protected internal TOraTrace FTrace;
		protected internal TDAList FChangeNotifications;
		protected internal TConnectChangeEvent FOnConnectChange;
		protected internal TFailoverEvent FFailoverEvent;
		protected internal TInfoMessageEvent FOnInfoMessage;

		/// <summary>
		/// A driver connection for this session: one from the pool when Pooling is on (the pool
		/// is keyed by the session's settings), otherwise a new one.
		/// </summary>
		internal OraConnection GetOCIConnection()
		{
			OraConnection Result;
			if (Pooling)
			{
				// The parameters object only describes the request; it is freed in finally whether
				// or not GetConnection throws.
				OraConnectionParameters ConnectionParameters = new OraConnectionParameters();
				try
				{
					ConnectionParameters.MinPoolSize = PoolingOptions.MinPoolSize;
					ConnectionParameters.MaxPoolSize = PoolingOptions.MaxPoolSize;
					ConnectionParameters.ConnectionLifeTime = PoolingOptions.ConnectionLifetime;
					ConnectionParameters.Validate = PoolingOptions.Validate;
					ConnectionParameters.Username = Username;
					ConnectionParameters.Password = Password;
					ConnectionParameters.Server = Server;
					ConnectionParameters.OnError = DoError;
					ConnectionParameters.PoolingType = PoolingOptions.PoolType;
					ConnectionParameters.Direct = Options.Direct;
					ConnectionParameters.HomeName = FHomeName;
					ConnectionParameters.UseUnicode = Options.UseUnicode;
					ConnectionParameters.ConnectMode = FConnectMode;
					ConnectionParameters.UseOCI7 = Options.UseOCI7;
					ConnectionParameters.StatementCache = Options.StatementCache;
					ConnectionParameters.StatementCacheSize = Options.StatementCacheSize;
					ConnectionParameters.ConnectionTimeout = Options.ConnectionTimeout;
					ConnectionParameters.OptimizerMode = Options.OptimizerMode;
					ConnectionParameters.ClientIdentifier = Options.ClientIdentifier;
					ConnectionParameters.Schema = FSchema;
					// The pool returns its own connection type, cast here to OraConnection.
					Result = OracleConnectionPoolManager.PoolManagerFactory.Instance.GetConnection(ConnectionParameters, TOraSQLMonitor.OraSQLMonitorClassInfo.Instance) as OraConnection;
				}
				finally
				{
					ConnectionParameters.Free();
				}
			}
			else
			{
				// Each numbered property is set to the option value passed in the same call.
				Result = new OraConnection();
				Result.SetProp(PropThreadSafety, FThreadSafety);
				Result.SetProp(PropConnectMode, FConnectMode);
				Result.SetProp(PropHomeName, FHomeName);
				Result.SetProp(PropSchema, FSchema);
				Result.SetProp(1043, Options.Direct);
				Result.SetProp(1023, Options.UseUnicode);
				Result.SetProp(1033, Options.StatementCache);
				Result.SetProp(1034, Options.StatementCacheSize);
				Result.SetProp(1031, Options.ConnectionTimeout);
				Result.SetProp(1045, Options.OptimizerMode);
				Result.SetProp(1044, Options.ClientIdentifier);
			}
			// Applied after both branches, so a pooled connection also gets these settings on
			// every request.
			if (!string.IsNullOrEmpty(FInternalName))
				Result.SetProp(PropInternalName, FInternalName);
			// CharLength is narrowed to a byte, then widened to ushort for the property.
			Result.SetProp(1009, (ushort)(byte)Options.CharLength);
			// Empty Charset, DateFormat and DateLanguage are skipped, so the connection keeps its
			// own values.
			if (!string.IsNullOrEmpty(Options.Charset))
				Result.SetProp(1015, Options.Charset);
			Result.SetProp(1011, Options.EnableIntegers);
			Result.SetProp(1057, Options.EnableLargeint);
			Result.SetProp(1022, Options.EnableNumbers);
			// The flag is inverted: it is true when EnableOraTimestamp is off.
			Result.SetProp(1048, !Options.EnableOraTimestamp);
			if (!string.IsNullOrEmpty(Options.DateFormat))
				Result.SetProp(1006, Options.DateFormat);
			if (!string.IsNullOrEmpty(Options.DateLanguage))
				Result.SetProp(1016, Options.DateLanguage);
			// Applies only without Direct mode: e.g. a new connection with no style and UseOCI7 on
			// gets OCI73, while a pooled connection that already has a style keeps it unless the
			// session names one.
			if (!Options.Direct && (Result.GetOCICallStyle() == CallStyleKind.None || FOCICallStyle != CallStyleKind.None))
				Result.SetOCICallStyle(FOCICallStyle != CallStyleKind.None ? FOCICallStyle : (Options.UseOCI7 ? CallStyleKind.OCI73 : OraCall.OCICallStyle));
			return Result;
		}
	}

	public partial class TOraSessionOptions
	{
		/// <summary>
		/// Backing fields of the session options; GetOCIConnection reads them through the Options
		/// properties.
		/// </summary>
		protected internal TCharLength FCharLength;
		protected internal string FCharset = "";
		protected internal bool FUseUnicode;
		protected internal string FDateLanguage = "";
		protected internal string FDateFormat = "";
		protected internal bool FIsDateLanguageStored;
		protected internal bool FIsDateFormatStored;
		protected internal bool FEnableIntegers;
		protected internal bool FEnableLargeint;
		protected internal bool FEnableNumbers;
		protected internal bool FEnableOraTimestamp;
		protected internal bool FDirect;
		protected internal bool FUseOCI7;
		protected internal OptimizerModeKind FOptimizerMode;
		protected internal int FConnectionTimeout;
		protected internal bool FStatementCache;
		protected internal int FStatementCacheSize;
		protected internal string FClientIdentifier = "";

		/// <summary>
		/// Returns the raw field, so an unset format comes back as "".
		/// </summary>
		internal string GetDateFormat()
		{
			return FDateFormat;
		}

		internal string GetDateLanguage()
		{
			return FDateLanguage;
		}
	}

	public partial class TOraTrace
	{
		/// <summary>
		/// State of the session trace: the owning session, whether tracing is enabled, and the SQL
		/// and PL/SQL trace modes with their active flags.
		/// </summary>
		protected internal bool Disposed_;
		protected internal TOraSession FSession;
		protected internal bool FEnabled;
		protected internal bool FDesignCreate;
		protected internal string FTraceFileIdentifier = "";
		protected internal int FMaxTraceFileSize;
		protected internal TSqlTraceMode FSqlTraceMode;
		protected internal TPlSqlTraceMode FPlSqlTraceMode;
		protected internal bool FSqlTraceActive;
		protected internal bool FPlSqlTraceActive;
	}

	public partial class TOraSQL
	{
		protected internal bool FStatementCache;
		protected internal bool FTemporaryLobUpdate;

		/// <summary>
		/// Passes Owner to the base component constructor unchanged.
		/// </summary>
		public TOraSQL(System.ComponentModel.Component Owner) : base(Owner)
		{
		}
	}
}
