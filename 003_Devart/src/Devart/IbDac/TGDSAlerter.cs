using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Devart.Dac;
using Devart.Dac.Units;
using Devart.IbDac.Units;

namespace Devart.IbDac
{
  /// <summary>
  /// Server events: one TGDSAlerterThread per group of IBC_MAX_EVENTS names. A thread queues its
  /// events, the client library calls IBCClassesUni.EventCallback when one fires, and the thread
  /// posts each counted event to the IBDAC utility window, whose procedure calls DoOnEvent on the
  /// main thread.
  /// </summary>
  public partial class TGDSAlerter
  {
    internal List<TGDSAlerterThread> FThreads;
    internal IntPtr FGCHandle;

    static TGDSAlerter()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(IBCClassesUni).TypeHandle);
    }

    public TGDSAlerter()
      : base()
    {
      FThreads = new List<TGDSAlerterThread>();
    }

    public override void Dispose()
    {
      if (!Disposed_)
      {
        Stop();
        base.Dispose();
      }
    }

    /// <summary>
    /// The event count goes to the handler as its message text.
    /// </summary>
    internal void DoOnEvent([In] string EventName, int EventCount)
    {
      TCRAlerterEventCallback OnEvent = get_OnEvent();
      if (OnEvent != null)
        OnEvent(EventName, Elrevia.Vcl.Units.SysUtils.IntToStr(EventCount));
    }

    /// <summary>
    /// Posting needs PSQL, which the client can only run as an EXECUTE BLOCK (Firebird 2 and
    /// later). The name goes in as a parameter. An event is delivered when its transaction
    /// commits, so a transaction started here is committed here.
    /// </summary>
    public override void SendEvent([In] string EventName, [In] string Message)
    {
      TGDSConnection Connection = FConnection as TGDSConnection;
      if (!Connection.IsFBServer() || Connection.GetMajorServerVersion() < 2)
        IBCErrorUni.RaiseError(Elrevia.Delphi.Units.System.LoadResString(typeof(IBCConstsUni), IBCConstsUni.SSendEventNotSupported));
      TGDSTransaction Transaction = FTransaction != null ? FTransaction as TGDSTransaction : Connection.GetInternalTransaction() as TGDSTransaction;
      bool Started = !Transaction.GetInTransaction();
      if (Started)
        Transaction.StartTransaction();
      TGDSCommand Command = Connection.CreateCommand();
      try
      {
        Command.SetTransaction(Transaction);
        // The text goes as written (32: no parameter scan), so the block's own :EVENT_NAME stays
        // and the one placeholder takes the name.
        Command.SetProp(32, true);
        Command.SetSQL("EXECUTE BLOCK (EVENT_NAME VARCHAR(" + Elrevia.Vcl.Units.SysUtils.IntToStr(IBCClassesUni.IBC_MAX_EVENT_LENGTH) + ") = ?) AS BEGIN POST_EVENT :EVENT_NAME; END");
        Command.AddParam().SetValue(EventName);
        Command.Execute();
      }
      catch (Exception)
      {
        if (Started)
          Transaction.Rollback();
        throw;
      }
      finally
      {
        Command.Free();
      }
      if (Started)
        Transaction.Commit();
    }

    public override void Start()
    {
      if (!FActive)
      {
        for (int i = 0; i < FEventNames.Count; i++)
          if ((FEventNames.get_Strings(i) ?? "").Length > IBCClassesUni.IBC_MAX_EVENT_LENGTH)
            IBCErrorUni.RaiseError(Elrevia.Delphi.Units.System.LoadResString(typeof(IBCConstsUni), IBCConstsUni.SEventNameTooLong));
        IBCClassesUni.AllocIBDACWnd();
        FGCHandle = MemUtils.AllocGCHandle(this, false);
        int Groups = (FEventNames.Count + IBCClassesUni.IBC_MAX_EVENTS - 1) / IBCClassesUni.IBC_MAX_EVENTS;
        for (int i = 0; i < Groups; i++)
        {
          TGDSAlerterThread Thread = new TGDSAlerterThread(this, i);
          FThreads.Add(Thread);
          Thread.Resume();
        }
        FActive = true;
      }
    }

    public override void Stop()
    {
      if (FActive)
      {
        foreach (TGDSAlerterThread Thread in FThreads)
        {
          Thread.Terminate();
          Thread.FSignal.SetEvent();
          Thread.WaitFor();
          Thread.Free();
        }
        FThreads.Clear();
        MemUtils.FreeGCHandle(FGCHandle);
        FGCHandle = IntPtr.Zero;
        FActive = false;
      }
    }
  }

  /// <summary>
  /// Waits for the events of one group (EventGroup * IBC_MAX_EVENTS and the names after it).
  /// </summary>
  public partial class TGDSAlerterThread
  {
    internal TGDSAlerter FAlerter;
    internal int FEventGroup;
    internal TEvent FSignal;
    internal IntPtr FEventBuffer;
    internal IntPtr FResultBuffer;
    internal short FEventBufferLen;
    internal IntPtr FEventID;
    internal IntPtr FStatusVector;
    internal IntPtr FGCHandle;
    internal string[] FNames;

    public TGDSAlerterThread(TGDSAlerter Alerter, int EventGroup)
      : base(true)
    {
      FAlerter = Alerter;
      FEventGroup = EventGroup;
      FSignal = new TEvent(IntPtr.Zero, false, false, "", false);
      FEventID = Marshal.AllocHGlobal(IntPtr.Size);
      Marshal.WriteIntPtr(FEventID, IntPtr.Zero);
      FStatusVector = Marshal.AllocHGlobal(80);
      int First = EventGroup * IBCClassesUni.IBC_MAX_EVENTS;
      FNames = new string[Math.Min(IBCClassesUni.IBC_MAX_EVENTS, Alerter.FEventNames.Count - First)];
      for (int i = 0; i < FNames.Length; i++)
        FNames[i] = Alerter.FEventNames.get_Strings(First + i);
      FGCHandle = MemUtils.AllocGCHandle(this, false);
    }

    public override void Dispose()
    {
      if (!Disposed_)
      {
        base.Dispose();
        MemUtils.FreeGCHandle(FGCHandle);
        Marshal.FreeHGlobal(FEventID);
        Marshal.FreeHGlobal(FStatusVector);
        FSignal.Free();
      }
    }

    internal TGDS GDS
    {
      get { return (FAlerter.FConnection as TGDSConnection).GDS; }
    }

    /// <summary>
    /// Called from the client library's thread: keeps the counts it reports.
    /// </summary>
    internal void UpdateResultBuffer(short Length, IntPtr Updated)
    {
      if (FResultBuffer != IntPtr.Zero && Updated != IntPtr.Zero)
        MemUtils.CopyBuffer(Updated, FResultBuffer, Length);
    }

    internal void RegisterEvents()
    {
      IntPtr[] Names = new IntPtr[IBCClassesUni.IBC_MAX_EVENTS];
      try
      {
        for (int i = 0; i < FNames.Length; i++)
          Names[i] = Marshal.StringToHGlobalAnsi(FNames[i]);
        GDS.Busy();
        try
        {
          FEventBufferLen = (short)GDS.isc_event_block(ref FEventBuffer, ref FResultBuffer, (ushort)FNames.Length,
            Names[0], Names[1], Names[2], Names[3], Names[4], Names[5], Names[6], Names[7],
            Names[8], Names[9], Names[10], Names[11], Names[12], Names[13], Names[14]);
        }
        finally
        {
          GDS.Release();
        }
      }
      finally
      {
        for (int i = 0; i < Names.Length; i++)
          if (Names[i] != IntPtr.Zero)
            Marshal.FreeHGlobal(Names[i]);
      }
    }

    internal void QueueEvents()
    {
      TGDSConnection Connection = FAlerter.FConnection as TGDSConnection;
      GDS.Busy();
      int Status;
      try
      {
        Status = GDS.isc_que_events(FStatusVector, Connection.FDatabaseHandle, FEventID, FEventBufferLen, FEventBuffer, IBCClassesUni.ISCCallbackPtr, FGCHandle);
      }
      finally
      {
        GDS.Release();
      }
      if (Status > 0)
        Connection.IBCError(ref FStatusVector, true, FAlerter);
    }

    internal void CancelEvents()
    {
      TGDSConnection Connection = FAlerter.FConnection as TGDSConnection;
      if (Marshal.ReadIntPtr(FEventID) != IntPtr.Zero && Connection.GetConnected())
      {
        GDS.Busy();
        try
        {
          GDS.isc_cancel_events(FStatusVector, Connection.FDatabaseHandle, FEventID);
        }
        finally
        {
          GDS.Release();
        }
      }
      Marshal.WriteIntPtr(FEventID, IntPtr.Zero);
    }

    /// <summary>
    /// The first delivery only sets the counters; every later one posts the events that fired.
    /// </summary>
    protected internal override void Execute()
    {
      bool First = true;
      try
      {
        RegisterEvents();
        try
        {
          QueueEvents();
          while (true)
          {
            FSignal.WaitFor(uint.MaxValue);
            if (FTerminated)
              break;
            GDS.Busy();
            try
            {
              // The counts since the last delivery are written into the status vector, one per name.
              GDS.isc_event_counts(FStatusVector, FEventBufferLen, FEventBuffer, FResultBuffer);
            }
            finally
            {
              GDS.Release();
            }
            if (!First)
              for (int i = 0; i < FNames.Length; i++)
              {
                int Count = Marshal.ReadInt32(FStatusVector, i * 4);
                if (Count > 0)
                {
                  InternalHelper EventInfo = new InternalHelper();
                  EventInfo.Name = FNames[i];
                  EventInfo.Count = Count;
                  Elrevia.Vcl.Units.Windows.PostMessage(IBCClassesUni.hIBDACWindow, 1025, (int)FAlerter.FGCHandle, (int)MemUtils.AllocGCHandle(EventInfo, false));
                }
              }
            First = false;
            QueueEvents();
          }
        }
        finally
        {
          CancelEvents();
          GDS.Busy();
          try
          {
            GDS.isc_free(FEventBuffer);
            GDS.isc_free(FResultBuffer);
          }
          finally
          {
            GDS.Release();
          }
        }
      }
      catch (Exception E)
      {
        TCRAlerterErrorCallback OnError = FAlerter.get_OnError();
        if (OnError != null)
          OnError(E);
      }
    }
  }

  /// <summary>
  /// One fired event, carried to the utility window through a GCHandle.
  /// </summary>
  internal partial class InternalHelper
  {
    public string Name;
    public int Count;

    public void Free()
    {
      TObjectHelper.Free(this);
    }
  }
}
