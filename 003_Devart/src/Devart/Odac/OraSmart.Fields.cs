using System;
using Elrevia.Vcl;
using Devart.Dac;

namespace Devart.Odac
{
	// The fields of the smart query (expanded key fields, smart refresh) that its methods use and
	// its files do not declare.

	public partial class TCustomSmartQuery
	{
		/// <summary>The record set that reads the expanded fields of the current record.</summary>
		protected internal OraRecordSet FRecordData;
		protected internal TFieldDescs FExpandedFields;
		protected internal int FExpandedFieldCount;
		protected internal bool FExpand;
		protected internal bool FExpanded;
		protected internal IntPtr FExpandRecBuf;
		protected internal IntPtr FOldExpandRecBuf;
		protected internal ushort FExpandFlagOfs;
		protected internal TSmartState FSmartState;
		protected internal bool FSmartRefresh;
		protected internal bool FNeedSmartRefresh;
		protected internal string FDependEvents = "";
		protected internal string FRefreshEvent = "";
		protected internal TDataSetNotifyEvent FRefreshFields;
		protected internal TDataSetNotifyEvent FAfterSmartRefresh;
	}

	internal partial class DelphiObjectBase
	{
		/// <summary>The query this refresh entry belongs to.</summary>
		public TCustomSmartQuery DataSet;
	}
}

namespace Devart.Odac
{
	public partial class TCustomSmartQuery
	{
		/// <summary>The data set service, typed (SetDataSetService keeps it in step with the base field).</summary>
		protected internal new TSmartDataSetService FDataSetService;
	}
}
