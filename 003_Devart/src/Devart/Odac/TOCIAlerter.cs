/*
 * Holds the alerter's settings, sends events by running PL/SQL on the alerter's connection, and
 * owns the listen thread that receives them. Start registers the alert names, makes sure the ODAC
 * window exists and starts the thread. Stop terminates the thread, wakes it through
 * FResponseEvent, waits for it and removes the alert registrations. The thread and the window
 * share FResponseEvent: the thread waits on it after each message it posts, so it never has more
 * than one message outstanding.
 */
using System;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Devart.Dac;
using Devart.Odac.Units;

namespace Devart.Odac
{
	// The UniDac provider's alerter: server events through DBMS_ALERT (or DBMS_PIPE). A listen
	// thread waits for them and posts each one to the ODAC window (messages 1030: event, 1031:
	// timeout, 1032: error; see OraClassesUni.WndProc), which calls back DoOnEvent, DoOnTimeout
	// and DoOnError on the main thread and then signals FResponseEvent.

	public partial class TOCIAlerter
	{
		/// <summary>
		/// Defaults are alerts with AutoCommit on; FTimeOut and FInterval start at 0, which gives
		/// the listen thread a wait time of 1.
		/// </summary>
		internal TEventType FEventType = TEventType.etAlert;
		internal int FTimeOut;
		internal int FInterval;
		internal bool FSelfEvents = true;
		internal bool FAutoCommit = true;
		internal TEvent FResponseEvent;
		internal TOCIAlerterListenThread FListenThread;
		internal TOCIAlerterTimeoutCallback FOnTimeOut;
		internal IntPtr FGCHandle;

		public TOCIAlerter()
		{
			// The event is auto-reset and starts unsignalled, so each SetEvent releases exactly
			// one wait of the listen thread.
			FResponseEvent = new TEvent(IntPtr.Zero, false, false, "", false);
		}

		public override void Dispose()
		{
			if (!Disposed_)
			{
				// Stop has to run before the event is freed, because it signals FResponseEvent and
				// then waits for the thread.
				Stop();
				FResponseEvent.Free();
				if (FGCHandle != IntPtr.Zero)
					Devart.Dac.Units.MemUtils.FreeGCHandle(FGCHandle);
				FGCHandle = IntPtr.Zero;
				base.Dispose();
			}
		}

		/// <summary>
		/// The handle is allocated once and reused, so every message the thread posts carries the
		/// same handle to this alerter; Dispose frees it.
		/// </summary>
		internal IntPtr GetGCHandle()
		{
			if (FGCHandle == IntPtr.Zero)
				FGCHandle = Devart.Dac.Units.MemUtils.AllocGCHandle(this, false);
			return FGCHandle;
		}

		/// <summary>5: AutoCommit, 1061: TimeOut, 1062: Interval, 1063: EventType, 1064: SelfEvents.</summary>
		public override bool SetProp(int Prop, [Elrevia.Vcl.Variant] object Value)
		{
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
					FEventType = (TEventType)Convert.ToInt32(Value);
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
		internal TCRCommand ExecuteSQL(string SQL, params string[] NameValues)
		{
			TCRCommand Command = FConnection.GetCommandClass().CreateInstance() as TCRCommand;
			Command.SetConnection(FConnection);
			Command.SetSQL(SQL);
			// Names and values come in pairs, and a trailing name without a value is ignored. Each
			// parameter becomes a string input, reusing a parameter of that name if the command
			// already has one.
			for (int I = 0; I + 1 < NameValues.Length; I += 2)
			{
				TParamDesc Param = Command.Params.FindParam(NameValues[I]);
				if (Param == null)
				{
					Param = Command.AddParam();
					Param.SetName(NameValues[I]);
				}
				Param.SetDataType(Devart.Dac.Units.MemData.dtString);
				Param.SetParamType(TParamDirection.pdInput);
				Param.SetValue(NameValues[I + 1]);
			}
			// The command is returned with its parameters still in place, so callers can read
			// values back; each caller frees it.
			Command.Execute(1);
			return Command;
		}

		public override void SendEvent([System.Runtime.InteropServices.In] string EventName, [System.Runtime.InteropServices.In] string Message)
		{
			// COMMIT is added only in the alert branch; the pipe branch ignores AutoCommit.
			string Commit = FAutoCommit ? " COMMIT;" : "";
			TCRCommand Command;
			if (FEventType == TEventType.etPipe)
				Command = ExecuteSQL("begin DBMS_PIPE.PACK_MESSAGE(:Message); :Status := DBMS_PIPE.SEND_MESSAGE(:Name); end;", "Message", Message, "Name", EventName, "Status", "");
			else
				Command = ExecuteSQL("begin DBMS_ALERT.SIGNAL(:Name, :Message);" + Commit + " end;", "Name", EventName, "Message", Message);
			Command.Free();
		}

		public override void Start()
		{
			if (FActive)
				return;
			if (FEventType == TEventType.etAlert)
				for (int I = 0; I < FEventNames.Count; I++)
					ExecuteSQL("begin DBMS_ALERT.REGISTER(:Name); end;", "Name", FEventNames.get_Strings(I)).Free();
			if (OraClassesUni.hODACWindow == 0)
				OraClassesUni.AllocODACWnd();
			FActive = true;
			FListenThread = new TOCIAlerterListenThread(this);
		}

		public override void Stop()
		{
			if (!FActive)
				return;
			FActive = false;
			if (FListenThread != null)
			{
				FListenThread.Terminate();
				FResponseEvent.SetEvent();
				FListenThread.WaitFor();
				FListenThread.Free();
				FListenThread = null;
			}
			if (FEventType == TEventType.etAlert && FConnection != null && FConnection.GetConnected())
				ExecuteSQL("begin DBMS_ALERT.REMOVEALL; end;").Free();
		}

		internal void DoOnEvent(string EventName, string Message)
		{
			if (FOnEvent != null)
				FOnEvent(EventName, Message);
		}

		internal void DoOnTimeout(ref bool Continue)
		{
			if (FOnTimeOut != null)
				FOnTimeOut(ref Continue);
		}

		internal void DoOnError(Exception E)
		{
			if (FOnError != null)
				FOnError(E);
		}
	}

