/*
 * Listens for Oracle server events and sends them, using DBMS_ALERT or DBMS_PIPE according to
 * FEventType. Start registers alert names, makes sure the ODAC window exists and launches
 * AlerterListenThread. That thread loops over blocking PL/SQL waits run through
 * OciAlerter.ExecuteSQL, posts each result to the window, then blocks on the shared FResponseEvent
 * until the main thread has handled it. Stop terminates the thread, signals that event to free it,
 * waits for it and removes alert registrations. Dispose calls Stop before freeing the event and
 * the GC handle that identifies the alerter in posted messages.
 */
using System;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Devart.Dac;
using Devart.Odac.Units;

namespace Devart.Odac
{
	// The standalone components' alerter (as the UniDac provider's TOCIAlerter): server events through DBMS_ALERT (or DBMS_PIPE). A listen
	// thread waits for them and posts each one to the ODAC window (messages 1030: event, 1031:
	// timeout, 1032: error; see OraClasses.WndProc), which calls back DoOnEvent, DoOnTimeout
	// and DoOnError on the main thread and then signals FResponseEvent.

	/// <summary>
	/// Waits for the alerter's events (DBMS_ALERT.WAITANY, or DBMS_PIPE.RECEIVE_MESSAGE on the
	/// first event name) and posts each to the ODAC window, then waits until the window has
	/// handled it.
	/// </summary>
	[TUnitName("Devart.Odac.OraClasses")]
	public class AlerterListenThread : TThread
	{
		/// <summary>
		/// The owning alerter; the thread reads its settings and event names from it and runs all
		/// its SQL through it.
		/// </summary>
		internal OciAlerter FAlerter;

		/// <summary>
		/// base(true) creates the thread suspended, so FAlerter is assigned before Resume lets
		/// Execute run and read it.
		/// </summary>
		public AlerterListenThread(OciAlerter Alerter) : base(true)
		{
			FAlerter = Alerter;
			Resume();
		}

		protected internal override void Execute()
		{
			// Computed once per thread run, so later SetProp changes do not reach a running
			// thread; TimeOut wins, else Interval, else 1, e.g. TimeOut 0 and Interval 5 give
			// 5-second waits that end silently.
			int WaitTime = FAlerter.FTimeOut > 0 ? FAlerter.FTimeOut : (FAlerter.FInterval > 0 ? FAlerter.FInterval : 1);
			while (!Terminated)
			{
				try
				{
					TCRCommand Command;
					// Pipe mode receives only on the first event name, or on "" when the list is
					// empty; Status and Message are bound as empty strings and read back after the
					// block runs.
					if (FAlerter.FEventType == EventTypeValue._etPipe)
						Command = FAlerter.ExecuteSQL("begin :Status := DBMS_PIPE.RECEIVE_MESSAGE(:Name, :TimeOut); if :Status = 0 then DBMS_PIPE.UNPACK_MESSAGE(:Message); end if; end;",
							"Status", "", "Name", FAlerter.FEventNames.Count > 0 ? FAlerter.FEventNames.get_Strings(0) : "", "TimeOut", WaitTime.ToString(), "Message", "");
					else
						Command = FAlerter.ExecuteSQL("begin DBMS_ALERT.WAITANY(:Name, :Message, :Status, :TimeOut); end;",
							"Name", "", "Message", "", "Status", "", "TimeOut", WaitTime.ToString());
					// All three values are read before Command.Free, since the parameters belong
					// to the command.
					string Status = Convert.ToString(Command.Params.FindParam("Status").GetValue());
					string Name = Convert.ToString(Command.Params.FindParam("Name").GetValue());
					string Message = Convert.ToString(Command.Params.FindParam("Message").GetValue());
					Command.Free();
					// Stop may run while the thread is blocked in the server wait; checking here
					// drops the result instead of posting to a stopping alerter.
					if (Terminated)
						break;
					// Status "0" means something arrived; PostMessage carries only integers, so
					// the alerter and a new AlertMessage travel as GC handle values cast to int.
					if (Status == "0")
						Elrevia.Vcl.Units.Windows.PostMessage(OraClasses.hODACWindow, 1030u, (int)FAlerter.GetGCHandle(), (int)Devart.Dac.Units.MemUtils.AllocGCHandle(new AlertMessage(Name, Message), false));
					else if (FAlerter.FTimeOut > 0)
						Elrevia.Vcl.Units.Windows.PostMessage(OraClasses.hODACWindow, 1031u, (int)FAlerter.GetGCHandle(), 0);
					else
						continue;
					// Blocks with no limit until the window has handled the message or Stop
					// signals the event, so at most one posted message is outstanding at a time.
					FAlerter.FResponseEvent.WaitFor(uint.MaxValue);
				}
				catch (Exception E)
				{
					// A failure is posted once as an error, unless the thread is stopping, and the
					// loop ends; the thread does not retry.
					if (!Terminated)
						Elrevia.Vcl.Units.Windows.PostMessage(OraClasses.hODACWindow, 1032u, (int)FAlerter.GetGCHandle(), (int)Devart.Dac.Units.MemUtils.AllocGCHandle(E, false));
					break;
				}
			}
		}
	}
}

