/*
 * Collects trace events from data-access objects (connections, SQL objects, datasets, transactions
 * and pools) and sends them to several outputs. Traced code calls the static class-side methods,
 * which find the current monitor through the factory's GetMonitor and forward to the matching
 * Internal method. Each Internal method first re-applies the recorded Active value through
 * CheckActive. Then, if the monitor is active and the matching TraceFlags bit is set, it builds
 * one text line and sends it to AddStatement when moSQLMonitor is set, to the DB monitor client
 * when moDBMonitor is set, and to the OnSQL handler when one is assigned. SetActive, SetOptions
 * and Loaded keep client registration and the DB monitor connection in step with Active and
 * Options.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
namespace Devart.Dac
{
  [TUnitNameAttribute("Devart.Dac.DASQLMonitor")]
  public partial class TCustomDASQLMonitor : System.ComponentModel.Component, System.IDisposable, Elrevia.Vcl.IComponentHost, Elrevia.Vcl.IPersistentObject
  {
    /// <summary>
    /// Set once Dispose has run, so a second call does nothing.
    /// </summary>
    protected internal bool Disposed_;
    /// <summary>
    /// Applied activation state. SetActive is the path that also starts or stops the outputs.
    /// </summary>
    protected internal bool FActive;
    /// <summary>
    /// Client obtained from GetDBMonitor while active with moDBMonitor set. It is reset to null
    /// when that output is turned off.
    /// </summary>
    protected internal TDBMonitor FDBMonitor;
    protected internal TDBMonitorOptions FDBMonitorOptions;
    /// <summary>
    /// Single handler behind the OnSQL event. Adding a handler replaces any previous one.
    /// </summary>
    protected internal TOnSQLEvent FOnSQLEvent;
    protected internal TMonitorOptions FOptions;
    /// <summary>
    /// Last value given to Active, kept even while the component is being read so that Loaded can
    /// apply it through CheckActive.
    /// </summary>
    protected internal bool FStreamedActive;
    protected internal TDATraceFlags FTraceFlags;
    /// <summary>
    /// Bit tested in ComponentState to detect that this component or its owner is being read.
    /// StateDesigning marks design mode.
    /// </summary>
    private const int StateReading = 2;
    private const int StateDesigning = 16;

    internal void SetActive(bool Value)
    {
      // Stored first, so a value assigned while reading survives until Loaded calls CheckActive.
      FStreamedActive = Value;
      // While the reading bit is set, only FStreamedActive changes and the outputs stay as they
      // are.
      if (((int)TComponentHelper.get_ComponentState(this) & StateReading) == 0)
      {
        // Assigning the same value is a no-op, so repeated CheckActive calls never re-register or
        // restart anything.
        if (Value != FActive)
        {
          FActive = Value;
          if ((int)(Options & TMonitorOptions.moSQLMonitor) != 0)
            if (FActive)
              RegisterClient();
            else
              UnRegisterClient();
          if ((int)(Options & TMonitorOptions.moDBMonitor) != 0)
            if (FActive)
            {
              // A client is fetched on each activation and configured from DBMonitorOptions by
              // StartDBMonitor.
              FDBMonitor = Devart.Dac.Units.DBMonitorClient.GetDBMonitor();
              StartDBMonitor();
            }
            else
            {
              FDBMonitor.Finish();
              FDBMonitor = null;
            }
        }
      }
    }

    internal void SetOptions(TMonitorOptions Value)
    {
      if (Value != FOptions)
      {
        // When active, only flags that actually flip are acted on. For example, going from
        // moSQLMonitor|moDBMonitor to moSQLMonitor alone finishes and drops the DB client and
        // leaves registration untouched. When inactive, the new set is only stored and takes
        // effect at the next activation.
        if (FActive)
        {
          if ((int)(Value & TMonitorOptions.moSQLMonitor) != 0 && (int)(FOptions & TMonitorOptions.moSQLMonitor) == 0)
            RegisterClient();
          else
            if ((int)(Value & TMonitorOptions.moSQLMonitor) == 0 && (int)(FOptions & TMonitorOptions.moSQLMonitor) != 0)
              UnRegisterClient();
          if ((int)(Value & TMonitorOptions.moDBMonitor) != 0 && (int)(FOptions & TMonitorOptions.moDBMonitor) == 0)
          {
            FDBMonitor = Devart.Dac.Units.DBMonitorClient.GetDBMonitor();
            StartDBMonitor();
          }
          else
            if ((int)(Value & TMonitorOptions.moDBMonitor) == 0 && (int)(FOptions & TMonitorOptions.moDBMonitor) != 0)
            {
              FDBMonitor.Finish();
              FDBMonitor = null;
            }
        }
        // Stored after the comparisons above, which read the old FOptions to detect changes.
        FOptions = Value;
      }
    }

    internal void SetDBMonitorOptions(TDBMonitorOptions Value)
    {
      // Copies the values into the owned options object rather than replacing it, so the object
      // freed in Dispose is the one created in the constructor.
      FDBMonitorOptions.Assign(Value);
    }

    /// <summary>
    /// Runs after the component has been read. CheckActive then applies the Active value that
    /// SetActive only recorded while reading.
    /// </summary>
    protected internal virtual void Loaded()
    {
      TComponentHelper.Loaded(this);
      CheckActive();
    }

    /// <summary>
    /// The interface entry calls the virtual method, so overrides also run when the host calls
    /// Loaded.
    /// </summary>
    void Elrevia.Vcl.IComponentHost.Loaded()
    {
      this.Loaded();
    }

    protected internal void CheckActive()
    {
      // Sends the recorded value back through SetActive. When it equals FActive nothing happens,
      // which keeps this cheap at the start of every trace method.
      Active = FStreamedActive;
    }

    /// <summary>Makes this monitor the one its class reports to; each family keeps its own.</summary>
    protected internal virtual void SetMonitor()
    {
    }

    /// <summary>
    /// Called by SetActive and SetOptions whenever the moSQLMonitor output turns on;
    /// UnRegisterClient is called when it turns off. This class adds no behaviour of its own.
    /// </summary>
    protected internal virtual void RegisterClient()
    {
    }

    protected internal virtual void UnRegisterClient()
    {
    }

    protected internal void AddStatement(string St)
    {
    }

    protected internal void SMClientSignal(object Sender, int Data)
    {
      // Replaces the whole trace flag set with one derived from Data through ShiftSet, so a signal
      // overwrites the current flags rather than merging with them.
      FTraceFlags = (TDATraceFlags)(ushort)Elrevia.Delphi.Units.System.ShiftSet((ushort)Data, 2, 0, 2, 0);
    }

    protected internal virtual bool NeedAutoActivate()
    {
      // False only when not designing, an owner exists and that owner is being read. For example,
      // a monitor created while its owner is loading waits for Loaded, while one created in code
      // with a null owner activates at once.
      bool Result = !(((int)TComponentHelper.get_ComponentState(this) & StateDesigning) == 0 && TComponentHelper.get_Owner(this) != null && ((int)TComponentHelper.get_ComponentState(TComponentHelper.get_Owner(this)) & StateReading) != 0);
      return Result;
    }

    protected internal void StartDBMonitor()
    {
      // The caption comes from the class reference of the runtime type, so each factory subclass
      // can label its own session.
      FDBMonitor.Caption = (Elrevia.Delphi.Units.System.ClassOf(this) as MonitorFactory).GetCaption();
      FDBMonitor.Host = FDBMonitorOptions.Host;
      FDBMonitor.Port = FDBMonitorOptions.Port;
      FDBMonitor.ReconnectTimeout = (uint)FDBMonitorOptions.ReconnectTimeout;
      FDBMonitor.SendTimeout = (uint)FDBMonitorOptions.SendTimeout;
      FDBMonitor.IsDesigning = ((int)TComponentHelper.get_ComponentState(this) & StateDesigning) != 0;
      // An EAbort from Startup is swallowed and FActive stays true. Other exceptions propagate to
      // whoever set Active or Options.
      try
      {
        FDBMonitor.Startup();
      }
      catch (Elrevia.Vcl.EAbort)
      {
      }
    }

    /// <summary>
    /// Builds one TMonitorEvent and sends it as either the start or the end of a pair. Identity and
    /// parent fields are filled only on a before event with a non-null Obj. An after event carries
    /// the shared EventID, the texts and the result data.
    /// </summary>
    protected internal void SendDBMonitorEvent(bool BeforeEvent, int EventType, [In] string Description, object Obj, [In] string SQL, [In] TMsgSQLParam[] Params, bool Failed, [In] string ErrorText, ref uint EventID)
    {
      TMonitorEvent MonitorEvent = new TMonitorEvent();
      MonitorEvent.EventID = EventID;
      MonitorEvent.EventType = EventType;
      object Parent = null;
      if (BeforeEvent && Obj != null)
      {
        MonitorEvent.ObjectID = Devart.Dac.Units.DASQLMonitor.GetObjectID(Obj);
        MonitorEvent.ObjectName = Devart.Dac.Units.DASQLMonitor.GetObjectName(Obj);
        MonitorEvent.ObjectType = GetObjectType(Obj);
        MonitorEvent.ObjectTypeName = TObjectHelper.ClassName(Elrevia.Delphi.Units.System.ClassOf(Obj));
        // Event type 14, sent by InternalObjectDestroyed, skips the parent lookup.
        if (EventType != 14)
        {
          Parent = GetParent(Obj);
          if (Parent != null)
          {
            MonitorEvent.ParentID = Devart.Dac.Units.DASQLMonitor.GetObjectID(Parent);
            MonitorEvent.ParentName = Devart.Dac.Units.DASQLMonitor.GetObjectName(Parent);
            MonitorEvent.ParentType = GetObjectType(Parent);
            MonitorEvent.ParentTypeName = TObjectHelper.ClassName(Elrevia.Delphi.Units.System.ClassOf(Parent));
          }
        }
      }
      MonitorEvent.Description = Description;
      MonitorEvent.SQL = SQL;
      MonitorEvent.Params = Params;
      MonitorEvent.Failed = Failed;
      MonitorEvent.ErrorText = ErrorText;
      // Rows affected are filled only on the after event of type 10, as sent by
      // InternalSQLExecute, and only for SQL and dataset objects.
      if (EventType == 10 && BeforeEvent == false)
      {
        if (Obj is TCustomDASQL)
          MonitorEvent.RowsAffected = (Obj as TCustomDASQL).RowsAffected;
        else
          if (Obj is TCustomDADataSet)
            MonitorEvent.RowsAffected = (Obj as TCustomDADataSet).RowsAffected;
      }
      // A call stack is captured only when a provider procedure has been assigned.
      if (Devart.Dac.Units.DASQLMonitor.GetCallStackProc != null)
        Devart.Dac.Units.DASQLMonitor.GetCallStackProc(ref MonitorEvent.CallStack);
      // An EAbort from the client is swallowed here, so it does not reach the traced operation.
      // Other exceptions still propagate.
      try
      {
        if (BeforeEvent)
          FDBMonitor.SendEventStart(ref MonitorEvent);
        else
          FDBMonitor.SendEventEnd(MonitorEvent);
      }
      catch (Elrevia.Vcl.EAbort)
      {
      }
      // The start call may set EventID. It is passed back through the ref so that the caller can
      // hand it to the matching after event.
      if (BeforeEvent)
        EventID = MonitorEvent.EventID;
    }

    protected internal string GetObjectHandle(object Obj)
    {
      string Result;
      if ((int)(Options & TMonitorOptions.moHandled) != 0)
      {
        // With moHandled set, a dataset named Q1 with object ID 255 on connection Conn1 with ID 16
        // gives " [Q1$000000FF; Conn1$00000010] ". An object that is not a component shows an
        // empty name before the $.
        Result = " [" + (Obj is System.ComponentModel.Component ? TComponentHelper.get_Name(Obj as System.ComponentModel.Component) : "") + '$' + SysUtils.IntToHex((long)(ulong)Devart.Dac.Units.DASQLMonitor.GetObjectID(Obj), 8);
        TCustomDAConnection Connection;
        if (Obj is TCustomDADataSet)
          Connection = (Obj as TCustomDADataSet).Connection;
        else
          if (Obj is TCustomDASQL)
            Connection = (Obj as TCustomDASQL).Connection;
          else
            Connection = null;
        if (Connection != null)
          Result = Result + "; " + Connection.Name + '$' + SysUtils.IntToHex((long)(ulong)Devart.Dac.Units.DASQLMonitor.GetObjectID(Connection), 8);
        Result += "] ";
      }
      else
        Result = "";
      return Result;
    }

    /// <summary>
    /// Maps a traced object to its owner for the event's parent fields: a transaction to its
    /// connection, SQL objects and datasets to their Connection, and a pool to its manager.
    /// Anything else yields null.
    /// </summary>
    protected internal virtual object GetParent(object Obj)
    {
      object Result = null;
      if (Obj is TDATransaction)
        Result = TDBAccessUtils.GetConnection(TDBAccessUtils.DBAccessUtilsFactory.Instance, Obj as TDATransaction, 0);
      else
        if (Obj is TCustomDASQL)
          Result = (Obj as TCustomDASQL).Connection;
        else
          if (Obj is TCustomDADataSet)
            Result = (Obj as TCustomDADataSet).Connection;
          else
            if (Obj is TCRConnectionPool)
              Result = (Obj as TCRConnectionPool).Manager;
      return Result;
    }

    /// <summary>
    /// Numeric category for the event: 1 connection, 2 transaction, 3 SQL, 4 dataset, 5 pool or
    /// pool manager, 0 otherwise. Tests run in this order, so an object matching several types
    /// takes the first match.
    /// </summary>
    protected internal virtual int GetObjectType(object Obj)
    {
      int Result;
      if (Obj is TCustomDAConnection)
        Result = 1;
      else
        if (Obj is TDATransaction)
          Result = 2;
        else
          if (Obj is TCustomDASQL)
            Result = 3;
          else
            if (Obj is TCustomDADataSet)
              Result = 4;
            else
              if (Obj is TCRConnectionPool || Obj is TCRConnectionPoolManager)
                Result = 5;
              else
                Result = 0;
      return Result;
    }

    protected internal void InternalSQLPrepare(object Obj, [In] string SQL, TDAParams Params, bool BeforeEvent, ref uint MessageID)
    {
      // Re-applies any recorded Active value before testing it, as every Internal method does.
      CheckActive();
      TMsgSQLParam[] MsgSQLParams = null;
      if (Active && (int)(TraceFlags & TDATraceFlags.tfQPrepare) != 0)
      {
        // The dialog opens on a before event when moDialog is set and either moCustom is clear
        // outside design mode, or the traced SQL object or dataset has Debug set.
        if ((int)(Options & TMonitorOptions.moDialog) != 0)
          if ((int)(Options & TMonitorOptions.moCustom) == 0 && ((int)TComponentHelper.get_ComponentState(this) & StateDesigning) == 0 || Obj is TCustomDADataSet && (Obj as TCustomDADataSet).Debug || Obj is TCustomDASQL && (Obj as TCustomDASQL).Debug)
            if (BeforeEvent)
              ShowDebug(Elrevia.Delphi.Units.System.ClassOf(this) as MonitorFactory, Obj, SQL, Params, "Prepare");
        // Formats every parameter once and fills MsgSQLParams for the DB monitor event. TrimRight
        // removes the " \r\n" that GetParams adds after the last parameter.
        string ParamsStr = SysUtils.TrimRight(GetParams(Elrevia.Delphi.Units.System.ClassOf(this) as MonitorFactory, Params, ref MsgSQLParams));
        if ((int)(Options & TMonitorOptions.moSQLMonitor) != 0 && BeforeEvent)
        {
          AddStatement("SQL Prepare" + GetObjectHandle(Obj) + ": " + SQL);
          // Parameter text becomes a separate statement only when there is any and tfParams is
          // set.
          if (Elrevia.Delphi.Units.System.CompareStrings(ParamsStr, "") != 0 && (int)(TraceFlags & TDATraceFlags.tfParams) != 0)
            AddStatement(ParamsStr);
        }
        if ((int)(Options & TMonitorOptions.moDBMonitor) != 0)
        {
          // The DB monitor receives the parameter text whatever tfParams says. It gets both the
          // before and the after call with type 8, linked through MessageID.
          string MsgStr = "SQL Prepare" + GetObjectHandle(Obj) + ": " + SQL + "\r\n" + ParamsStr;
          SendDBMonitorEvent(BeforeEvent, 8, MsgStr, Obj, SQL, MsgSQLParams, false, "", ref MessageID);
        }
        if (FOnSQLEvent != null && BeforeEvent)
        {
          string Text;
          if (Elrevia.Delphi.Units.System.CompareStrings(ParamsStr, "") != 0 && (int)(TraceFlags & TDATraceFlags.tfParams) != 0)
            Text = SQL + "\r\n" + ParamsStr;
          else
            Text = SQL;
          // OnSQL gets the text prefixed with "Prepare: " and reported under tfQPrepare.
          FOnSQLEvent(Obj, "Prepare: " + Text, TDATraceFlag.tfQPrepare);
        }
      }
    }

    /// <summary>
    /// Follows InternalSQLPrepare with the "Unprepare" label and event type 9, and is gated by and
    /// reported under tfQPrepare.
    /// </summary>
    protected internal void InternalSQLUnprepare(object Obj, [In] string SQL, TDAParams Params, bool BeforeEvent, ref uint MessageID)
    {
      CheckActive();
      TMsgSQLParam[] MsgSQLParams = null;
      if (Active && (int)(TraceFlags & TDATraceFlags.tfQPrepare) != 0)
      {
        if ((int)(Options & TMonitorOptions.moDialog) != 0)
          if ((int)(Options & TMonitorOptions.moCustom) == 0 && ((int)TComponentHelper.get_ComponentState(this) & StateDesigning) == 0 || Obj is TCustomDADataSet && (Obj as TCustomDADataSet).Debug || Obj is TCustomDASQL && (Obj as TCustomDASQL).Debug)
            if (BeforeEvent)
              ShowDebug(Elrevia.Delphi.Units.System.ClassOf(this) as MonitorFactory, Obj, SQL, Params, "Unprepare");
        string ParamsStr = SysUtils.TrimRight(GetParams(Elrevia.Delphi.Units.System.ClassOf(this) as MonitorFactory, Params, ref MsgSQLParams));
        if ((int)(Options & TMonitorOptions.moSQLMonitor) != 0)
        {
          AddStatement("SQL Unprepare" + GetObjectHandle(Obj) + ": " + SQL);
          if (Elrevia.Delphi.Units.System.CompareStrings(ParamsStr, "") != 0 && (int)(TraceFlags & TDATraceFlags.tfParams) != 0)
            AddStatement(ParamsStr);
        }
        if ((int)(Options & TMonitorOptions.moDBMonitor) != 0)
        {
          string MsgStr = "SQL Unprepare" + GetObjectHandle(Obj) + ": " + SQL + "\r\n" + ParamsStr;
          SendDBMonitorEvent(BeforeEvent, 9, MsgStr, Obj, SQL, MsgSQLParams, false, "", ref MessageID);
        }
        if (FOnSQLEvent != null && BeforeEvent)
        {
          string Text;
          if (Elrevia.Delphi.Units.System.CompareStrings(ParamsStr, "") != 0 && (int)(TraceFlags & TDATraceFlags.tfParams) != 0)
            Text = SQL + "\r\n" + ParamsStr;
          else
            Text = SQL;
          FOnSQLEvent(Obj, "Unprepare: " + Text, TDATraceFlag.tfQPrepare);
        }
      }
    }

    /// <summary>
    /// Traces execution under tfQExecute. A non-empty Caption titles the dialog and is bracketed
    /// into the statement, e.g. Caption "Fetch" gives "SQL Execute [Fetch]". The DB monitor text
    /// always says plain "SQL Execute".
    /// </summary>
    protected internal virtual void InternalSQLExecute(object Obj, [In] string SQL, TDAParams Params, [In] string Caption, bool BeforeEvent, ref uint MessageID)
    {
      CheckActive();
      TMsgSQLParam[] MsgSQLParams = null;
      if (Active && (int)(TraceFlags & TDATraceFlags.tfQExecute) != 0)
      {
        if ((int)(Options & TMonitorOptions.moDialog) != 0)
          if ((int)(Options & TMonitorOptions.moCustom) == 0 && ((int)TComponentHelper.get_ComponentState(this) & StateDesigning) == 0 || Obj is TCustomDADataSet && (Obj as TCustomDADataSet).Debug || Obj is TCustomDASQL && (Obj as TCustomDASQL).Debug)
            if (BeforeEvent)
            {
              string CapStr;
              // An empty caption falls back to "Execute" as the dialog title.
              if (Elrevia.Delphi.Units.System.CompareStrings(Caption, "") == 0)
                CapStr = "Execute";
              else
                CapStr = Caption;
              ShowDebug(Elrevia.Delphi.Units.System.ClassOf(this) as MonitorFactory, Obj, SQL, Params, CapStr);
            }
        string ParamsStr = SysUtils.TrimRight(GetParams(Elrevia.Delphi.Units.System.ClassOf(this) as MonitorFactory, Params, ref MsgSQLParams));
        if ((int)(Options & TMonitorOptions.moSQLMonitor) != 0 && BeforeEvent)
        {
          string CapStr = "SQL Execute";
          if (Elrevia.Delphi.Units.System.CompareStrings(Caption, "") != 0)
            CapStr = CapStr + " [" + Caption + "]";
          AddStatement(CapStr + GetObjectHandle(Obj) + ": " + SQL);
          if (Elrevia.Delphi.Units.System.CompareStrings(ParamsStr, "") != 0 && (int)(TraceFlags & TDATraceFlags.tfParams) != 0)
            AddStatement(ParamsStr);
        }
        if ((int)(Options & TMonitorOptions.moDBMonitor) != 0)
        {
          string MsgStr = "SQL Execute" + GetObjectHandle(Obj) + ": " + SQL + "\r\n" + ParamsStr;
          // Type 10 makes SendDBMonitorEvent attach RowsAffected to the after event.
          SendDBMonitorEvent(BeforeEvent, 10, MsgStr, Obj, SQL, MsgSQLParams, false, "", ref MessageID);
        }
        if (FOnSQLEvent != null && BeforeEvent)
        {
          string Text;
          if (Elrevia.Delphi.Units.System.CompareStrings(ParamsStr, "") != 0 && (int)(TraceFlags & TDATraceFlags.tfParams) != 0)
            Text = SQL + "\r\n" + ParamsStr;
          else
            Text = SQL;
          // Unlike prepare, OnSQL receives the SQL text without a label.
          FOnSQLEvent(Obj, Text, TDATraceFlag.tfQExecute);
        }
      }
    }

    protected internal void InternalDBConnect(TCustomDAConnection Connection, bool BeforeEvent, ref uint MessageID)
    {
      CheckActive();
      if (Active && (int)(TraceFlags & TDATraceFlags.tfConnect) != 0)
      {
        // For example, user1 on server srv with moHandled off gives "Connect: user1@srv".
        string St = "Connect: " + Connection.Username + '@' + Connection.Server + GetObjectHandle(Connection);
        if ((int)(Options & TMonitorOptions.moSQLMonitor) != 0 && BeforeEvent)
          AddStatement(St);
        if ((int)(Options & TMonitorOptions.moDBMonitor) != 0)
        {
          string AttrStr;
          // The DB monitor gets Username and Server as two name=value lines in the SQL field.
          AttrStr = SysUtils.Format("Username=%s\r\nServer=%s", new object[] { Connection.Username, Connection.Server });
          SendDBMonitorEvent(BeforeEvent, 2, St, Connection, AttrStr, null, false, "", ref MessageID);
        }
        if (FOnSQLEvent != null && BeforeEvent)
          FOnSQLEvent(Connection, St, TDATraceFlag.tfConnect);
      }
    }

    /// <summary>
    /// Same as connect, with the "Disconnect" label, event type 3 and no attribute text.
    /// </summary>
    protected internal void InternalDBDisconnect(TCustomDAConnection Connection, bool BeforeEvent, ref uint MessageID)
    {
      CheckActive();
      if (Active && (int)(TraceFlags & TDATraceFlags.tfConnect) != 0)
      {
        string St = "Disconnect: " + Connection.Username + '@' + Connection.Server + GetObjectHandle(Connection);
        if ((int)(Options & TMonitorOptions.moSQLMonitor) != 0 && BeforeEvent)
          AddStatement(St);
        if ((int)(Options & TMonitorOptions.moDBMonitor) != 0)
          SendDBMonitorEvent(BeforeEvent, 3, St, Connection, "", null, false, "", ref MessageID);
        if (FOnSQLEvent != null && BeforeEvent)
          FOnSQLEvent(Connection, St, TDATraceFlag.tfConnect);
      }
    }

    protected internal virtual void InternalTRStart(object Obj, bool BeforeEvent, ref uint MessageID)
    {
      CheckActive();
      if (Active && (int)(TraceFlags & TDATraceFlags.tfTransact) != 0)
      {
        string St = "Start: ";
        // Any object is accepted. Only a connection adds user@server, and other objects are
        // identified through the handle alone.
        if (Obj is TCustomDAConnection)
          St = St + (Obj as TCustomDAConnection).Username + '@' + (Obj as TCustomDAConnection).Server;
        St = St + GetObjectHandle(Obj);
        if ((int)(Options & TMonitorOptions.moSQLMonitor) != 0 && BeforeEvent)
          AddStatement(St);
        if ((int)(Options & TMonitorOptions.moDBMonitor) != 0)
          SendDBMonitorEvent(BeforeEvent, 4, St, Obj, "", null, false, "", ref MessageID);
        if (FOnSQLEvent != null && BeforeEvent)
          FOnSQLEvent(Obj, St, TDATraceFlag.tfTransact);
      }
    }

    /// <summary>
    /// Same shape as InternalTRStart, with the "Commit" label and event type 5, which
    /// InternalTRCommitRetaining also sends.
    /// </summary>
    protected internal virtual void InternalTRCommit(object Obj, bool BeforeEvent, ref uint MessageID)
    {
      CheckActive();
      if (Active && (int)(TraceFlags & TDATraceFlags.tfTransact) != 0)
      {
        string St = "Commit: ";
        if (Obj is TCustomDAConnection)
          St = St + (Obj as TCustomDAConnection).Username + '@' + (Obj as TCustomDAConnection).Server;
        St = St + GetObjectHandle(Obj);
        if ((int)(Options & TMonitorOptions.moSQLMonitor) != 0 && BeforeEvent)
          AddStatement(St);
        if ((int)(Options & TMonitorOptions.moDBMonitor) != 0)
          SendDBMonitorEvent(BeforeEvent, 5, St, Obj, "", null, false, "", ref MessageID);
        if (FOnSQLEvent != null && BeforeEvent)
          FOnSQLEvent(Obj, St, TDATraceFlag.tfTransact);
      }
    }

    /// <summary>
    /// Same shape again, with the "Rollback" label and event type 6, shared with
    /// InternalTRRollbackRetaining.
    /// </summary>
    protected internal virtual void InternalTRRollback(object Obj, bool BeforeEvent, ref uint MessageID)
    {
      CheckActive();
      if (Active && (int)(TraceFlags & TDATraceFlags.tfTransact) != 0)
      {
        string St = "Rollback: ";
        if (Obj is TCustomDAConnection)
          St = St + (Obj as TCustomDAConnection).Username + '@' + (Obj as TCustomDAConnection).Server;
        St = St + GetObjectHandle(Obj);
        if ((int)(Options & TMonitorOptions.moSQLMonitor) != 0 && BeforeEvent)
          AddStatement(St);
        if ((int)(Options & TMonitorOptions.moDBMonitor) != 0)
          SendDBMonitorEvent(BeforeEvent, 6, St, Obj, "", null, false, "", ref MessageID);
        if (FOnSQLEvent != null && BeforeEvent)
          FOnSQLEvent(Obj, St, TDATraceFlag.tfTransact);
      }
    }

    protected internal void InternalTRSavepoint(object Obj, [In] string Savepoint, bool BeforeEvent, ref uint MessageID)
    {
      CheckActive();
      if (Active && (int)(TraceFlags & TDATraceFlags.tfTransact) != 0)
      {
        // Savepoint, rollback-to-savepoint and release all send event type 7 and differ only in
        // text, e.g. "Savepoint S1 " followed by the handle.
        string St = "Savepoint " + Savepoint + " " + GetObjectHandle(Obj);
        if ((int)(Options & TMonitorOptions.moSQLMonitor) != 0 && (int)(TraceFlags & TDATraceFlags.tfTransact) != 0)
          AddStatement(St);
        if ((int)(Options & TMonitorOptions.moDBMonitor) != 0)
          SendDBMonitorEvent(BeforeEvent, 7, St, Obj, "", null, false, "", ref MessageID);
        if (FOnSQLEvent != null)
          FOnSQLEvent(Obj, St, TDATraceFlag.tfTransact);
      }
    }

    protected internal void InternalTRRollbackToSavepoint(object Obj, [In] string Savepoint, bool BeforeEvent, ref uint MessageID)
    {
      CheckActive();
      if (Active && (int)(TraceFlags & TDATraceFlags.tfTransact) != 0)
      {
        string St = "Rollback to savepoint " + Savepoint + " " + GetObjectHandle(Obj);
        if ((int)(Options & TMonitorOptions.moSQLMonitor) != 0 && (int)(TraceFlags & TDATraceFlags.tfTransact) != 0)
          AddStatement(St);
        if ((int)(Options & TMonitorOptions.moDBMonitor) != 0)
          SendDBMonitorEvent(BeforeEvent, 7, St, Obj, "", null, false, "", ref MessageID);
        if (FOnSQLEvent != null)
          FOnSQLEvent(Obj, St, TDATraceFlag.tfTransact);
      }
    }

    protected internal void InternalTRReleaseSavepoint(object Obj, [In] string Savepoint, bool BeforeEvent, ref uint MessageID)
    {
      CheckActive();
      if (Active && (int)(TraceFlags & TDATraceFlags.tfTransact) != 0)
      {
        string St = "Release savepoint " + Savepoint + " " + GetObjectHandle(Obj);
        if ((int)(Options & TMonitorOptions.moSQLMonitor) != 0 && (int)(TraceFlags & TDATraceFlags.tfTransact) != 0)
          AddStatement(St);
        if ((int)(Options & TMonitorOptions.moDBMonitor) != 0)
          SendDBMonitorEvent(BeforeEvent, 7, St, Obj, "", null, false, "", ref MessageID);
        if (FOnSQLEvent != null)
          FOnSQLEvent(Obj, St, TDATraceFlag.tfTransact);
      }
    }

    protected internal void InternalTRCommitRetaining(object Obj, bool BeforeEvent, ref uint MessageID)
    {
      CheckActive();
      if (Active && (int)(TraceFlags & TDATraceFlags.tfTransact) != 0)
      {
        // The text carries only the handle, with no user@server, even for a connection.
        string St = "CommitRetaining: " + GetObjectHandle(Obj);
        if ((int)(Options & TMonitorOptions.moSQLMonitor) != 0 && (int)(TraceFlags & TDATraceFlags.tfTransact) != 0)
        {
          if (BeforeEvent)
            AddStatement(St);
        }
        if ((int)(Options & TMonitorOptions.moDBMonitor) != 0)
          SendDBMonitorEvent(BeforeEvent, 5, St, Obj, "", null, false, "", ref MessageID);
        if (FOnSQLEvent != null && BeforeEvent)
          FOnSQLEvent(Obj, St, TDATraceFlag.tfTransact);
      }
    }

    protected internal void InternalTRRollbackRetaining(object Obj, bool BeforeEvent, ref uint MessageID)
    {
      CheckActive();
      if (Active && (int)(TraceFlags & TDATraceFlags.tfTransact) != 0)
      {
        string St = "RollbackRetaining: " + GetObjectHandle(Obj);
        if ((int)(Options & TMonitorOptions.moSQLMonitor) != 0 && (int)(TraceFlags & TDATraceFlags.tfTransact) != 0)
        {
          if (BeforeEvent)
            AddStatement(St);
        }
        if ((int)(Options & TMonitorOptions.moDBMonitor) != 0)
          SendDBMonitorEvent(BeforeEvent, 6, St, Obj, "", null, false, "", ref MessageID);
        if (FOnSQLEvent != null && BeforeEvent)
          FOnSQLEvent(Obj, St, TDATraceFlag.tfTransact);
      }
    }

    protected internal void InternalDBError(EDAError Exception)
    {
      CheckActive();
      if (Active && (int)(TraceFlags & TDATraceFlags.tfError) != 0)
      {
        // An error is not paired. One after event goes out with Failed set, a zero ID and no
        // object, so no identity or parent fields are filled.
        string St = "Error: " + Exception.Message;
        if ((int)(Options & TMonitorOptions.moSQLMonitor) != 0)
          AddStatement(St);
        if ((int)(Options & TMonitorOptions.moDBMonitor) != 0)
        {
          uint ID = 0;
          SendDBMonitorEvent(false, 16, St, null, "", null, true, Exception.Message, ref ID);
        }
        // OnSQL receives the exception itself as the sender.
        if (FOnSQLEvent != null)
          FOnSQLEvent(Exception, St, TDATraceFlag.tfError);
      }
    }

    protected internal void InternalCustomMessage(object Obj, [In] string Msg)
    {
      CheckActive();
      uint ID = default(uint);
      if (Active && (int)(TraceFlags & TDATraceFlags.tfMisc) != 0)
      {
        string St = Msg + GetObjectHandle(Obj);
        if ((int)(Options & TMonitorOptions.moSQLMonitor) != 0)
          AddStatement(St);
        if ((int)(Options & TMonitorOptions.moDBMonitor) != 0)
        {
          // Start and end are sent back to back. The local ID carries the identifier set by the
          // start call into the end call.
          SendDBMonitorEvent(true, 16, St, Obj, "", null, false, "", ref ID);
          SendDBMonitorEvent(false, 16, St, Obj, "", null, false, "", ref ID);
        }
        if (FOnSQLEvent != null)
          FOnSQLEvent(Obj, St, TDATraceFlag.tfMisc);
      }
    }

    protected internal void InternalObjectDestroyed(object Obj)
    {
      CheckActive();
      uint ID = default(uint);
      if (Active && (int)(TraceFlags & TDATraceFlags.tfObjDestroy) != 0)
      {
        // Only the object's name is used. Type 14 tells SendDBMonitorEvent to skip the parent
        // lookup.
        string St = "Object destroyed: " + Devart.Dac.Units.DASQLMonitor.GetObjectName(Obj);
        if ((int)(Options & TMonitorOptions.moSQLMonitor) != 0)
          AddStatement(St);
        if ((int)(Options & TMonitorOptions.moDBMonitor) != 0)
        {
          SendDBMonitorEvent(true, 14, St, Obj, "", null, false, "", ref ID);
          SendDBMonitorEvent(false, 14, St, Obj, "", null, false, "", ref ID);
        }
        if (FOnSQLEvent != null)
          FOnSQLEvent(Obj, St, TDATraceFlag.tfObjDestroy);
      }
    }

    protected internal void InternalPoolMessage(object Obj, [In] string Msg, bool WithCount, bool WithParams)
    {
      CheckActive();
      uint ID = default(uint);
      if (Active && (int)(TraceFlags & TDATraceFlags.tfPool) != 0)
      {
        string St = Msg;
        // For example, a pool holding 3 connections appends ". Pool has 3 connection(s)".
        if (WithCount)
          St = St + Devart.Dac.Units.CRFunctions._Format(". Pool has %d connection(s)", new object[] { (Obj as TCRLocalConnectionPool).PooledConnectionsCount });
        St = St + GetObjectHandle(Obj);
        if ((int)(Options & TMonitorOptions.moSQLMonitor) != 0)
          AddStatement(St);
        if ((int)(Options & TMonitorOptions.moDBMonitor) != 0)
        {
          string AttrStr;
          // With WithParams and a TCRConnectionPool, the pool's connection parameters go to the DB
          // monitor as attribute text.
          if (WithParams && Obj is TCRConnectionPool)
            AttrStr = (Obj as TCRConnectionPool).ConnectionParameters.AsString();
          else
            AttrStr = "";
          SendDBMonitorEvent(true, 15, St, Obj, AttrStr, null, false, "", ref ID);
          SendDBMonitorEvent(false, 15, St, Obj, AttrStr, null, false, "", ref ID);
        }
        if (FOnSQLEvent != null)
          FOnSQLEvent(Obj, St, TDATraceFlag.tfPool);
      }
    }

    [TMethodAttribute(4u)]
    public static void SQLPrepare(TCustomDASQLMonitor.MonitorFactory Self, object Obj, [In] string SQL, TDAParams Params, ref uint MessageID, bool BeforeEvent)
    {
      // With a monitor, the trimmed SQL goes to InternalSQLPrepare. Without one, a before event
      // still calls ShowDebug, so the debug form can appear with no monitor at all.
      TCustomDASQLMonitor Monitor = Self.GetMonitor();
      if (Monitor != null)
        Monitor.InternalSQLPrepare(Obj, SysUtils.TrimRight(SQL), Params, BeforeEvent, ref MessageID);
      else
        if (BeforeEvent)
          ShowDebug(Self, Obj, SysUtils.TrimRight(SQL), Params, "Prepare");
    }

    [TMethodAttribute(4u)]
    public static void SQLUnprepare(TCustomDASQLMonitor.MonitorFactory Self, object Obj, [In] string SQL, TDAParams Params, ref uint MessageID, bool BeforeEvent)
    {
      TCustomDASQLMonitor Monitor = Self.GetMonitor();
      if (Monitor != null)
        Monitor.InternalSQLUnprepare(Obj, SysUtils.TrimRight(SQL), Params, BeforeEvent, ref MessageID);
      else
        if (BeforeEvent)
          ShowDebug(Self, Obj, SysUtils.TrimRight(SQL), Params, "Unprepare");
    }

    [TMethodAttribute(4u)]
    public static void SQLExecute(TCustomDASQLMonitor.MonitorFactory Self, object Obj, [In] string SQL, TDAParams Params, [In] string Caption, ref uint MessageID, bool BeforeEvent)
    {
      TCustomDASQLMonitor Monitor = Self.GetMonitor();
      // Unlike prepare and unprepare, the SQL is forwarded untrimmed.
      if (Monitor != null)
        Monitor.InternalSQLExecute(Obj, SQL, Params, Caption, BeforeEvent, ref MessageID);
      else
      {
        string CapStr;
        if (Elrevia.Delphi.Units.System.CompareStrings(Caption, "") == 0)
          CapStr = "Execute";
        else
          CapStr = Caption;
        if (BeforeEvent)
          ShowDebug(Self, Obj, SQL, Params, CapStr);
      }
    }

    [TMethodAttribute(4u)]
    public static void DBConnect(TCustomDASQLMonitor.MonitorFactory Self, TCustomDAConnection Connection, ref uint MessageID, bool BeforeEvent)
    {
      TCustomDASQLMonitor Monitor = Self.GetMonitor();
      // This and the remaining forwarding methods act only when GetMonitor finds a monitor and
      // otherwise do nothing.
      Monitor?.InternalDBConnect(Connection, BeforeEvent, ref MessageID);
    }

    [TMethodAttribute(4u)]
    public static void DBDisconnect(TCustomDASQLMonitor.MonitorFactory Self, TCustomDAConnection Connection, ref uint MessageID, bool BeforeEvent)
    {
      TCustomDASQLMonitor Monitor = Self.GetMonitor();
      Monitor?.InternalDBDisconnect(Connection, BeforeEvent, ref MessageID);
    }

    [TMethodAttribute(4u)]
    public static void TRSavepoint(TCustomDASQLMonitor.MonitorFactory Self, object Obj, [In] string Savepoint, ref uint MessageID, bool BeforeEvent)
    {
      TCustomDASQLMonitor Monitor = Self.GetMonitor();
      Monitor?.InternalTRSavepoint(Obj, Savepoint, BeforeEvent, ref MessageID);
    }

    [TMethodAttribute(4u)]
    public static void TRRollbackToSavepoint(TCustomDASQLMonitor.MonitorFactory Self, object Obj, [In] string Savepoint, ref uint MessageID, bool BeforeEvent)
    {
      TCustomDASQLMonitor Monitor = Self.GetMonitor();
      Monitor?.InternalTRRollbackToSavepoint(Obj, Savepoint, BeforeEvent, ref MessageID);
    }

    [TMethodAttribute(4u)]
    public static void TRReleaseSavepoint(TCustomDASQLMonitor.MonitorFactory Self, object Obj, [In] string Savepoint, ref uint MessageID, bool BeforeEvent)
    {
      TCustomDASQLMonitor Monitor = Self.GetMonitor();
      Monitor?.InternalTRReleaseSavepoint(Obj, Savepoint, BeforeEvent, ref MessageID);
    }

    [TMethodAttribute(4u)]
    public static void TRCommitRetaining(TCustomDASQLMonitor.MonitorFactory Self, object Obj, ref uint MessageID, bool BeforeEvent)
    {
      TCustomDASQLMonitor Monitor = Self.GetMonitor();
      Monitor?.InternalTRCommitRetaining(Obj, BeforeEvent, ref MessageID);
    }

    [TMethodAttribute(4u)]
    public static void TRRollbackRetaining(TCustomDASQLMonitor.MonitorFactory Self, object Obj, ref uint MessageID, bool BeforeEvent)
    {
      TCustomDASQLMonitor Monitor = Self.GetMonitor();
      Monitor?.InternalTRRollbackRetaining(Obj, BeforeEvent, ref MessageID);
    }

    [TMethodAttribute(4u)]
    public static void DBError(TCustomDASQLMonitor.MonitorFactory Self, EDAError Exception)
    {
      TCustomDASQLMonitor Monitor = Self.GetMonitor();
      Monitor?.InternalDBError(Exception);
    }

    [TMethodAttribute(4u)]
    public static void CustomMessage(TCustomDASQLMonitor.MonitorFactory Self, object Obj, [In] string Msg)
    {
      TCustomDASQLMonitor Monitor = Self.GetMonitor();
      Monitor?.InternalCustomMessage(Obj, Msg);
    }

    [TMethodAttribute(4u)]
    public static void ObjectDestroyed(TCustomDASQLMonitor.MonitorFactory Self, object Obj)
    {
      TCustomDASQLMonitor Monitor = Self.GetMonitor();
      Monitor?.InternalObjectDestroyed(Obj);
    }

    [TMethodAttribute(4u)]
    public static void PoolMessage(TCustomDASQLMonitor.MonitorFactory Self, object Obj, [In] string Msg, bool WithCount, [System.Runtime.InteropServices.DefaultParameterValueAttribute(false)] bool WithParams)
    {
      TCustomDASQLMonitor Monitor = Self.GetMonitor();
      Monitor?.InternalPoolMessage(Obj, Msg, WithCount, WithParams);
    }

    [TMethodAttribute(4u)]
    public static bool HasMonitor(TCustomDASQLMonitor.MonitorFactory Self)
    {
      // The same null test every forwarding method makes.
      bool Result = Self.GetMonitor() != null;
      return Result;
    }

    [TMethodAttribute(4u)]
    public static string GetParam(TCustomDASQLMonitor.MonitorFactory Self, TDAParam Param, ref TMsgSQLParam SQLParam)
    {
      string Result;
      // The factory's virtual formatters decide the type, direction and value text, so a subclass
      // factory changes both SQLParam and the returned line.
      string ParamDataType = Self.GetParamDataType(Param);
      string ParamParamType = Self.GetParamParamType(Param);
      string ParamValue = Self.GetParamValue(Param);
      SQLParam.Name = Param.Name;
      SQLParam.DataType = ParamDataType;
      SQLParam.ParamType = ParamParamType;
      SQLParam.Value = ParamValue;
      // The line starts with ":" and the name. Type and direction are joined with "," inside the
      // parentheses, and the value follows ")" joined by "=".
      Result = ":" + Param.Name + "(" + Devart.Dac.Units.DASQLMonitor.ConcatWith(new string[] { ParamDataType, ParamParamType }, ",") + Devart.Dac.Units.DASQLMonitor.ConcatWith(new string[] { ")", ParamValue }, "=");
      return Result;
    }

    [TMethodAttribute(4u)]
    public static string GetParams(TCustomDASQLMonitor.MonitorFactory Self, TDAParams Params, ref TMsgSQLParam[] SQLParams)
    {
      int I;
      string Result = "";
      // A null Params leaves SQLParams untouched and returns an empty string.
      if (Params != null)
      {
        int Count = Params.Count;
        // The array is resized to Params.Count, keeping existing entries up to that count. For
        // example, a 5-element array with 3 parameters keeps its first 3 entries.
        TMsgSQLParam[] NewParams = new TMsgSQLParam[Count < 0 ? 0 : Count];
        if (Count > 0 && SQLParams != null)
          Array.Copy(SQLParams, NewParams, SQLParams.Length > Count ? Count : SQLParams.Length);
        SQLParams = NewParams;
        int Last = Params.Count - 1;
        // Each line ends in " \r\n", which callers trim after the last one.
        for (I = 0; I <= Last; I++)
          Result = Result + GetParam(Self, Params[I], ref SQLParams[I]) + " \r\n";
      }
      return Result;
    }

    [TMethodAttribute(4u)]
    public static string GetParams(TCustomDASQLMonitor.MonitorFactory Self, TDAParams Params)
    {
      string Result;
      TMsgSQLParam[] SQLParams = null;
      // Only the text is returned, and the filled parameter array is discarded.
      Result = GetParams(Self, Params, ref SQLParams);
      return Result;
    }

    [TMethodAttribute(4u)]
    public static void ShowDebug(TCustomDASQLMonitor.MonitorFactory Self, object Obj, [In] string SQL, TDAParams Params, [In] string Caption)
    {
      // The form opens only through this hook. An Obj that is not a component reaches it as null.
      if (Devart.Dac.Units.DASQLMonitor.ShowDebugFormProc != null)
        Devart.Dac.Units.DASQLMonitor.ShowDebugFormProc(Self, Obj as System.ComponentModel.Component, SQL, Params, Caption);
    }

    public TCustomDASQLMonitor(System.ComponentModel.Component AOwner)
    {
      TComponentHelper.Create(this, AOwner);
      FActive = false;
      // Defaults: moDialog, moSQLMonitor, moDBMonitor and moCustom are on, and moHandled is off.
      // Every flag tested in this class is on except tfObjDestroy and tfPool.
      FOptions = TMonitorOptions.moDialog | TMonitorOptions.moSQLMonitor | TMonitorOptions.moDBMonitor | TMonitorOptions.moCustom;
      FTraceFlags = TDATraceFlags.tfQPrepare | TDATraceFlags.tfQExecute | TDATraceFlags.tfError | TDATraceFlags.tfConnect | TDATraceFlags.tfTransact | TDATraceFlags.tfMisc | TDATraceFlags.tfParams;
      // True, so a monitor read from a stream activates in Loaded unless a false value was read.
      FStreamedActive = true;
      FDBMonitorOptions = new TDBMonitorOptions();
      SetMonitor();
      // With the default options, activating here registers the client and starts the DB monitor
      // client immediately.
      if (NeedAutoActivate())
        Active = true;
    }

    public virtual void Dispose()
    {
      if (!Disposed_)
      {
        // Deactivates first, so registration and the DB client are released while DBMonitorOptions
        // still exists.
        Active = false;
        FDBMonitorOptions.Free();
        base.Dispose();
        Disposed_ = true;
      }
    }

    [System.ComponentModel.BrowsableAttribute(false)]
    public bool Active
    {
      get { return FActive; }
      // During reading, the getter returns FActive, which may lag behind the value just assigned.
      set { SetActive(value); }
    }

    [System.ComponentModel.BrowsableAttribute(false)]
    public TDATraceFlags TraceFlags
    {
      get { return FTraceFlags; }
      set { FTraceFlags = value; }
    }

    [System.ComponentModel.BrowsableAttribute(false)]
    public TMonitorOptions Options
    {
      get { return FOptions; }
      set { SetOptions(value); }
    }

    /// <summary>
    /// The client receives these values when StartDBMonitor runs, on activation or when moDBMonitor
    /// is turned on.
    /// </summary>
    [System.ComponentModel.BrowsableAttribute(false)]
    public TDBMonitorOptions DBMonitorOptions
    {
      get { return FDBMonitorOptions; }
      set { SetDBMonitorOptions(value); }
    }

    /// <summary>
    /// Synchronized locks on the instance, as do the setter and the event accessors, so handler
    /// changes are serialized.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TOnSQLEvent get_OnSQL()
    {
      return FOnSQLEvent;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnSQL(TOnSQLEvent Value)
    {
      FOnSQLEvent = Value;
    }

    /// <summary>
    /// Holds a single handler. Add overwrites the previous one, and remove clears it only if the
    /// given delegate is the current one. For example, removing a handler that was already replaced
    /// leaves the newer one in place.
    /// </summary>
    [System.ComponentModel.BrowsableAttribute(false)]
    public event TOnSQLEvent OnSQL
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        set_OnSQL(value);
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        if ((object)get_OnSQL() == (object)value)
          set_OnSQL(null);
      }
    }

    [return: TComponentName]
    protected internal string GetName()
    {
      // Name, Tag and most component methods below delegate to TComponentHelper with this instance
      // as the target.
      return TComponentHelper.GetName(this);
    }

    [SpecialName]
    [return: TComponentName]
    public string get_Name()
    {
      return GetName();
    }

    protected internal virtual void SetName([In] [TComponentName] string NewName)
    {
      TComponentHelper.SetName(this, NewName);
    }

    void Elrevia.Vcl.IComponentHost.SetName(string NewName)
    {
      // Explicit interface members call the protected virtual versions, so a subclass override is
      // what the host reaches.
      this.SetName(NewName);
    }

    [SpecialName]
    public void set_Name([In] [TComponentName] string NewName)
    {
      SetName(NewName);
    }

    public bool stored_Name()
    {
      return TComponentHelper.stored_Name(this);
    }

    [return: Variant]
    protected internal object GetTag()
    {
      return TComponentHelper.GetTag(this);
    }

    [Variant]
    [System.ComponentModel.BrowsableAttribute(true)]
    public object Tag
    {
      [return: Variant]
      get { return GetTag(); }
      [param: Variant]
      set { SetTag(value); }
    }

    protected internal void SetTag([Variant] object Value)
    {
      TComponentHelper.SetTag(this, Value);
    }

    protected internal void ChangeName([In] [TComponentName] string NewName)
    {
      TComponentHelper.ChangeName(this, NewName);
    }

    protected internal virtual void DefineProperties(TFiler Filer)
    {
      TComponentHelper.DefineProperties(this, Filer);
    }

    void Elrevia.Vcl.IPersistentObject.DefineProperties(TFiler Filer)
    {
      this.DefineProperties(Filer);
    }

    protected internal virtual void GetChildren(TGetChildProc Proc, System.ComponentModel.Component Root)
    {
      TComponentHelper.GetChildren(this, Proc, Root);
    }

    void Elrevia.Vcl.IComponentHost.GetChildren(TGetChildProc Proc, System.ComponentModel.Component Root)
    {
      this.GetChildren(Proc, Root);
    }

    protected internal virtual System.ComponentModel.Component GetChildOwner()
    {
      return TComponentHelper.GetChildOwner(this);
    }

    System.ComponentModel.Component Elrevia.Vcl.IComponentHost.GetChildOwner()
    {
      return this.GetChildOwner();
    }

    protected internal virtual System.ComponentModel.Component GetChildParent()
    {
      return TComponentHelper.GetChildParent(this);
    }

    System.ComponentModel.Component Elrevia.Vcl.IComponentHost.GetChildParent()
    {
      return this.GetChildParent();
    }

    protected internal virtual System.MarshalByRefObject GetOwner()
    {
      return TComponentHelper.GetOwner(this);
    }

    System.MarshalByRefObject Elrevia.Vcl.IPersistentObject.GetOwner()
    {
      return this.GetOwner();
    }

    protected internal TComponentSite GetSiteObject()
    {
      return TComponentHelper.GetSiteObject(this);
    }

    protected internal void HandleDisposed(object Sender, System.EventArgs Args)
    {
      TComponentHelper.HandleDisposed(this, Sender, Args);
    }

    protected internal virtual void Notification(System.ComponentModel.Component AComponent, TOperation Operation)
    {
      TComponentHelper.Notification(this, AComponent, Operation);
    }

    void Elrevia.Vcl.IComponentHost.Notification(System.ComponentModel.Component AComponent, TOperation Operation)
    {
      this.Notification(AComponent, Operation);
    }

    protected internal virtual void PaletteCreated()
    {
      TComponentHelper.PaletteCreated(this);
    }

    void Elrevia.Vcl.IComponentHost.PaletteCreated()
    {
      this.PaletteCreated();
    }

    protected internal virtual void ReadState(TReader Reader)
    {
      TComponentHelper.ReadState(this, Reader);
    }

    void Elrevia.Vcl.IComponentHost.ReadState(TReader Reader)
    {
      this.ReadState(Reader);
    }

    protected internal void SetAncestor(bool Value)
    {
      TComponentHelper.SetAncestor(this, Value);
    }

    protected internal void SetDesigning(bool Value, [System.Runtime.InteropServices.DefaultParameterValueAttribute(true)] bool SetChildren)
    {
      TComponentHelper.SetDesigning(this, Value, SetChildren);
    }

    protected internal void SetInline(bool Value)
    {
      TComponentHelper.SetInline(this, Value);
    }

    protected internal void SetDesignInstance(bool Value)
    {
      TComponentHelper.SetDesignInstance(this, Value);
    }

    protected internal virtual void SetChildOrder(System.ComponentModel.Component Child, int Order)
    {
      TComponentHelper.SetChildOrder(this, Child, Order);
    }

    void Elrevia.Vcl.IComponentHost.SetChildOrder(System.ComponentModel.Component Child, int Order)
    {
      this.SetChildOrder(Child, Order);
    }

    protected internal virtual void Updating()
    {
      TComponentHelper.Updating(this);
    }

    void Elrevia.Vcl.IComponentHost.Updating()
    {
      this.Updating();
    }

    protected internal virtual void Updated()
    {
      TComponentHelper.Updated(this);
    }

    void Elrevia.Vcl.IComponentHost.Updated()
    {
      this.Updated();
    }

    protected internal virtual void ValidateRename(System.ComponentModel.Component AComponent, [In] string CurName, [In] string NewName)
    {
      TComponentHelper.ValidateRename(this, AComponent, CurName, NewName);
    }

    void Elrevia.Vcl.IComponentHost.ValidateRename(System.ComponentModel.Component AComponent, string CurName, string NewName)
    {
      this.ValidateRename(AComponent, CurName, NewName);
    }

    protected internal virtual void ValidateContainer(System.ComponentModel.Component AComponent)
    {
      TComponentHelper.ValidateContainer(this, AComponent);
    }

    void Elrevia.Vcl.IComponentHost.ValidateContainer(System.ComponentModel.Component AComponent)
    {
      this.ValidateContainer(AComponent);
    }

    protected internal virtual void ValidateInsert(System.ComponentModel.Component AComponent)
    {
      TComponentHelper.ValidateInsert(this, AComponent);
    }

    void Elrevia.Vcl.IComponentHost.ValidateInsert(System.ComponentModel.Component AComponent)
    {
      this.ValidateInsert(AComponent);
    }

    protected internal virtual void WriteState(TWriter Writer)
    {
      TComponentHelper.WriteState(this, Writer);
    }

    void Elrevia.Vcl.IComponentHost.WriteState(TWriter Writer)
    {
      this.WriteState(Writer);
    }

    public void DestroyComponents()
    {
      TComponentHelper.DestroyComponents(this);
    }

    public void Destroying()
    {
      TComponentHelper.Destroying(this);
    }

    public virtual bool ExecuteAction(TBasicAction Action)
    {
      return TComponentHelper.ExecuteAction(this, Action);
    }

    public System.ComponentModel.Component FindComponent([In] string AName)
    {
      return TComponentHelper.FindComponent(this, AName);
    }

    public void FreeNotification(System.ComponentModel.Component AComponent)
    {
      TComponentHelper.FreeNotification(this, AComponent);
    }

    public void RemoveFreeNotification(System.ComponentModel.Component AComponent)
    {
      TComponentHelper.RemoveFreeNotification(this, AComponent);
    }

    public TComponentEnumerator GetEnumerator()
    {
      return TComponentHelper.GetEnumerator(this);
    }

    public virtual System.ComponentModel.Component GetParentComponent()
    {
      return TComponentHelper.GetParentComponent(this);
    }

    public virtual string GetNamePath()
    {
      return TComponentHelper.GetNamePath(this);
    }

    public virtual bool HasParent()
    {
      return TComponentHelper.HasParent(this);
    }

    public void InsertComponent(System.ComponentModel.Component AComponent)
    {
      TComponentHelper.InsertComponent(this, AComponent);
    }

    public void RemoveComponent(System.ComponentModel.Component AComponent)
    {
      TComponentHelper.RemoveComponent(this, AComponent);
    }

    public virtual void SetParentComponent(System.ComponentModel.Component Value)
    {
      TComponentHelper.SetParentComponent(this, Value);
    }

    public void SetSubComponent(bool IsSubComponent)
    {
      TComponentHelper.SetSubComponent(this, IsSubComponent);
    }

    public virtual bool UpdateAction(TBasicAction Action)
    {
      return TComponentHelper.UpdateAction(this, Action);
    }

    public bool IsImplementorOf([In] [IInterface] object I)
    {
      return TComponentHelper.IsImplementorOf(this, I);
    }

    public bool ReferenceInterface([In] [IInterface] object I, TOperation Operation)
    {
      return TComponentHelper.ReferenceInterface(this, I, Operation);
    }

    public static void ChangeComponentName(System.ComponentModel.Component Instance, [In] string NewName)
    {
      // Static helpers act on the component passed in, not on this instance.
      TComponentHelper.ChangeComponentName(Instance, NewName);
    }

    public static void SetComponentParent(System.ComponentModel.Component Instance, System.ComponentModel.Component Parent)
    {
      TComponentHelper.SetComponentParent(Instance, Parent);
    }

    protected internal virtual void AssignTo(System.MarshalByRefObject Dest)
    {
      // Copying between persistent objects goes through TPersistentHelper rather than the
      // component helper.
      TPersistentHelper.AssignTo(this, Dest);
    }

    void Elrevia.Vcl.IPersistentObject.AssignTo(System.MarshalByRefObject Dest)
    {
      this.AssignTo(Dest);
    }

    public virtual void Assign(System.MarshalByRefObject Source)
    {
      TPersistentHelper.Assign(this, Source);
    }

    public virtual IDesignerNotify GetRootDesigner()
    {
      return TPersistentHelper.GetRootDesigner(this);
    }

    public void Free()
    {
      // Object-level operations route through TObjectHelper.
      TObjectHelper.Free(this);
    }

    [return: TAliasTypeAttribute(typeof(ClassReference))]
    public ClassReference ClassType()
    {
      return TObjectHelper.ClassType(this);
    }

    [TMethodAttribute(4u)]
    public static string ClassName(TCustomDASQLMonitor.MonitorFactory Self)
    {
      // Class methods take a MonitorFactory as Self and query TObjectHelper about that class
      // reference rather than about an instance.
      return TObjectHelper.ClassName(Self);
    }

    [TMethodAttribute(4u)]
    public static bool ClassNameIs(TCustomDASQLMonitor.MonitorFactory Self, [In] string Name)
    {
      return TObjectHelper.ClassNameIs(Self, Name);
    }

    [TMethodAttribute(4u)]
    [return: TAliasTypeAttribute(typeof(ClassReference))]
    public static ClassReference ClassParent(TCustomDASQLMonitor.MonitorFactory Self)
    {
      return TObjectHelper.ClassParent(Self);
    }

    [TMethodAttribute(4u)]
    public static System.Type ClassInfo(TCustomDASQLMonitor.MonitorFactory Self)
    {
      return TObjectHelper.ClassInfo(Self);
    }

    [TMethodAttribute(4u)]
    public static bool InheritsFrom(TCustomDASQLMonitor.MonitorFactory Self, ClassReference AClass)
    {
      return TObjectHelper.InheritsFrom(Self, AClass);
    }

    [TMethodAttribute(4u)]
    public static System.Reflection.MemberInfo MethodAddress(TCustomDASQLMonitor.MonitorFactory Self, [In] string AName)
    {
      return TObjectHelper.MethodAddress(Self, AName);
    }

    [TMethodAttribute(4u)]
    public static string MethodName(TCustomDASQLMonitor.MonitorFactory Self, System.Reflection.MemberInfo ACode)
    {
      return TObjectHelper.MethodName(Self, ACode);
    }

    public object FieldAddress([In] string AName)
    {
      return TObjectHelper.FieldAddress(this, AName);
    }

    public void Dispatch(ref object Message)
    {
      TObjectHelper.Dispatch(this, ref Message);
    }

    static TCustomDASQLMonitor()
    {
      // Runs the DASQLMonitor unit's class constructor first, so that type's static state is set
      // up before any monitor code reads it.
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DASQLMonitor).TypeHandle);
    }
  }
}
