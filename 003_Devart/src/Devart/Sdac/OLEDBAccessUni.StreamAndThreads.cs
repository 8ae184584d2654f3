/*
 * Holds four pieces of the OLE DB access layer: a table-info record that carries a maximum
 * timestamp, a SQL lexer set up for bracket and double-quote identifiers, an ISequentialStream
 * adapter over either a blob or a stream, and a wrapper that moves a worker thread's events and
 * exceptions onto the thread that owns a hidden window. The stream adapter adds itself to a
 * caller-supplied list when built and removes itself on Dispose. In the thread wrapper,
 * DoPostEvent, DoSendEvent and DoException leave work in shared fields. DoTimer, started from the
 * window's message handler on each timer tick, hands that work to the event handlers and then
 * either rearms the timer or frees the wrapper. TOLEDBThreadWrapper only changes how exceptions
 * are stored, so that OLE DB error details survive until DoTimer reports them.
 */
#region Using directives

using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using System.Reflection;
using System.ComponentModel;
using Elrevia.Vcl;
using Elrevia.Delphi;
using Devart.Dac;

#endregion

namespace Devart.Sdac {
  [TUnitName("Devart.Sdac.OLEDBAccessUni")]
  public partial class TOLEDBTableInfo : TCRTableInfo {
    protected internal long FMaxTimestamp;
    [BrowsableAttribute(false)]
    public long MaxTimestamp {
      get { long result = FMaxTimestamp;
        return result;
      }
      set { FMaxTimestamp = value; }
    }