public partial class OciAlerter
{
	internal Devart.Odac.EventTypeValue FEventType = Devart.Odac.EventTypeValue._etAlert;
	/// <summary>
	/// Seconds given to the server wait; when above zero, a wait that ends with no event becomes a
	/// timeout message.
	/// </summary>
	internal int FTimeOut;
	internal int FInterval;
	internal bool FSelfEvents = true;
	internal bool FAutoCommit = true;
	/// <summary>
	/// Auto-reset and initially unsignaled, so each SetEvent releases exactly one wait of the
	/// listen thread.
	/// </summary>
	internal Elrevia.Vcl.TEvent FResponseEvent;
	internal Devart.Odac.AlerterListenThread FListenThread;
	internal Devart.Odac.AlerterTimeoutHandler FOnTimeOut;
	/// <summary>
	/// Allocated lazily by GetGCHandle; one handle is reused for every posted message until Dispose
	/// frees it.
	/// </summary>
	internal IntPtr FGCHandle;

	public OciAlerter()
	{
		FResponseEvent = new Elrevia.Vcl.TEvent(IntPtr.Zero, false, false, "", false);
	}

	public override void Dispose()
	{
		if (!Disposed_)
		{
			// Stop runs first so the thread can no longer wait on FResponseEvent or post this
			// handle once they are freed.
			Stop();
			FResponseEvent.Free();
			if (FGCHandle != IntPtr.Zero)
				Devart.Dac.Units.MemUtils.FreeGCHandle(FGCHandle);
			FGCHandle = IntPtr.Zero;
			base.Dispose();
		}
	}

	internal IntPtr GetGCHandle()
	{
		if (FGCHandle == IntPtr.Zero)
			FGCHandle = Devart.Dac.Units.MemUtils.AllocGCHandle(this, false);
		return FGCHandle;
	}

	/// <summary>5: AutoCommit, 1061: TimeOut, 1062: Interval, 1063: EventType, 1064: SelfEvents.</summary>
	public override bool SetProp(int Prop, [Elrevia.Vcl.Variant] object Value)
	{
		// Values go through Convert, so a property value of the wrong kind throws; unknown
		// property numbers go to the base class.
		switch (Prop)
		{
			case 5:
				FAutoCommit = Convert.ToBoolean(Value);
				break;
			case 1061:
				FTimeOut = Convert.ToInt32(Value);
				break;
			case 1062:
				FInterval = Convert.ToInt32(Value);
				break;
			case 1063:
				FEventType = (Devart.Odac.EventTypeValue)Convert.ToInt32(Value);
				break;
			case 1064:
				FSelfEvents = Convert.ToBoolean(Value);
				break;
			default:
				return base.SetProp(Prop, Value);
		}
		return true;
	}

	/// <summary>Runs SQL on the alerter's connection with string input parameters (name, value pairs).</summary>
	internal Devart.Dac.TCRCommand ExecuteSQL(string SQL, params string[] NameValues)
	{
		Devart.Dac.TCRCommand Command = FConnection.GetCommandClass().CreateInstance() as Devart.Dac.TCRCommand;
		Command.SetConnection(FConnection);
		Command.SetSQL(SQL);
		// Reads name/value pairs, e.g. ("Name", "X", "Status", "") gives two parameters; an
		// unpaired trailing name is ignored.
		for (int I = 0; I + 1 < NameValues.Length; I += 2)
		{
			Devart.Dac.TParamDesc Param = Command.Params.FindParam(NameValues[I]);
			if (Param == null)
			{
				Param = Command.AddParam();
				Param.SetName(NameValues[I]);
			}
			// Every parameter becomes a string input, whatever its role in the block.
			Param.SetDataType(Devart.Dac.Units.MemData.dtString);
			Param.SetParamType(Devart.Dac.TParamDirection.pdInput);
			Param.SetValue(NameValues[I + 1]);
		}
		// The command is returned executed and still alive; each caller frees it.
		Command.Execute(1);
		return Command;
	}

