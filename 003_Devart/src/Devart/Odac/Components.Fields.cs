/*
 * Holds only the backing fields of the Oracle components, declared in partial classes so that
 * their other parts can read and write them. None of it has logic, and each field starts at its
 * type's default unless an initializer is shown. The string fields start empty and the branch list
 * starts as an empty array, so code that reads them before anything is assigned gets no null.
 */
using System;
using Elrevia.Vcl;
using Devart.Dac;

namespace Devart.Odac
{
	// The fields of the standalone components (fields, options, data sets, stored procedures,
	// tables, transactions, alerter and change notification) that their methods use and their
	// files do not declare.

	public partial class TBFileField
	{
		protected internal bool FAutoRefresh;
	}

	public partial class TOraIntervalField
	{
		protected internal int FLeadPrecision;
		protected internal int FFracPrecision;
	}

	public partial class TOraTimeStampField
	{
		/// <summary>
		/// Starts as an empty string, like every string field in this file, so it can be compared
		/// or concatenated before any format is assigned.
		/// </summary>
		protected internal string FFormat = "";
	}

	public partial class TOraDataSetField
	{
		protected internal bool FModified;
	}

	public partial class TOraReferenceField
	{
		protected internal bool FModified;
	}

	public partial class TOraAlerter
	{
		protected internal TEventType FEventType;
		protected internal int FTimeOut;
		protected internal int FInterval;
		protected internal bool FSelfEvents;
		/// <summary>
		/// Set from outside this part; these declarations hold only the references and never invoke
		/// them.
		/// </summary>
		protected internal TOnTimeOutEvent FOnTimeOut;
		/// <summary>The OnEvent handler, which takes the sender as an object.</summary>
		protected internal new TOnEventEvent FOnEvent;
	}

	public partial class TOraChangeNotification
	{
		/// <summary>
		/// A plain flag that lives in this class's own fields; nothing shown here sets it.
		/// </summary>
		protected internal bool Disposed_;
		protected internal TOraSession FSession;
		protected internal ChangeSubscription FIChangeNotification;
		protected internal TOraChangeNotificationOptions FOptions;
		/// <summary>
		/// Starts null, because no initializer is given; it is set before use by code in other
		/// parts of the class.
		/// </summary>
		protected internal TDAList FDatasets;
		protected internal bool FEnabled;
		protected internal int FTimeOut;
		protected internal ChangeNotifyDmlFlags FOperations;
		protected internal TOraChangeNotificationEvent FOnChange;
	}

	public partial class TOraChangeNotificationOptions
	{
		/// <summary>
		/// Refers from the options object to the notification object it belongs to.
		/// </summary>
		protected internal TOraChangeNotification FOwner;
		protected internal bool FPersistent;
		protected internal bool FQueryResultOnly;
	}

	public partial class TOraDataSet
	{
		/// <summary>
		/// A data set holds a single change notification reference, which is null until one is
		/// assigned.
		/// </summary>
		protected internal TOraChangeNotification FChangeNotification;
		protected internal TCheckMode FCheckMode;
		protected internal string FKeySequence = "";
		protected internal TSequenceMode FSequenceMode;
	}

	public partial class TOraDataSetOptionsDS
	{
		protected internal bool FAutoClose;
		protected internal bool FFieldsAsString;
		protected internal bool FDeferredLobRead;
		protected internal bool FCacheLobs;
		protected internal bool FScrollableCursor;
		protected internal bool FRawAsString;
	}

	public partial class TOraDataSetOptions
	{
		protected internal bool FTemporaryLobUpdate;
		protected internal bool FStatementCache;
		protected internal int FPrefetchRows;
		protected internal bool FReflectChangeNotify;
	}

	public partial class TOraPoolingOptions
	{
		protected internal PoolingKind FPoolingType;
		/// <summary>
		/// Both proxy credential fields start empty, not null.
		/// </summary>
		protected internal string FProxyUsername = "";
		protected internal string FProxyPassword = "";
	}

	public partial class TOraStoredProc
	{
		protected internal string FStoredProcName = "";
		protected internal int FOverload;
	}

	public partial class TOraTable
	{
		protected internal string FTableName = "";
		protected internal string FOrderFields = "";
	}

	public partial class TOraTransaction
	{
		protected internal string FTransactionName = "";
		protected internal string FRollbackSegment = "";
		protected internal int FInactiveTimeOut;
		protected internal int FResumeTimeOut;
		protected internal bool FResume;
		/// <summary>
		/// Starts as an empty array of byte arrays rather than null, so its length can be read, or
		/// it can be looped over, before any qualifier is added.
		/// </summary>
		protected internal byte[][] FBranchQualifiers = new byte[0][];
	}
}
