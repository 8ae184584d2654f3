/*
 * Watches PostgreSQL notification channels on a second connection copied from a base connection,
 * so LISTEN traffic stays off the caller's session. RegisterEvents adds callbacks per channel name
 * and issues LISTEN, starting the connection and a background thread when the first one is needed.
 * Notifications from that connection reach ProcessNotification, which posts them as message 1025
 * to a shared utility window; DoOnNotification then passes them to the callbacks registered for
 * that name. A critical section guards the connection: Start and LockConnection take it before
 * LISTEN or UNLISTEN run, and the public methods release it in their finally blocks.
 */
using System;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Devart.Dac.Units;
using Devart.PgDac.Units;

namespace Devart.PgDac
{
	using Math = System.Math;
	public partial class TPgSQLNotificationsHandler : IDisposable
	{
		internal TPgSQLConnection FBaseConnection;
		internal TPgSQLConnection FConnection;
		internal TEventInfo[] FEvents;
		internal TPgSQLNotificationsThread FThread;
		internal IntPtr FGCHandle;
		internal TCriticalSection FLockConnection;
		internal bool FConnectionIsLocked;
		internal TEvent FAllowLockEvent;
		protected internal bool Disposed_;

		/// <summary>
		/// Case-sensitive linear search returning the slot index or -1; with FEvents ["a","b"], "b"
		/// gives 1, while "c" runs i up to 2, which equals count, so -1; a null array gives -1.
		/// </summary>
		internal int EventIndex(string Name)
		{
			int i;
			int count;

			count = ((FEvents == null) ? 0 : FEvents.Length);
			i = 0;
			while ((((i <= (count - 1)))) && (string.Compare(FEvents[i].EventName, Name, StringComparison.Ordinal) != 0))
			{
				++i;
			}
			if ((i == count))
			{
				return -1;
			}
			else
			{
				return i;
			}
		}

		/// <summary>
		/// Settings are copied and the connection opened before the lock is taken, so the caller
		/// holds the lock when it sends LISTEN; the utility window is created before the thread
		/// starts if none exists.
		/// </summary>
		internal void Start()
		{
			FConnection.Assign(FBaseConnection);
			FConnection.Connect("");
			FLockConnection.Enter();
			FConnectionIsLocked = true;
			if ((PgClassesUni.hUtilWindow == 0))
			{
				PgClassesUni.AllocWnd();
			}
			FThread = new TPgSQLNotificationsThread(true);
			FThread.FHandler = this;
			FThread.Resume();
		}

		/// <summary>
		/// The lock is made sure of before disconnecting and released in finally even if Disconnect
		/// throws; only then does WaitFor block on the thread.
		/// </summary>
		internal void Stop()
		{
			FThread.Terminate();
			if (!FConnectionIsLocked)
			{
				LockConnection();
			}
			try
			{
				FConnection.Disconnect();
			}
			finally
			{
				FLockConnection.Leave();
				FConnectionIsLocked = false;
			}
			FThread.WaitFor();
			FThread?.Free();
			FThread = null;
		}

		/// <summary>
		/// Doubles embedded double quotes so the name fits inside a quoted identifier, e.g. a"b
		/// becomes a""b; null is returned unchanged.
		/// </summary>
		internal static string EscapeName(string Name)
		{
			if (Name == null)
			{
				return Name;
			}
			return Name.Replace("\"", "\"\"");
		}

		/// <summary>
		/// Leaves the connection locked either way; the caller must release FLockConnection
		/// afterwards.
		/// </summary>
		internal void Listen(string Name)
		{
			if ((!FConnection.GetConnected()))
			{
				Start();
			}
			else
				if ((!FConnectionIsLocked))
				{
					LockConnection();
				}
			FConnection.ExecCommand(("LISTEN \"" + EscapeName(Name) + "\""));
		}

		internal void Unlisten(string Name)
		{
			if ((!FConnectionIsLocked))
			{
				LockConnection();
			}
			FConnection.ExecCommand(("UNLISTEN \"" + EscapeName(Name) + "\""));
		}

		/// <summary>
		/// The protocol's message loop is told to stop before Enter; FAllowLockEvent stays reset
		/// while Enter waits and is set again once the lock is held.
		/// </summary>
		internal void LockConnection()
		{
			FAllowLockEvent.ResetEvent();
			FConnection.FProtocol.TerminateMessageLoop();
			FLockConnection.Enter();
			FAllowLockEvent.SetEvent();
			FConnectionIsLocked = true;
		}

		/// <summary>
		/// Allocated once on first use and reused; Dispose frees it.
		/// </summary>
		internal IntPtr GetGCHandle()
		{
			if ((FGCHandle.Equals(System.IntPtr.Zero)))
			{
				FGCHandle = MemUtils.AllocGCHandle(this, false);
			}
			return FGCHandle;
		}

		/// <summary>
		/// Wired as FConnection's OnNotification in the constructor; it does not run callbacks
		/// itself but posts the handler's handle and a newly allocated handle for the notification.
		/// </summary>
		internal void ProcessNotification(string Name, int PID, string Message)
		{
			TPgSQLNotification Notification;
			Notification = new TPgSQLNotification();
			Notification.PID = PID;
			Notification.Name = Name;
			Notification.Message = Message;
			Windows.PostMessage(PgClassesUni.hUtilWindow, 1025, (int) GCHandle, (int) MemUtils.AllocGCHandle(Notification, false));
		}