	/// <summary>
	/// Runs a PL/SQL block with one parameter Name of DataType and Direction (Value for an input
	/// parameter); the caller frees the returned command.
	/// </summary>
	internal Devart.Dac.TCRCommand ExecutePipeSQL(string SQL, string Name, ushort DataType, Devart.Dac.TParamDirection Direction, [Elrevia.Vcl.Variant] object Value)
	{
		Devart.Dac.TCRCommand Command = FConnection.GetCommandClass().CreateInstance() as Devart.Dac.TCRCommand;
		Command.SetConnection(FConnection);
		Command.SetSQL(SQL);
		Devart.Dac.TParamDesc Param = Command.Params.FindParam(Name);
		if (Param == null)
		{
			Param = Command.AddParam();
			Param.SetName(Name);
		}
		Param.SetDataType(DataType);
		Param.SetParamType(Direction);
		// String parameters get room for 4000 characters; other types need no size.
		if (DataType == Devart.Dac.Units.MemData.dtString)
			Param.SetSize(4000);
		// For output parameters Value is ignored.
		if (Direction != Devart.Dac.TParamDirection.pdOutput)
			Param.SetValue(Value);
		Command.Execute(1);
		return Command;
	}

	/// <summary>Adds Item to the session's pipe message buffer (DBMS_PIPE.PACK_MESSAGE).</summary>
	internal void PackMessage([Elrevia.Vcl.Variant] object Item)
	{
		ushort DataType;
		// E.g. a DateTime is packed as a date, "abc", null or DBNull as a string, and 42 or 3.5 as
		// dtFloat.
		if (Item is TDateTime || Item is DateTime)
			DataType = Devart.Dac.Units.MemData.dtDateTime;
		else if (Item is string || Item == null || Item is DBNull)
			DataType = Devart.Dac.Units.MemData.dtString;
		else
			DataType = Devart.Dac.Units.MemData.dtFloat;
		ExecutePipeSQL("begin DBMS_PIPE.PACK_MESSAGE(:Item); end;", "Item", DataType, Devart.Dac.TParamDirection.pdInput, Item).Free();
	}

	/// <summary>
	/// The type of the next item of the received pipe message (DBMS_PIPE.NEXT_ITEM_TYPE: 6
	/// number, 12 date, 9, 11 and 23 text; 0 no more items).
	/// </summary>
	internal Devart.Odac.MessageKind NextItemType()
	{
		Devart.Dac.TCRCommand Command = ExecutePipeSQL("begin :Result := DBMS_PIPE.NEXT_ITEM_TYPE; end;", "Result", Devart.Dac.Units.MemData.dtInteger, Devart.Dac.TParamDirection.pdOutput, null);
		try
		{
			object Value = Command.Params.FindParam("Result").GetValue();
			// A null or DBNull result counts as 0 and maps to mtNone.
			int Code = Value == null || Value is DBNull ? 0 : Convert.ToInt32(Value);
			switch (Code)
			{
				case 6:
					return Devart.Odac.MessageKind.mtNumber;
				case 12:
					return Devart.Odac.MessageKind.mtDate;
				case 9:
				case 11:
				case 23:
					return Devart.Odac.MessageKind.mtString;
				default:
					return Devart.Odac.MessageKind.mtNone;
			}
		}
		finally
		{
			Command.Free();
		}
	}

