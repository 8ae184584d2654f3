/*
 * Adapts TDAMetaData to TUniConnection and TUniTransaction, and republishes inherited dataset
 * properties and events with designer attributes whose accessors only forward to the base class.
 * FFixedUsedTransaction pins the transaction in use: BeginConnection captures it, UsedTransaction
 * returns it ahead of the base choice, and EndConnection or CloseCursor release it once the
 * component is not prepared (and, for EndConnection, not active). SetTransaction closes the
 * dataset when a different transaction is assigned while one is pinned and the connection supports
 * multiple transactions, so the pin can be released. UniMetaDataFactory's static prototype creates
 * instances for an owner, and the static constructors make the Uni unit initialize first.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Devart.Dac;

namespace Devart.UniDac
{
	[TUnitName("Devart.UniDac.Uni")]
	public partial class TUniMetaData : TDAMetaData
	{

	/// <summary>
	/// Uses "as", so this returns null when the base Connection is not a TUniConnection.
	/// </summary>
	internal TUniConnection GetConnection() { TUniConnection __result = base.Connection as TUniConnection; return __result; }

	internal void SetConnection(TUniConnection Value) { base.Connection = Value; }

	/// <summary>
	/// Uses "as", so this returns null when the base Transaction is not a TUniTransaction.
	/// </summary>
	internal TUniTransaction GetUniTransaction() { TUniTransaction __result = base.Transaction as TUniTransaction; return __result; }

	internal void SetUniTransaction(TUniTransaction Value) { base.Transaction = Value; }

	static TUniMetaData()
	{
		// Forces the Uni unit's static initialization before this class is used.
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.UniDac.Units.Uni).TypeHandle);
	}
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class UniMetaDataFactory : TDAMetaData.MetaDataClass
		{
			public static UniMetaDataFactory prototype;
			public override Object CreateInstance
				(Component AOwner)
		{
				Object __result;
				// The owner component is passed straight to the TUniMetaData constructor.
				__result = new TUniMetaData(AOwner);
				return __result;
			} //CreateInstance

	public UniMetaDataFactory()
		{
			FInstanceTypeHandle = typeof(TUniMetaData).TypeHandle;
			FClassParent = TDAMetaData.MetaDataClass.Prototype;
		} //UniMetaDataFactory.Create

			static UniMetaDataFactory()
			{
				// Creates the prototype and then forces TUniMetaData's class constructor, which in
				// turn initializes the Uni unit.
				prototype = new UniMetaDataFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TUniMetaData).TypeHandle);
			}

		} //UniMetaDataFactory

	/// <summary>
	/// The base cursor is closed first, and then the pin is dropped unless the component is still
	/// prepared; a prepared component keeps the transaction it was prepared under.
	/// </summary>
	protected internal override void CloseCursor()
	{
		base.CloseCursor();

		if (!Prepared) {
			FFixedUsedTransaction = null;
		}

	} //TUniMetaData.CloseCursor

	protected internal override TDATransaction UsedTransaction()
	{
		TDATransaction __result;
		// A pinned transaction always wins; the base choice is used only when nothing is pinned.
		// Because BeginConnection pins this method's own result, the first choice stays in place
		// until the pin is released.
		if (FFixedUsedTransaction != null) {
			__result = FFixedUsedTransaction;
		}
		else {
			__result = base.UsedTransaction();
		}
		return __result;
	} //TUniMetaData.UsedTransaction

	protected internal override void SetTransaction(TDATransaction Value)
	{
		// All four conditions must hold: a transaction is pinned, the new value differs from it,
		// there is a connection, and that connection reports support for multiple transactions.
		// Otherwise the pin is left alone and only the base setter runs.
		if ((FFixedUsedTransaction != null) && (!Equals(Value, FFixedUsedTransaction)) && (UsedConnection() != null) && ((UsedConnection() as TUniConnection).IsMultipleTransactionsSupported())) {
			// Closing first lets the old pin be dropped, so the next BeginConnection pins afresh.
			// If the component is still prepared or active after Close, the old transaction stays
			// pinned.
			Close();
			if ((!Prepared) && (!Active)) {
				FFixedUsedTransaction = null;
			}
		} // if;

		// The base setter runs in every case, after any close above.
		base.SetTransaction(Value);

	} //TUniMetaData.SetTransaction

	protected internal override void BeginConnection()
	{
		base.BeginConnection();

		// Pins only when nothing is pinned yet, so repeated calls keep the first transaction
		// captured.
		if (FFixedUsedTransaction == null) {
			FFixedUsedTransaction = UsedTransaction();
		}

	} //TUniMetaData.BeginConnection

	protected internal override void EndConnection()
	{
		base.EndConnection();

		// The pin is dropped only after the base has ended the connection and the component is
		// neither prepared nor active; an open or prepared component keeps its transaction.
		if ((!Prepared) && (!Active)) {
			FFixedUsedTransaction = null;
		}

	} //TUniMetaData.EndConnection

	/// <summary>
	/// Redeclared with "new" only to attach designer attributes; reading and writing go straight to
	/// the inherited property. Filtered, Filter, FilterOptions and IndexFieldNames below follow the
	/// same pattern.
	/// </summary>
	[BrowsableAttribute(true)]
	[DefaultValueAttribute((short)0)]
	public new bool Active
	{
		get //Active_Read
		{
			bool __result = base.Active;
			return __result;
		} //Active_Read

		set //Active_Write
		{
			base.Active = value;
		} //Active_Write

	} //Active_Access_Property

	[BrowsableAttribute(true)]
	[DefaultValueAttribute((short)0)]
	public new bool Filtered
	{
		get //Filtered_Read
		{
			bool __result = base.Filtered;
			return __result;
		} //Filtered_Read

		set //Filtered_Write
		{
			base.Filtered = value;
		} //Filtered_Write

	} //Filtered_Access_Property

	[BrowsableAttribute(true)]
	public new string Filter
	{
		get //Filter_Read
		{
			string __result = base.Filter;
			return __result;
		} //Filter_Read

		set //Filter_Write
		{
			base.Filter = value;
		} //Filter_Write

	} //Filter_Access_Property

	[DefaultValueAttribute((short)0)]
	[BrowsableAttribute(true)]
	public new TFilterOptions FilterOptions
	{
		get //FilterOptions_Read
		{
			TFilterOptions __result = base.FilterOptions;
			return __result;
		} //FilterOptions_Read

		set //FilterOptions_Write
		{
			base.FilterOptions = value;
		} //FilterOptions_Write

	} //FilterOptions_Access_Property

	[BrowsableAttribute(true)]
	public new string IndexFieldNames
	{
		get //IndexFieldNames_Read
		{
			string __result = base.IndexFieldNames;
			return __result;
		} //IndexFieldNames_Read

		set //IndexFieldNames_Write
		{
			base.IndexFieldNames = value;
		} //IndexFieldNames_Write

	} //IndexFieldNames_Access_Property

	/// <summary>
	/// Synchronized instance methods lock on this object for the length of the call. This getter
	/// and setter, and the event accessors that follow, forward to the base members under that
	/// lock.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public new Elrevia.Vcl.TDataSetNotifyEvent get_BeforeOpen()
		{
			TDataSetNotifyEvent result = base.get_BeforeOpen();
			return result;
		} 	// get_BeforeOpen

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public new void set_BeforeOpen(TDataSetNotifyEvent Value)
		{
			base.set_BeforeOpen(Value);
		} 	// set_BeforeOpen

		/// <summary>
		///  Will be executed before a dataset is opened
		/// </summary>
		public new event TDataSetNotifyEvent BeforeOpen
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add 
			{
				base.BeforeOpen += value;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove 
			{
				base.BeforeOpen -= value;
			}

		} //BeforeOpen

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public new Elrevia.Vcl.TDataSetNotifyEvent get_AfterOpen()
		{
			TDataSetNotifyEvent result = base.get_AfterOpen();
			return result;
		} 	// get_AfterOpen

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public new void set_AfterOpen(TDataSetNotifyEvent Value)
		{
			base.set_AfterOpen(Value);
		} 	// set_AfterOpen

		/// <summary>
		///  Will be executed after a dataset is opened
		/// </summary>
		public new event TDataSetNotifyEvent AfterOpen
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add 
			{
				base.AfterOpen += value;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove 
			{
				base.AfterOpen -= value;
			}

		} //AfterOpen

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public new Elrevia.Vcl.TDataSetNotifyEvent get_BeforeClose()
		{
			TDataSetNotifyEvent result = base.get_BeforeClose();
			return result;
		} 	// get_BeforeClose

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public new void set_BeforeClose(TDataSetNotifyEvent Value)
		{
			base.set_BeforeClose(Value);
		} 	// set_BeforeClose

		/// <summary>
		///  Will be executed before a dataset is closed
		/// </summary>
		public new event TDataSetNotifyEvent BeforeClose
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add 
			{
				base.BeforeClose += value;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove 
			{
				base.BeforeClose -= value;
			}

		} //BeforeClose

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public new Elrevia.Vcl.TDataSetNotifyEvent get_AfterClose()
		{
			TDataSetNotifyEvent result = base.get_AfterClose();
			return result;
		} 	// get_AfterClose

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public new void set_AfterClose(TDataSetNotifyEvent Value)
		{
			base.set_AfterClose(Value);
		} 	// set_AfterClose

		/// <summary>
		///  Will be executed after a dataset is closed
		/// </summary>
		public new event TDataSetNotifyEvent AfterClose
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add 
			{
				base.AfterClose += value;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove 
			{
				base.AfterClose -= value;
			}

		} //AfterClose

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public new Elrevia.Vcl.TDataSetNotifyEvent get_BeforeScroll()
		{
			TDataSetNotifyEvent result = base.get_BeforeScroll();
			return result;
		} 	// get_BeforeScroll

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public new void set_BeforeScroll(TDataSetNotifyEvent Value)
		{
			base.set_BeforeScroll(Value);
		} 	// set_BeforeScroll

		/// <summary>
		///  Will be executed before a record pointer is moved
		/// </summary>
		public new event TDataSetNotifyEvent BeforeScroll
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add 
			{
				base.BeforeScroll += value;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove 
			{
				base.BeforeScroll -= value;
			}

		} //BeforeScroll

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public new Elrevia.Vcl.TDataSetNotifyEvent get_AfterScroll()
		{
			TDataSetNotifyEvent result = base.get_AfterScroll();
			return result;
		} 	// get_AfterScroll

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public new void set_AfterScroll(TDataSetNotifyEvent Value)
		{
			base.set_AfterScroll(Value);
		} 	// set_AfterScroll

		/// <summary>
		///  Will be executed after a record pointer is moved
		/// </summary>
		public new event TDataSetNotifyEvent AfterScroll
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add 
			{
				base.AfterScroll += value;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove 
			{
				base.AfterScroll -= value;
			}

		} //AfterScroll

	/// <summary>
	/// Same forwarding pattern as the dataset events above, but for the filter-record event type.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public new Elrevia.Vcl.TFilterRecordEvent get_OnFilterRecord()
		{
			TFilterRecordEvent result = base.get_OnFilterRecord();
			return result;
		} 	// get_OnFilterRecord

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public new void set_OnFilterRecord(TFilterRecordEvent Value)
		{
			base.set_OnFilterRecord(Value);
		} 	// set_OnFilterRecord

		/// <summary>
		///  Will be executed to decide whether a row meets the filter
		/// </summary>
		public new event TFilterRecordEvent OnFilterRecord
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add 
			{
				base.OnFilterRecord += value;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove 
			{
				base.OnFilterRecord -= value;
			}

		} //OnFilterRecord

	/// <summary>
	/// Forwards to the inherited MetaDataKind, which is redeclared here so the designer lists it.
	/// </summary>
	[BrowsableAttribute(true)]
	public new string MetaDataKind
	{
		get //MetaDataKind_Read
		{
			string __result = base.MetaDataKind;
			return __result;
		} //MetaDataKind_Read

		set //MetaDataKind_Write
		{
			base.MetaDataKind = value;
		} //MetaDataKind_Write

	} //MetaDataKind_Access_Property

	/// <summary>
	/// Reading and writing forward to the inherited Restrictions list; this wrapper adds no copying
	/// of its own.
	/// </summary>
	[BrowsableAttribute(true)]
	public new TStrings Restrictions
	{
		get //Restrictions_Read
		{
			TStrings __result = base.Restrictions;
			return __result;
		} //Restrictions_Read

		set //Restrictions_Write
		{
			base.Restrictions = value;
		} //Restrictions_Write

	} //Restrictions_Access_Property

	/// <summary>
	/// Typed view of the base Connection: any TUniConnection, or null, is stored through
	/// base.Connection, and a value of another type stored on the base reads back as null here.
	/// </summary>
	[BrowsableAttribute(true)]
	public TUniConnection Connection
	{
		get //Connection_Read
		{
			TUniConnection __result = GetConnection();
			return __result;
		} //Connection_Read

		set //Connection_Write
		{
			SetConnection(value);
		} //Connection_Write

	} //Connection_Access_Property

	/// <summary>
	/// Typed view of the base Transaction, with the same null behavior on read as Connection.
	/// </summary>
	public TUniTransaction Transaction
	{
		get //Transaction_Read
		{
			TUniTransaction __result = GetUniTransaction();
			return __result;
		} //Transaction_Read

		set //Transaction_Write
		{
			SetUniTransaction(value);
		} //Transaction_Write

	} //Transaction_Access_Property

	/// <summary>
	/// Returns the base IsTransactionStored answer unchanged.
	/// </summary>
	public bool stored_Transaction()
	{
		bool __result = IsTransactionStored();
		return __result;
	} //stored_Transaction

	/// <summary>
	/// Passes the owner component to the base constructor; the pinned transaction starts unset.
	/// </summary>
	public TUniMetaData(Component AOwner)
		: base(AOwner)
	{
	}

	}

}