	/// <summary>An event the listen thread received, handed to the ODAC window.</summary>
	[TUnitName("Devart.Odac.OraClassesUni")]
	public class AlertMessage
	{
		public string Name;
		public string Message;

		public AlertMessage(string Name, string Message)
		{
			this.Name = Name;
			this.Message = Message;
		}

		public void Free()
		{
			TObjectHelper.Free(this);
		}
	}

	/// <summary>
	/// Waits for the alerter's events (DBMS_ALERT.WAITANY, or DBMS_PIPE.RECEIVE_MESSAGE on the
	/// first event name) and posts each to the ODAC window, then waits until the window has
	/// handled it.
	/// </summary>
	[TUnitName("Devart.Odac.OraClassesUni")]
	public class TOCIAlerterListenThread : TThread
	{
		internal TOCIAlerter FAlerter;

		public TOCIAlerterListenThread(TOCIAlerter Alerter) : base(true)
		{
			FAlerter = Alerter;
			Resume();
		}

		protected internal override void Execute()
		{
			// Wait time for each server call is TimeOut if positive, else Interval if positive,
			// else 1. For example, TimeOut 0 with Interval 5 gives 5.
			int WaitTime = FAlerter.FTimeOut > 0 ? FAlerter.FTimeOut : (FAlerter.FInterval > 0 ? FAlerter.FInterval : 1);
			while (!Terminated)
			{
				try
				{
					TCRCommand Command;
					if (FAlerter.FEventType == TEventType.etPipe)
						Command = FAlerter.ExecuteSQL("begin :Status := DBMS_PIPE.RECEIVE_MESSAGE(:Name, :TimeOut); if :Status = 0 then DBMS_PIPE.UNPACK_MESSAGE(:Message); end if; end;",
							"Status", "", "Name", FAlerter.FEventNames.Count > 0 ? FAlerter.FEventNames.get_Strings(0) : "", "TimeOut", WaitTime.ToString(), "Message", "");
					else
						Command = FAlerter.ExecuteSQL("begin DBMS_ALERT.WAITANY(:Name, :Message, :Status, :TimeOut); end;",
							"Name", "", "Message", "", "Status", "", "TimeOut", WaitTime.ToString());
					// All three outputs are read before the command is freed.
					string Status = Convert.ToString(Command.Params.FindParam("Status").GetValue());
					string Name = Convert.ToString(Command.Params.FindParam("Name").GetValue());
					string Message = Convert.ToString(Command.Params.FindParam("Message").GetValue());
					Command.Free();
					// A Stop that happens during the server wait ends the loop without posting
					// anything.
					if (Terminated)
						break;
					// Status "0" means an event was received. Otherwise a timeout is posted only
					// when TimeOut is set; with only Interval set, the loop polls again at once
					// without waiting for a response.
					if (Status == "0")
						Elrevia.Vcl.Units.Windows.PostMessage(OraClassesUni.hODACWindow, 1030u, (int)FAlerter.GetGCHandle(), (int)Devart.Dac.Units.MemUtils.AllocGCHandle(new AlertMessage(Name, Message), false));
					else if (FAlerter.FTimeOut > 0)
						Elrevia.Vcl.Units.Windows.PostMessage(OraClassesUni.hODACWindow, 1031u, (int)FAlerter.GetGCHandle(), 0);
					else
						continue;
					// Blocks until the window has handled the message and signalled the event, or
					// until Stop signals it to end the thread.
					FAlerter.FResponseEvent.WaitFor(uint.MaxValue);
				}
				catch (Exception E)
				{
					// Any exception ends the thread. It is posted to the window only when the
					// thread is not being stopped.
					if (!Terminated)
						Elrevia.Vcl.Units.Windows.PostMessage(OraClassesUni.hODACWindow, 1032u, (int)FAlerter.GetGCHandle(), (int)Devart.Dac.Units.MemUtils.AllocGCHandle(E, false));
					break;
				}
			}
		}
	}
}