	/// <summary>The next item of the received pipe message (DBMS_PIPE.UNPACK_MESSAGE); Null when there is none.</summary>
	[return: Elrevia.Vcl.Variant]
	internal object UnpackMessage()
	{
		ushort DataType;
		// The item type is read first so the output parameter has a matching data type; with no
		// item left, UNPACK_MESSAGE is not run and Null is returned.
		switch (NextItemType())
		{
			case Devart.Odac.MessageKind.mtNumber:
				DataType = Devart.Dac.Units.MemData.dtFloat;
				break;
			case Devart.Odac.MessageKind.mtDate:
				DataType = Devart.Dac.Units.MemData.dtDateTime;
				break;
			case Devart.Odac.MessageKind.mtString:
				DataType = Devart.Dac.Units.MemData.dtString;
				break;
			default:
				return Elrevia.Vcl.Units.Variants.Null();
		}
		Devart.Dac.TCRCommand Command = ExecutePipeSQL("begin DBMS_PIPE.UNPACK_MESSAGE(:Item); end;", "Item", DataType, Devart.Dac.TParamDirection.pdOutput, null);
		try
		{
			return Command.Params.FindParam("Item").GetValue();
		}
		finally
		{
			Command.Free();
		}
	}

	/// <summary>Sends the packed message through the pipe Name (DBMS_PIPE.SEND_MESSAGE).</summary>
	internal void SendPipeMessage(string Name)
	{
		Devart.Dac.TCRCommand Command = ExecutePipeSQL("begin :Status := DBMS_PIPE.SEND_MESSAGE(:Name); end;", "Name", Devart.Dac.Units.MemData.dtString, Devart.Dac.TParamDirection.pdInput, Name);
		Command.Free();
	}

	public override void SendEvent([System.Runtime.InteropServices.In] string EventName, [System.Runtime.InteropServices.In] string Message)
	{
		// Only the alert branch uses Commit, because DBMS_ALERT.SIGNAL takes effect on commit;
		// DBMS_PIPE sends at once whatever FAutoCommit is.
		string Commit = FAutoCommit ? " COMMIT;" : "";
		Devart.Dac.TCRCommand Command;
		if (FEventType == Devart.Odac.EventTypeValue._etPipe)
			Command = ExecuteSQL("begin DBMS_PIPE.PACK_MESSAGE(:Message); :Status := DBMS_PIPE.SEND_MESSAGE(:Name); end;", "Message", Message, "Name", EventName, "Status", "");
		else
			Command = ExecuteSQL("begin DBMS_ALERT.SIGNAL(:Name, :Message);" + Commit + " end;", "Name", EventName, "Message", Message);
		Command.Free();
	}

	public override void Start()
	{
		if (FActive)
			return;
		// Names are registered before the thread starts, so WAITANY can see them from its first
		// wait.
		if (FEventType == Devart.Odac.EventTypeValue._etAlert)
			for (int I = 0; I < FEventNames.Count; I++)
				ExecuteSQL("begin DBMS_ALERT.REGISTER(:Name); end;", "Name", FEventNames.get_Strings(I)).Free();
		if (Devart.Odac.Units.OraClasses.hODACWindow == 0)
			Devart.Odac.Units.OraClasses.AllocODACWnd();
		// FActive is set before the thread is created, since its constructor resumes it at once.
		FActive = true;
		FListenThread = new Devart.Odac.AlerterListenThread(this);
	}

	public override void Stop()
	{
		if (!FActive)
			return;
		// Cleared first, so a repeated Stop, such as the one in Dispose, returns at once.
		FActive = false;
		if (FListenThread != null)
		{
			FListenThread.Terminate();
			// Signalling after Terminate frees a thread blocked on FResponseEvent; without it,
			// WaitFor could hang forever.
			FResponseEvent.SetEvent();
			FListenThread.WaitFor();
			FListenThread.Free();
			FListenThread = null;
		}
		// REMOVEALL runs only for alerts on a live connection; a pipe alerter registered nothing.
		if (FEventType == Devart.Odac.EventTypeValue._etAlert && FConnection != null && FConnection.GetConnected())
			ExecuteSQL("begin DBMS_ALERT.REMOVEALL; end;").Free();
	}

	internal void DoOnEvent(string EventName, string Message)
	{
		// Each handler is optional; with no handler, the event is dropped.
		if (FOnEvent != null)
			FOnEvent(EventName, Message);
	}

	internal void DoOnTimeout(ref bool Continue)
	{
		// Continue is passed by reference so the handler can change the caller's flag.
		if (FOnTimeOut != null)
			FOnTimeOut(ref Continue);
	}

	internal void DoOnError(Exception E)
	{
		if (FOnError != null)
			FOnError(E);
	}
}