		/// <summary>
		/// Names with no slot are ignored, and null callback entries are skipped.
		/// </summary>
		internal void DoOnNotification(int NotificationPID, string NotificationName, string NotificationMsg)
		{
			int I;

			I = EventIndex(NotificationName);
			if ((I >= 0))
			{
				int stop = (((FEvents[I].Callbacks == null) ? 0 : FEvents[I].Callbacks.Length) - 1);
				for (int counter = 0; counter <= stop; counter++)
				{
					if (FEvents[I].Callbacks[counter] != null)
					{
						FEvents[I].Callbacks[counter](NotificationName, NotificationPID, NotificationMsg);
					}
				}
			}
		}

		internal IntPtr GCHandle {get {return this.GetGCHandle();}}

		public TPgSQLNotificationsHandler(TPgSQLConnection BaseConnection)
		{
			FBaseConnection = BaseConnection;
			FConnection = new TPgSQLConnection();
			FConnection.set_OnNotification(new TPgSQLNotificationEvent(this.ProcessNotification));
			FLockConnection = new TCriticalSection();
			FAllowLockEvent = new TEvent(System.IntPtr.Zero, true, true, "", false);
		}

		/// <summary>
		/// Stop runs only if Start created a thread; Disposed_ makes repeated calls do nothing.
		/// </summary>
		public virtual void Dispose()
		{
			if (!Disposed_)
			{
				if (FThread != null)
				{
					Stop();
				}
				FConnection.Free();
				FLockConnection.Free();
				FAllowLockEvent.Free();
				if (!FGCHandle.Equals(System.IntPtr.Zero))
				{
					MemUtils.FreeGCHandle(FGCHandle);
				}
				Disposed_ = true;
			}
		}

		/// <summary>
		/// Each name is normalized before lookup, so the same channel is matched however it was
		/// written; a callback already present is appended again, so it will be called twice.
		/// </summary>
		public void RegisterEvents(TStrings Events, TPgSQLNotificationEvent Callback)
		{
			int I;

			try
			{
				int stop = (Events.Count - 1);
				for (int counter = 0; counter <= stop; counter++)
				{
					string EventName = PgClassesUni.PgSQLInfo.NormalizeName(Events[counter], false, true);
					I = EventIndex(EventName);
					if ((I < 0))
					{
						// LISTEN comes before the slot is added; it may call Start, which takes
						// the lock that the finally below releases.
						Listen(EventName);
						TEventInfo[] olde = FEvents;
						int oldLen = ((FEvents == null) ? 0 : FEvents.Length);
						I = oldLen;
						// The array grows by exactly one per new name, with old entries copied
						// over, so the new slot is at index oldLen.
						FEvents = new TEventInfo[Math.Max(((oldLen + 1)), 0)];
						if ((oldLen > 0) && (olde != null))
						{
							int l = Math.Min(oldLen, FEvents.Length);
							if ((l > 0))
							{
								System.Array.Copy(olde, FEvents, l);
							}
						}
						FEvents[I].EventName = EventName;
					}
					int Index = ((FEvents[I].Callbacks == null) ? 0 : FEvents[I].Callbacks.Length);
					TPgSQLNotificationEvent[] oldEvents = FEvents[I].Callbacks;
					int oldLen0 = ((FEvents[I].Callbacks == null) ? 0 : FEvents[I].Callbacks.Length);
					// The callback list likewise grows by one, and the new callback goes into the
					// last slot, Index.
					FEvents[I].Callbacks = new TPgSQLNotificationEvent[Math.Max(((((FEvents[I].Callbacks == null) ? 0 : FEvents[I].Callbacks.Length)) + 1), 0)];
					if ((oldLen0 > 0) && (oldEvents != null))
					{
						int l0 = Math.Min(oldLen0, FEvents[I].Callbacks.Length);
						if ((l0 > 0))
						{
							System.Array.Copy(oldEvents, FEvents[I].Callbacks, l0);
						}
					}
					FEvents[I].Callbacks[Index] = Callback;
				}
			}
			finally
			{
				if (FConnectionIsLocked)
				{
					FLockConnection.Leave();
					FConnectionIsLocked = false;
				}
			}
		}

		public void UnregisterEvents(TStrings Events, Object CallbackObject)
		{
			string[] EventsArr = null;
			try
			{
				TEventInfo[] olde = FEvents;
				int oldLen = ((FEvents == null) ? 0 : FEvents.Length);
				FEvents = new TEventInfo[Math.Max(0, 0)];
				if ((oldLen > 0) && (olde != null))
				{
					int l = Math.Min(oldLen, FEvents.Length);
					if ((l > 0))
					{
						System.Array.Copy(olde, FEvents, l);
					}
				}
				if (((FEvents == null) ? 0 : FEvents.Length) == 0)
				{
					Stop();
				}
				else
				{
					int stop = (((EventsArr == null) ? 0 : EventsArr.Length) - 1);
					for (int counter = 0; counter <= stop; counter++)
					{
						Unlisten(EventsArr[counter]);
					}
				}
			}
			finally
			{
				if (FConnectionIsLocked)
				{
					FLockConnection.Leave();
					FConnectionIsLocked = false;
				}
			}
		}

		public void Free()
		{
			Elrevia.Delphi.TObjectHelper.Free(this);
		}
	}
}
