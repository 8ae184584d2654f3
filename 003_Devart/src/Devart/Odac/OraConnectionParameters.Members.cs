using System;

namespace Devart.Odac
{
	// The Oracle settings of a pooled connection that AssignTo, Equals and SetProp use; as
	// fields, like the base class's shared pool settings.

	public partial class OraConnectionParameters
	{
		public bool Direct;
		public string HomeName = "";
		public bool UseUnicode;
		public ConnectionModeKind ConnectMode = ConnectionModeKind.cmNormal;
		public bool UseOCI7;
		public PoolingKind PoolingType = PoolingKind.optLocal;
		public bool StatementCache;
		public int StatementCacheSize;
		public int ConnectionTimeout;
		public OptimizerModeKind OptimizerMode = OptimizerModeKind.omDefault;
		public string ClientIdentifier = "";
		public string Schema = "";
	}

	public partial class TOraConnectionParameters
	{
		public bool Direct;
		public string HomeName = "";
		public bool UseUnicode;
		public TConnectMode ConnectMode = TConnectMode.cmNormal;
		public bool UseOCI7;
		public TOraPoolingType PoolingType = TOraPoolingType.optLocal;
		public bool StatementCache;
		public int StatementCacheSize;
		public int ConnectionTimeout;
		public TOptimizerMode OptimizerMode = TOptimizerMode.omDefault;
		public string ClientIdentifier = "";
		public string Schema = "";
	}
}