    /// <summary>
    /// Forces the unit-level class constructor to run before any instance exists, so the shared
    /// state that this type relies on is initialized.
    /// </summary>
    static TOLEDBTableInfo()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Devart.Sdac.Units.OLEDBAccessUni).TypeHandle);
    }

    public TOLEDBTableInfo(Devart.Dac.TCRTablesInfo Owner) : base(Owner) {
    }

  }

  [TUnitName("Devart.Sdac.MSParserUni")]
  public partial class TMSParser : TSQLParser {
    /// <summary>
    /// Accepts double quote (34), opening bracket (91) and closing bracket (93) as identifier
    /// delimiters, so both "name" and [name] lex as quoted identifiers.
    /// </summary>
    protected internal override bool IsIdentQuote(System.Char Ch) {
      bool result = Ch == 34 || Ch == 91 || Ch == 93;
      return result;
    }

    /// <summary>
    /// A bracketed identifier that opens with 91 must be closed by ']', not by the same character.
    /// Every other quote character is passed to the base scan unchanged and closes with itself.
    /// </summary>
    protected internal override void ToRightQuote(System.Char LeftQuote) {
      if (LeftQuote == 91) {
        base.ToRightQuote(']');
        return;
      }
      base.ToRightQuote(LeftQuote);
    }

    protected internal override void InitParser() {
      base.InitParser();
      // Replaces the clause table set by the base class with exactly seven lexem codes in fixed
      // positions. The copy keeps at most seven base entries, and the assignments below then
      // overwrite every slot.
      int[] clauses = new int[7];
      if (FClauses != null)
        Array.Copy(FClauses, clauses, FClauses.Length > 7 ? 7 : FClauses.Length);
      FClauses = clauses;
      FClauses[0] = 144;
      FClauses[1] = 114;
      FClauses[2] = 115;
      FClauses[3] = 131;
      FClauses[4] = 1001;
      FClauses[5] = 111;
      FClauses[6] = 1009;
      // The keyword table is shared at unit level. The static constructor makes sure that unit has
      // been initialized before this line reads it.
      FKeywordLexems = Devart.Sdac.Units.MSParserUni.MSKeywordLexems;
      CommentBegin = "/*";
      CommentEnd = "*/";
      DecSeparator = '.';
    }

    static TMSParser()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Devart.Sdac.Units.MSParserUni).TypeHandle);
    }

    public TMSParser([In] string Text) : base(Text) {
    }

    public TMSParser([In] Elrevia.Vcl.TStream Stream, [DefaultParameterValue(null)] System.Text.Encoding AEncoding) : base(Stream, AEncoding) {
    }

    public TMSParser() : base() {
    }

  }

  [TUnitName("Devart.Sdac.OLEDBAccessUni")]
  public partial class TOLEDBStream : ISequentialStream, IDisposable {
    /// <summary>
    /// Byte count reported by Size. InitStream takes it from the backing store, and each Write adds
    /// the number of bytes it was given.
    /// </summary>
    protected internal UInt32 FSize;
    protected internal Devart.Dac.TBlob FBlob;
    protected internal Elrevia.Vcl.TStream FStream;
    protected internal TStorageType FStorageType;
    protected internal TOLEDBOutputEncoding FOutputEncoding;
    /// <summary>
    /// Read/write cursor used only in blob mode. Stream mode relies on FStream.Position instead.
    /// </summary>
    protected internal UInt32 FPosInBlob;
    /// <summary>
    /// Optional registry that holds this object from InitStream until Dispose removes it.
    /// </summary>
    protected internal TList FStreamList;
    protected internal Boolean Disposed_;

    /// <summary>
    /// Reads the initial size from whichever store the constructor chose, so FStorageType and FBlob
    /// or FStream must already be set. A stream length is cast to 32 bits. Any other storage type
    /// reports an assertion failure.
    /// </summary>
    protected internal void InitStream(TList StreamList) {
      switch (FStorageType) {
        case TStorageType.stBlob:
          FSize = FBlob.Size;
          break;
        case TStorageType.stStream:
          FSize = (UInt32)FStream.Size;
          break;
        default:
          Elrevia.Delphi.Units.System.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\SqlServer\\Source\\OLEDBAccess.pas", 2750);
          break;
      }
      FStreamList = StreamList;
      if (FStreamList != null)
        FStreamList.Add(this);
    }

    #region ISequentialStream Members

    /// <summary>
    /// Follows the COM calling style: it returns 0 on success and an HRESULT when an exception
    /// occurs, so no exception reaches the caller. PreserveSig keeps the HRESULT as the return
    /// value instead of letting the runtime turn it into an exception.
    /// </summary>
    [PreserveSig]
    [return: HRESULT]
    public Int32 Read(IntPtr pv, Int32 cb, IntPtr pcbRead) {
      Int32 result;
      Int32 l;
      Int32 aBytesToRead;
      System.Byte[] s = default (System.Byte[]);
      try {
        switch (FStorageType) {
          case TStorageType.stBlob:
            // Clamps the request to the bytes left. Example: FSize 100, FPosInBlob 90, cb 64 gives
            // 10 bytes requested, and the cursor then moves by the count the blob actually
            // returned.
            aBytesToRead = Devart.Sdac.Units.OLEDBAccessUni.Min((Int32)(FSize - FPosInBlob), cb);
            l = (Int32)FBlob.Read(FPosInBlob, (UInt32)aBytesToRead, pv);
            FPosInBlob += (UInt32)l;
            break;
          case TStorageType.stStream:
            // The number of bytes left is measured from the stream's own position. The buffer is
            // sized to cb, but only aBytesToRead bytes are requested, and only the l bytes read
            // are copied to pv.
            aBytesToRead = Devart.Sdac.Units.OLEDBAccessUni.Min((Int32)((Int32)FSize - FStream.Position), cb);
            s = new System.Byte[cb < 0 ? 0 : cb];
            l = FStream.Read(ref s, aBytesToRead);
            Marshal.Copy(s, 0, pv, l);
            break;
          default:
            Elrevia.Delphi.Units.System.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\SqlServer\\Source\\OLEDBAccess.pas", 2804);
            l = 0;
            break;
        }
        // pcbRead may be a null pointer when the caller does not want the byte count.
        if (pcbRead != IntPtr.Zero)
          Marshal.WriteInt32(pcbRead, l);
        result = 0;
      }
      catch (Exception _exception) {
        // Unwraps throws of non-Exception objects. ExceptObject is set only while the HRESULT is
        // computed and is cleared afterwards.
        object E = _exception is RuntimeWrappedException ? ((RuntimeWrappedException)_exception).WrappedException : _exception;
        Elrevia.Delphi.Units.System.ExceptObject = E;
        result = Marshal.GetHRForException(_exception);
        Elrevia.Delphi.Units.System.ExceptObject = null;
      }
      return result;
    }

    /// <summary>
    /// In blob mode this writes at the cursor and then advances it. In stream mode it writes at the
    /// stream's current position. In both cases it reports all cb bytes as written.
    /// </summary>
    [PreserveSig]
    [return: HRESULT]
    public Int32 Write(IntPtr pv, Int32 cb, IntPtr pcbWritten) {
      Int32 result;
      System.Byte[] s = default (System.Byte[]);
      try {
        switch (FStorageType) {
          case TStorageType.stBlob:
            FBlob.Write(FPosInBlob, (UInt32)cb, pv);
            FPosInBlob += (UInt32)cb;
            break;
          case TStorageType.stStream:
            s = new System.Byte[cb < 0 ? 0 : cb];
            Marshal.Copy(pv, s, 0, cb);
            FStream.Write(s, cb);
            break;
          default:
            Elrevia.Delphi.Units.System.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\SqlServer\\Source\\OLEDBAccess.pas", 2842);
            break;
        }
        // Size grows by cb for every successful call, whatever the storage type. Example: Size 10
        // followed by a 5-byte write gives 15.
        FSize += (UInt32)cb;
        if (pcbWritten != IntPtr.Zero)
          Marshal.WriteInt32(pcbWritten, cb);
        result = 0;
      }
      catch (Exception _exception) {
        object E = _exception is RuntimeWrappedException ? ((RuntimeWrappedException)_exception).WrappedException : _exception;
        Elrevia.Delphi.Units.System.ExceptObject = E;
        result = Marshal.GetHRForException(_exception);
        Elrevia.Delphi.Units.System.ExceptObject = null;
      }
      return result;
    }

    #endregion

    static TOLEDBStream()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Devart.Sdac.Units.OLEDBAccessUni).TypeHandle);
    }

    public TOLEDBStream() {
    }

    #region IDisposable Members

    /// <summary>
    /// Unregisters only once, because Disposed_ blocks a second removal. The blob or stream it
    /// wraps is not freed here.
    /// </summary>
    public virtual void Dispose() {
      if (!Disposed_) {
        if (FStreamList != null)
          FStreamList.Remove(this);
        Disposed_ = true;
      }
    }

    #endregion

    /// <summary>
    /// The cursor starts at 0, so the first read or write works from the start of the blob.
    /// </summary>
    public TOLEDBStream(Devart.Dac.TBlob Blob, TList StreamList) : base() {
      FBlob = Blob;
      FStorageType = TStorageType.stBlob;
      FPosInBlob = 0;
      InitStream(StreamList);
    }

    /// <summary>
    /// Output encoding defaults to UTF-8. The stream's position is left as it is, so reads and
    /// writes begin wherever the stream currently stands.
    /// </summary>
    public TOLEDBStream(Elrevia.Vcl.TStream Stream, TList StreamList) : base() {
      FStream = Stream;
      FStorageType = TStorageType.stStream;
      FOutputEncoding = TOLEDBOutputEncoding.oeUTF8;
      InitStream(StreamList);
    }

    [BrowsableAttribute(false)]
    public UInt32 Size {
      get { UInt32 result = FSize;
        return result;
      }
    }

    [BrowsableAttribute(false)]
    public TOLEDBOutputEncoding OutputEncoding {
      get { TOLEDBOutputEncoding result = FOutputEncoding;
        return result;
      }
      set { FOutputEncoding = value; }
    }

    public void Free() {
      TObjectHelper.Free(this);
    }

    [return: TAliasType(typeof(ClassReference))]
    public ClassReference ClassType() {
      return TObjectHelper.ClassType(this);
    }

    /// <summary>
    /// These class-level helpers forward to TObjectHelper with the supplied class reference instead
    /// of an instance.
    /// </summary>
    [TMethod(4)]
    public static string ClassName(OLEDBStreamFactory Self) {
      return TObjectHelper.ClassName(Self);
    }

    [TMethod(4)]
    public static Boolean ClassNameIs(OLEDBStreamFactory Self, [In] string Name) {
      return TObjectHelper.ClassNameIs(Self, Name);
    }

    [TMethod(4)]
    [return: TAliasType(typeof(ClassReference))]
    public static ClassReference ClassParent(OLEDBStreamFactory Self) {
      return TObjectHelper.ClassParent(Self);
    }

    [TMethod(4)]
    public static Type ClassInfo(OLEDBStreamFactory Self) {
      return TObjectHelper.ClassInfo(Self);
    }

    [TMethod(4)]
    public static Boolean InheritsFrom(OLEDBStreamFactory Self, ClassReference AClass) {
      return TObjectHelper.InheritsFrom(Self, AClass);
    }

    [TMethod(4)]
    public static MemberInfo MethodAddress(OLEDBStreamFactory Self, [In] string AName) {
      return TObjectHelper.MethodAddress(Self, AName);
    }

    [TMethod(4)]
    public static string MethodName(OLEDBStreamFactory Self, MemberInfo ACode) {
      return TObjectHelper.MethodName(Self, ACode);
    }

    public object FieldAddress([In] string AName) {
      return TObjectHelper.FieldAddress(this, AName);
    }

    public void Dispatch(ref object Message) {
      TObjectHelper.Dispatch(this, ref Message);
    }

  }

  [TUnitName("Devart.Sdac.OLEDBAccessUni")]
  public partial class TOLEDBThreadWrapper : TCRThreadWrapper {
    /// <summary>
    /// For an EOLEDBError it stores a new EOLEDBError built from the error code and message and
    /// then completed by Assign. DoTimer therefore reports the OLE DB error type and its details,
    /// not a plain Exception that carries only the message. A second exception arriving before
    /// DoTimer clears the first reports an assertion failure.
    /// </summary>
    protected internal override void DoException(System.Exception E) {
      if ((E is EOLEDBError)) {
        if (FException != null)
          Elrevia.Delphi.Units.System.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\SqlServer\\Source\\OLEDBAccess.pas", 2708);
        FException = new EOLEDBError((E as EOLEDBError).ErrorCode, (E as EOLEDBError).Message);
        (FException as EOLEDBError).Assign(E as EOLEDBError);
        return;
      }
      base.DoException(E);
    }

    static TOLEDBThreadWrapper()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Devart.Sdac.Units.OLEDBAccessUni).TypeHandle);
    }

    public TOLEDBThreadWrapper(TCRThread.ThreadFactory ThreadClass, Boolean CreateSuspended) : base(ThreadClass, CreateSuspended) {
    }

  }

  [TUnitName("Devart.Sdac.CRThreadUni")]
  public partial class TCRThreadWrapper : IDisposable {
    /// <summary>
    /// Nonzero only while the timer is armed. SetTimer expects zero, and KillTimer sets it back to
    /// zero.
    /// </summary>
    protected internal UInt32 FTimerID;
    protected internal TCRThread FThread;
    protected internal TCRThreadEvent FOnPostEvent;
    protected internal TCRThreadEvent FOnSendEvent;
    protected internal TCRThreadExceptionEvent FOnException;
    protected internal TCRThreadTerminateEvent FOnTerminate;
    /// <summary>
    /// Thread-safe queue of posted events, which DoTimer drains in arrival order. It is null only
    /// after Dispose.
    /// </summary>
    protected internal TThreadList FEvents;
    /// <summary>
    /// Holds at most one pending exception, stored by DoException and consumed and cleared by
    /// DoTimer.
    /// </summary>
    protected internal System.Exception FException;
    protected internal TCRThreadState FThreadState;
    protected internal Boolean FFreeOnTerminate;
    /// <summary>
    /// Set while DoTimer runs. It blocks re-entry, and it makes a Dispose that arrives meanwhile
    /// defer itself through FDestroyAfterTimer.
    /// </summary>
    protected internal Boolean FDoTimerProcessing;
    /// <summary>
    /// Set by Dispose before it calls Terminate, so a Dispose reached again during that shutdown
    /// returns without acting.
    /// </summary>
    protected internal Boolean FLockDestroy;
    protected internal Boolean FDestroyAfterTimer;
    /// <summary>
    /// Single-slot handoff: DoSendEvent puts an event here and blocks on FSendEventProcessed until
    /// DoTimer has run the handler and signalled.
    /// </summary>
    protected internal object FSendEvent;
    protected internal TEvent FSendEventProcessed;
    protected internal UInt32 FWindowHandle;
    protected internal Boolean Disposed_;

    /// <summary>
    /// Only message 275 runs DoTimer. Exceptions from it go to the application's handler, or to
    /// ShowException when no handler is set, and are not rethrown, so message dispatch continues.
    /// Every other message goes to the default window procedure.
    /// </summary>
    protected internal void WndProc(ref TMessage Msg) {
      if (Msg.Msg == 275) {
        try {
          DoTimer();
        }
        catch (Exception _exception) {
          System.Exception E = _exception;
          Elrevia.Delphi.Units.System.ExceptObject = E;
          if (Elrevia.Vcl.Units.Classes.ApplicationHandleException != null) {
            Elrevia.Vcl.Units.Classes.ApplicationHandleException(E);
          } else {
            Elrevia.Vcl.Units.SysUtils.ShowException(E, IntPtr.Zero);
          }
          Elrevia.Delphi.Units.System.ExceptObject = null;
        }
      }
      else {
        Msg.Result = Elrevia.Vcl.Units.Windows.DefWindowProc(FWindowHandle, (UInt32)Msg.Msg, Msg.WParam, Msg.LParam);
      }
    }

    /// <summary>
    /// Arms timer ID 1 on the hidden window with a 10 ms interval. The expression gives -1 when an
    /// ID came back and 0 otherwise, so Win32Check reports the OS error only when the call failed.
    /// </summary>
    protected internal void SetTimer() {
      if (FTimerID != 0)
        Elrevia.Delphi.Units.System.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\SqlServer\\Source\\CRThread.pas", 384);
      FTimerID = Elrevia.Vcl.Units.Windows.SetTimer(FWindowHandle, 1, 10, null);
      Elrevia.Vcl.Units.SysUtils.Win32Check((LongBool)(-(FTimerID != 0 ? 1 : 0)));
    }

    /// <summary>
    /// Does nothing when no timer is armed, so calling it twice is harmless.
    /// </summary>
    protected internal void KillTimer() {
      if (FTimerID != 0) {
        Elrevia.Vcl.Units.Windows.KillTimer(FWindowHandle, 1);
        FTimerID = 0;
      }
    }

    /// <summary>
    /// The flag and the early KillTimer keep a tick from re-entering while handlers run. The order
    /// is: a pending send first, which releases its blocked sender, then posted events, then the
    /// pending exception, then the termination notice.
    /// </summary>
    protected internal void DoTimer() {
      if (!FDoTimerProcessing) {
        FDoTimerProcessing = true;
        KillTimer();
        try {
          if (FSendEvent != null) {
            try {
              if (FOnSendEvent != null) {
                FOnSendEvent(this, FSendEvent);
              }
            }
            finally {
              FSendEvent = null;
              // Signalled in finally, so the thread waiting in DoSendEvent is released even if the
              // handler throws.
              FSendEventProcessed.SetEvent();
            }
          }
          if (FEvents != null) {
            // The list stays locked for the whole drain, so DoPostEvent calls from other threads
            // wait until the queue is empty.
            TList eventList = FEvents.LockList();
            try {
              while (eventList.Count > 0) {
                try {
                  if (FOnPostEvent != null) {
                    FOnPostEvent(this, eventList[0]);
                  }
                }
                catch (Exception _exception) {
                  System.Exception e = _exception;
                  Elrevia.Delphi.Units.System.ExceptObject = e;
                  if (Elrevia.Vcl.Units.Classes.ApplicationHandleException != null) {
                    Elrevia.Vcl.Units.Classes.ApplicationHandleException(e);
                  } else {
                    Elrevia.Vcl.Units.SysUtils.ShowException(e, IntPtr.Zero);
                  }
                  Elrevia.Delphi.Units.System.ExceptObject = null;
                }
                finally { 
                  // The event is removed in finally, so a handler that throws does not cause the
                  // same event to be run again.
                  eventList.Delete(0);
                }
              }
            }
            finally { 
              FEvents.UnlockList();
            }
          }
          if (FException != null) {
            try {
              // handled starts as true. An OnException handler can set it to false, and the
              // exception is then freed instead of being reported.
              Boolean handled = true;
              if (FOnException != null) {
                FOnException(this, FException, ref handled);
              }
              if (ThreadState == TCRThreadState.tsFinished && FOnTerminate != null) {
                FOnTerminate(this);
              }
              if (handled) {
                try {
                  // Throwing and catching at once turns the stored exception into a thrown one
                  // before it is passed to the application handler or ShowException.
                  throw FException;
                }
                catch (Exception _exception) {
                  object e = _exception is RuntimeWrappedException ? ((RuntimeWrappedException)_exception).WrappedException : _exception;
                  Elrevia.Delphi.Units.System.ExceptObject = e;
                  if (Elrevia.Vcl.Units.Classes.ApplicationHandleException != null) {
                    Elrevia.Vcl.Units.Classes.ApplicationHandleException(FException);
                  } else {
                    Elrevia.Vcl.Units.SysUtils.ShowException(FException, IntPtr.Zero);
                  }
                  Elrevia.Delphi.Units.System.ExceptObject = null;
                }
              }
              else {
                TObjectHelper.Free(FException);
              }
            }
            finally { 
              FException = null;
            }
          }
          else if (ThreadState == TCRThreadState.tsFinished && FOnTerminate != null) {
            FOnTerminate(this);
          }
        }
        finally { 
          FDoTimerProcessing = false;
          // The wrapper frees itself if the thread has finished and FreeOnTerminate is set, or if
          // Dispose came in during this pass. Otherwise the timer is rearmed, so polling carries
          // on every 10 ms.
          if (ThreadState == TCRThreadState.tsFinished && FFreeOnTerminate || FDestroyAfterTimer) {
            Free();
          }
          else {
            SetTimer();
          }
        }
      }
    }

    /// <summary>
    /// Appends to the shared queue, which DoTimer drains on a later tick. The queue must still
    /// exist, so this must not be called after Dispose.
    /// </summary>
    protected internal virtual void DoPostEvent(object Event) {
      if (FEvents == null) {
        Elrevia.Delphi.Units.System.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\SqlServer\\Source\\CRThread.pas", 349);
      }
      FEvents.Add(Event);
    }

    /// <summary>
    /// Blocks the caller with no timeout until DoTimer has handled the event. The event object is
    /// manual-reset, so it is reset here for the next send. A call made on the thread that runs the
    /// window's messages would wait forever, because DoTimer runs from that window.
    /// </summary>
    protected internal virtual void DoSendEvent(object Event) {
      FSendEvent = Event;
      Elrevia.Vcl.Units.Windows.WaitForSingleObject(FSendEventProcessed.Handle, Elrevia.Vcl.Units.Windows.INFINITE);
      FSendEventProcessed.ResetEvent();
    }

    /// <summary>
    /// Keeps only the message in a new Exception, so the original exception's type and stack trace
    /// are lost. Only one exception may be pending at a time.
    /// </summary>
    protected internal virtual void DoException(System.Exception E) {
      if (FException != null)
        Elrevia.Delphi.Units.System.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\SqlServer\\Source\\CRThread.pas", 366);
      FException = new System.Exception(E.Message);
    }

    /// <summary>
    /// Marks the thread as finished. Reaching this when the state is already finished reports an
    /// assertion failure.
    /// </summary>
    protected internal void DoTerminate() {
      if (FThreadState == TCRThreadState.tsFinished)
        Elrevia.Delphi.Units.System.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\SqlServer\\Source\\CRThread.pas", 372);
      FThreadState = TCRThreadState.tsFinished;
    }

    /// <summary>
    /// The timer is armed and the wrapper is registered in the unit-wide ThreadList before the
    /// thread is created, so DoTimer can deliver the thread's work from then on. The thread comes
    /// from the factory and receives this wrapper.
    /// </summary>
    public TCRThreadWrapper(TCRThread.ThreadFactory ThreadClass, Boolean CreateSuspended) : base() {
      FThreadState = TCRThreadState.tsSuspended;
      FEvents = new TThreadList();
      FSendEventProcessed = new TEvent(IntPtr.Zero, true, false, "", false);
      FWindowHandle = Devart.Sdac.Units.CRThreadUni.AllocateHWnd(new TWndMethod(WndProc));
      if (FWindowHandle == 0)
        Elrevia.Delphi.Units.System.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\SqlServer\\Source\\CRThread.pas", 264);
      SetTimer();
      Devart.Sdac.Units.CRThreadUni.ThreadList.Add(this);
      FThread = ThreadClass.CreateInstance(this) as TCRThread;
      if (!CreateSuspended) {
        Resume();
      }
    }

    #region IDisposable Members

    /// <summary>
    /// If DoTimer is running, teardown is deferred and DoTimer frees the wrapper when it ends.
    /// Otherwise, unless FreeOnTerminate is set, the thread is terminated and joined first. Then
    /// the thread, queue, timer, registration, window and send event are released in that order.
    /// </summary>
    public virtual void Dispose() {
      if (!Disposed_ && !FLockDestroy) {
        if (FDoTimerProcessing) {
          FDestroyAfterTimer = true;
        }
        else {
          if (!FFreeOnTerminate) {
            FLockDestroy = true;
            Terminate();
          }
          FThread.Free(); FThread = null;
          FEvents.Free(); FEvents = null;
          KillTimer();
          Devart.Sdac.Units.CRThreadUni.ThreadList.Remove(this);
          Elrevia.Vcl.Units.WinUtils.DeallocateHWnd(FWindowHandle); FWindowHandle = 0;
          FSendEventProcessed.Free();
          Disposed_ = true;
        }
      }
    }

    #endregion

    /// <summary>
    /// Acts only from the suspended state. It waits on the thread's start event, so it returns only
    /// after the thread has started.
    /// </summary>
    public void Resume() {
      if (ThreadState == TCRThreadState.tsSuspended) {
        FThreadState = TCRThreadState.tsExecuting;
        Thread.Resume();
        Elrevia.Vcl.Units.Windows.WaitForSingleObject(Thread.FStartEvent.Handle, Elrevia.Vcl.Units.Windows.INFINITE);
      }
    }

    /// <summary>
    /// The action depends on the state. Executing: mark as terminating, wait for the thread to
    /// start, ask it to stop, release any sender blocked on FSendEventProcessed, then join and
    /// drain. Finished: drain only. Suspended or terminating: report an assertion failure.
    /// </summary>
    public void Terminate() {
      switch (FThreadState) {
        case TCRThreadState.tsSuspended:
        case TCRThreadState.tsTerminating:
          Elrevia.Delphi.Units.System.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\SqlServer\\Source\\CRThread.pas", 330);
          break;
        case TCRThreadState.tsExecuting:
          FThreadState = TCRThreadState.tsTerminating;
          Elrevia.Vcl.Units.Windows.WaitForSingleObject(Thread.FStartEvent.Handle, Elrevia.Vcl.Units.Windows.INFINITE);
          Thread.Terminate();
          FSendEventProcessed.SetEvent();
          WaitFor();
          break;
        case TCRThreadState.tsFinished:
          DoTimer();
          break;
      }
    }

    /// <summary>
    /// Blocks on the thread only while it is executing or terminating. It then runs DoTimer once,
    /// so the remaining events, any exception and the termination notice are delivered on the
    /// calling thread.
    /// </summary>
    public void WaitFor() {
      if (ThreadState == TCRThreadState.tsExecuting || ThreadState == TCRThreadState.tsTerminating) {
        Thread.WaitFor();
      }
      DoTimer();
    }

    [BrowsableAttribute(false)]
    public TCRThread Thread {
      get { TCRThread result = FThread;
        return result;
      }
    }

    [BrowsableAttribute(false)]
    public Boolean FreeOnTerminate {
      get { Boolean result = FFreeOnTerminate;
        return result;
      }
      set { FFreeOnTerminate = value; }
    }

    [BrowsableAttribute(false)]
    public TCRThreadState ThreadState {
      get { TCRThreadState result = FThreadState;
        return result;
      }
    }

    /// <summary>
    /// The event accessors lock on the instance, and each event holds only one handler. add
    /// replaces the handler, and remove clears it only when given the same delegate. Example: add
    /// A, add B, remove A leaves B in place.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TCRThreadEvent get_OnPostEvent() {
      TCRThreadEvent result = FOnPostEvent;
      return result;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnPostEvent(TCRThreadEvent Value) {
      FOnPostEvent = Value;
    }

    [event: BrowsableAttribute(false)]
    public event TCRThreadEvent OnPostEvent {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add {
        set_OnPostEvent(value);
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove {
        if (get_OnPostEvent() == value) {
          set_OnPostEvent(null);
        }
      }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TCRThreadEvent get_OnSendEvent() {
      TCRThreadEvent result = FOnSendEvent;
      return result;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnSendEvent(TCRThreadEvent Value) {
      FOnSendEvent = Value;
    }

    [event: BrowsableAttribute(false)]
    public event TCRThreadEvent OnSendEvent {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add {
        set_OnSendEvent(value);
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove {
        if (get_OnSendEvent() == value) {
          set_OnSendEvent(null);
        }
      }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TCRThreadExceptionEvent get_OnException() {
      TCRThreadExceptionEvent result = FOnException;
      return result;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnException(TCRThreadExceptionEvent Value) {
      FOnException = Value;
    }

    [event: BrowsableAttribute(false)]
    public event TCRThreadExceptionEvent OnException {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add {
        set_OnException(value);
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove {
        if (get_OnException() == value) {
          set_OnException(null);
        }
      }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TCRThreadTerminateEvent get_OnTerminate() {
      TCRThreadTerminateEvent result = FOnTerminate;
      return result;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnTerminate(TCRThreadTerminateEvent Value) {
      FOnTerminate = Value;
    }

    [event: BrowsableAttribute(false)]
    public event TCRThreadTerminateEvent OnTerminate {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add {
        set_OnTerminate(value);
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove {
        if (get_OnTerminate() == value) {
          set_OnTerminate(null);
        }
      }
    }

    public void Free() {
      TObjectHelper.Free(this);
    }

    [return: TAliasType(typeof(ClassReference))]
    public ClassReference ClassType() {
      return TObjectHelper.ClassType(this);
    }

    /// <summary>
    /// These class-level helpers forward to TObjectHelper with the supplied class reference instead
    /// of an instance.
    /// </summary>
    [TMethod(4)]
    public static string ClassName(TCRThreadWrapperClass Self) {
      return TObjectHelper.ClassName(Self);
    }

    [TMethod(4)]
    public static Boolean ClassNameIs(TCRThreadWrapperClass Self, [In] string Name) {
      return TObjectHelper.ClassNameIs(Self, Name);
    }

    [TMethod(4)]
    [return: TAliasType(typeof(ClassReference))]
    public static ClassReference ClassParent(TCRThreadWrapperClass Self) {
      return TObjectHelper.ClassParent(Self);
    }

    [TMethod(4)]
    public static Type ClassInfo(TCRThreadWrapperClass Self) {
      return TObjectHelper.ClassInfo(Self);
    }

    [TMethod(4)]
    public static Boolean InheritsFrom(TCRThreadWrapperClass Self, ClassReference AClass) {
      return TObjectHelper.InheritsFrom(Self, AClass);
    }

    [TMethod(4)]
    public static MemberInfo MethodAddress(TCRThreadWrapperClass Self, [In] string AName) {
      return TObjectHelper.MethodAddress(Self, AName);
    }

    [TMethod(4)]
    public static string MethodName(TCRThreadWrapperClass Self, MemberInfo ACode) {
      return TObjectHelper.MethodName(Self, ACode);
    }

    public object FieldAddress([In] string AName) {
      return TObjectHelper.FieldAddress(this, AName);
    }

    public void Dispatch(ref object Message) {
      TObjectHelper.Dispatch(this, ref Message);
    }

    /// <summary>
    /// Makes sure the thread unit, which holds ThreadList and AllocateHWnd, is initialized before
    /// any wrapper is built.
    /// </summary>
    static TCRThreadWrapper()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Devart.Sdac.Units.CRThreadUni).TypeHandle);
    }

  }

}
