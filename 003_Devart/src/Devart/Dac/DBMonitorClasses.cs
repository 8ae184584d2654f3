/*
 * Sends database monitoring events to a DB monitor over TCP without making the caller wait.
 * TDBMonitor gives each event an id and posts start and end messages to the queue of a
 * TEventSendThread, which it creates on the first Startup and stops on the last Finish, both under
 * FLock. The thread connects, announces itself with a TStartupMessage, then packs each queued
 * message through a TSocketMessagePacker, which frames the bytes with a four-byte length.
 * TMessageUnPacker reads the same field layout back, so each message's Write and Read must list
 * fields in the same order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace Devart.Dac
{
    /// <summary>
    /// Writes the fields of a monitor message into a byte buffer: integers as four bytes, low byte
    /// first; strings as their UTF-8 byte count followed by the bytes (a null string as count 0).
    /// </summary>
    public partial class TMessagePacker
    {
        protected internal MemoryStream FBuffer = new MemoryStream();

        public TMessagePacker()
        {
        }

        public void WriteInteger(int Value)
        {
            // Always four bytes in BitConverter's order: 5 gives 05 00 00 00 on a little-endian
            // machine.
            FBuffer.Write(BitConverter.GetBytes(Value), 0, 4);
        }

        public void WriteString(string Value)
        {
            // A null string packs like "" as count 0 with no bytes; the count is of UTF-8 bytes,
            // not characters, so "é" is written as 02 00 00 00 and two bytes.
            byte[] Bytes = Encoding.UTF8.GetBytes(Value ?? "");
            WriteInteger(Bytes.Length);
            FBuffer.Write(Bytes, 0, Bytes.Length);
        }

        /// <summary>The bytes written since the last Clear.</summary>
        public byte[] GetData()
        {
            return FBuffer.ToArray();
        }

        public void Clear()
        {
            // SetLength(0) also moves the position back to 0, so the next write starts a new
            // message.
            FBuffer.SetLength(0);
        }

        public void Free()
        {
            TObjectHelper.Free(this);
        }
    }

    /// <summary>Reads back the fields TMessagePacker wrote, in the same order.</summary>
    public partial class TMessageUnPacker
    {
        protected internal byte[] FData = new byte[0];
        protected internal int FPos;

        public TMessageUnPacker()
        {
        }

        public void SetData(byte[] Data)
        {
            // A null array becomes empty, so reads then throw EndOfStreamException; the position
            // restarts for the new data.
            FData = Data ?? new byte[0];
            FPos = 0;
        }

        public void ReadInteger(out int Value)
        {
            // Checked before reading: with 3 bytes left the read throws and FPos stays put.
            if (FPos + 4 > FData.Length)
                throw new EndOfStreamException();
            Value = BitConverter.ToInt32(FData, FPos);
            FPos += 4;
        }

        public void ReadCardinal(out uint Value)
        {
            int IntValue;
            ReadInteger(out IntValue);
            // The bits are reinterpreted: a packed -1 reads as 4294967295.
            Value = (uint)IntValue;
        }

        public void ReadString(out string Value)
        {
            int Length;
            ReadInteger(out Length);
            // A negative count or one running past the end throws; FPos has already moved past the
            // four-byte count by then.
            if (Length < 0 || FPos + Length > FData.Length)
                throw new EndOfStreamException();
            Value = Encoding.UTF8.GetString(FData, FPos, Length);
            FPos += Length;
        }

        public void Free()
        {
            TObjectHelper.Free(this);
        }
    }

    /// <summary>
    /// A packer that sends what was written to the DB monitor's socket: each message goes as its
    /// byte count (four bytes, low byte first) followed by the bytes.
    /// </summary>
    public partial class TSocketMessagePacker
    {
        protected internal TCRVioTcp FVio;
        protected internal bool Disposed_;

        public TSocketMessagePacker()
        {
        }

        public TCRVioTcp Vio
        {
            get { return FVio; }
            set { FVio = value; }
        }

        public void Flush()
        {
            // Clear runs before the socket write, so the buffer is empty even if that write
            // throws.
            byte[] Data = GetData();
            Clear();
            // For example, 12 packed bytes go out as a 16-byte packet whose first four bytes hold
            // 12.
            byte[] Packet = new byte[Data.Length + 4];
            Array.Copy(BitConverter.GetBytes(Data.Length), Packet, 4);
            Array.Copy(Data, 0, Packet, 4, Data.Length);
            FVio.Write(Packet, 0, Packet.Length);
        }

        public virtual void Dispose()
        {
            if (!Disposed_)
            {
                // Only the buffer is released here; the socket is freed by the sending thread that
                // owns it.
                FBuffer.Dispose();
                Disposed_ = true;
            }
        }
    }

    /// <summary>A message to the DB monitor; MessageType is one of the MT_ codes of DBMonitorMessages.</summary>
    public partial class TMonitorMessage
    {
        public int MessageType;

        public TMonitorMessage()
        {
        }

        public virtual void Write(TMessagePacker Packer)
        {
            // Subclasses call this first, so the message type leads every message.
            Packer.WriteInteger(MessageType);
        }

        public virtual void Read(TMessageUnPacker Packer)
        {
            Packer.ReadInteger(out MessageType);
        }

        public void Free()
        {
            TObjectHelper.Free(this);
        }
    }

    public partial class TEventMessage
    {
        public TEventMessage()
        {
            MessageType = Units.DBMonitorMessages.MT_EVENT;
        }
    }

    /// <summary>The first message on a connection: which process sends the events.</summary>
    public partial class TStartupMessage
    {
        public int ProcessID;
        public string ProcessName;
        public string Caption;

        public TStartupMessage()
        {
            MessageType = Units.DBMonitorMessages.MT_STARTUP;
        }

        public override void Write(TMessagePacker Packer)
        {
            // Field order must match Read below: type, process id, name, caption.
            base.Write(Packer);
            Packer.WriteInteger(ProcessID);
            Packer.WriteString(ProcessName);
            Packer.WriteString(Caption);
        }

        public override void Read(TMessageUnPacker Packer)
        {
            base.Read(Packer);
            Packer.ReadInteger(out ProcessID);
            Packer.ReadString(out ProcessName);
            Packer.ReadString(out Caption);
        }
    }

    public partial class TCallStackItem
    {
        [System.CLSCompliant(false), ComVisible(false)]
        public partial class CallStackItemFactory : ClassReference
        {
            public static CallStackItemFactory Instance;

            public CallStackItemFactory()
            {
                FInstanceTypeHandle = typeof(TCallStackItem).TypeHandle;
            }

            /// <summary>
            /// Keeps one shared Instance and runs TCallStackItem's own class constructor before it
            /// is used to create items.
            /// </summary>
            static CallStackItemFactory()
            {
                Instance = new CallStackItemFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCallStackItem).TypeHandle);
            }

            public virtual object CreateInstance()
            {
                return new TCallStackItem();
            }
        }
    }

    /// <summary>
    /// The client of the DB monitor: events are queued and sent by a background thread over TCP to
    /// Host:Port, so a missing monitor never slows the program down.
    /// </summary>
    public partial class TDBMonitor
    {
        protected internal string FCaption = "";
        protected internal string FHost = "";
        protected internal int FPort = Units.DBMonitorMessages.DBMonitorPort;
        protected internal uint FReconnectTimeout = Units.DBMonitorMessages.DefaultReconnectTimeout;
        protected internal uint FSendTimeout = Units.DBMonitorMessages.DefaultSendTimeout;
        protected internal bool FIsDesigning;
        /// <summary>
        /// Number of Startup calls not yet matched by Finish; the send thread exists only while it
        /// is above zero.
        /// </summary>
        protected internal int FStartCount;
        /// <summary>
        /// Last id handed out, incremented atomically, so the first event gets 1.
        /// </summary>
        protected internal int FLastEventID;
        protected internal TEventSendThread FSendThread;
        /// <summary>
        /// Guards FStartCount and FSendThread; the thread's queue has its own lock.
        /// </summary>
        protected internal readonly object FLock = new object();
        protected internal bool Disposed_;

        public TDBMonitor()
        {
        }

        public string Caption { get { return FCaption; } set { FCaption = value; } }

        public string Host { get { return FHost; } set { FHost = value; } }

        public int Port { get { return FPort; } set { FPort = value; } }

        /// <summary>Milliseconds to wait before connecting again after a failed connection.</summary>
        public uint ReconnectTimeout { get { return FReconnectTimeout; } set { FReconnectTimeout = value; } }

        /// <summary>Milliseconds a connect or a send may take.</summary>
        public uint SendTimeout { get { return FSendTimeout; } set { FSendTimeout = value; } }

        public bool IsDesigning { get { return FIsDesigning; } set { FIsDesigning = value; } }

        /// <summary>
        /// Every monitor component that starts shares this client; the sending thread runs from the
        /// first Startup to the matching last Finish.
        /// </summary>
        public void Startup()
        {
            lock (FLock)
            {
                FStartCount++;
                // Only the first Startup creates the thread; later ones just count.
                if (FSendThread == null)
                    FSendThread = new TEventSendThread(this);
            }
        }

        public void Finish()
        {
            TEventSendThread Thread;
            lock (FLock)
            {
                // The count never goes below zero, so a Finish without a Startup does nothing.
                if (FStartCount > 0)
                    FStartCount--;
                if (FStartCount > 0 || FSendThread == null)
                    return;
                // Detaching under the lock means Post calls from here on free their messages
                // instead of queuing them, and the wait below holds no lock.
                Thread = FSendThread;
                FSendThread = null;
            }
            // Wake ends the thread's one-second wait at once so it sees Terminated; WaitFor
            // returns after Execute has left its loop and freed its socket and packer.
            Thread.Terminate();
            Thread.Wake();
            Thread.WaitFor();
            Thread.Free();
        }

        internal TStartupMessage CreateStartupMessage()
        {
            TStartupMessage Result = new TStartupMessage();
            Result.ProcessID = Units.DBMonitorClient.GetProcessId();
            Result.ProcessName = Units.DBMonitorClient.GetModuleName();
            Result.Caption = FCaption;
            return Result;
        }

        /// <summary>Gives the event a new EventID, which the caller passes on to SendEventEnd.</summary>
        public void SendEventStart(ref TMonitorEvent MonitorEvent)
        {
            // Interlocked keeps ids distinct across threads; the int goes into the uint bit for
            // bit.
            MonitorEvent.EventID = (uint)Interlocked.Increment(ref FLastEventID);
            TEventStartMessage Msg = new TEventStartMessage();
            Msg.EventID = (int)MonitorEvent.EventID;
            // TickCount in milliseconds, reinterpreted as uint; SendEventEnd stamps EndTime the
            // same way.
            Msg.StartTime = (uint)Environment.TickCount;
            Msg.ObjectID = (int)MonitorEvent.ObjectID;
            Msg.ObjectName = MonitorEvent.ObjectName;
            Msg.ObjectType = MonitorEvent.ObjectType;
            Msg.ObjectTypeName = MonitorEvent.ObjectTypeName;
            Msg.ParentID = (int)MonitorEvent.ParentID;
            Msg.ParentName = MonitorEvent.ParentName;
            Msg.ParentType = MonitorEvent.ParentType;
            Msg.ParentTypeName = MonitorEvent.ParentTypeName;
            // The description heads the text the monitor shows; the SQL follows it.
            Msg.SQL = string.IsNullOrEmpty(MonitorEvent.SQL) ? MonitorEvent.Description : MonitorEvent.Description + "\r\n" + MonitorEvent.SQL;
            Msg.Params = MonitorEvent.Params;
            Msg.CallStack = MonitorEvent.CallStack;
            Post(Msg);
        }

        public void SendEventEnd(TMonitorEvent MonitorEvent)
        {
            TEventEndMessage Msg = new TEventEndMessage();
            // Must be the EventID SendEventStart filled in, which ties this end to its start.
            Msg.EventID = (int)MonitorEvent.EventID;
            Msg.EndTime = (uint)Environment.TickCount;
            Msg.Failed = MonitorEvent.Failed ? 1 : 0;
            Msg.ErrorText = MonitorEvent.ErrorText;
            Msg.Params = MonitorEvent.Params;
            Msg.RowsAffected = MonitorEvent.RowsAffected;
            Post(Msg);
        }

        internal void Post(TMonitorMessage Msg)
        {
            lock (FLock)
            {
                // Enqueuing under FLock means Finish can't detach the thread between this check
                // and the Add.
                if (FSendThread != null)
                {
                    FSendThread.Add(Msg);
                    return;
                }
            }
            // With no running thread the message is freed and lost.
            Msg.Free();
        }

        public virtual void Dispose()
        {
            if (!Disposed_)
            {
                lock (FLock)
                {
                    // Lowering the count to 1 makes the Finish below stop the thread however many
                    // Startups are still open; at 0 no thread runs and Finish does nothing.
                    if (FStartCount > 1)
                        FStartCount = 1;
                }
                Finish();
                Disposed_ = true;
            }
        }

        public void Free()
        {
            TObjectHelper.Free(this);
        }
    }

    /// <summary>
    /// Sends the queued messages of a TDBMonitor. While the monitor can't be reached, messages are
    /// dropped and the connection is tried again after ReconnectTimeout.
    /// </summary>
    public partial class TEventSendThread
    {
        protected internal TDBMonitor FDBMonitor;
        /// <summary>
        /// Guarded by a lock on itself; Add fills it from any thread and Execute empties it.
        /// </summary>
        protected internal readonly Queue<TMonitorMessage> FQueue = new Queue<TMonitorMessage>();
        /// <summary>
        /// Auto-reset: several Sets before the next wait count as one, which is enough because each
        /// wake drains the whole queue.
        /// </summary>
        protected internal readonly AutoResetEvent FSignal = new AutoResetEvent(false);

        public TEventSendThread(TDBMonitor DBMonitor) : base(true)
        {
            // FDBMonitor is set before Start so Execute finds it.
            FDBMonitor = DBMonitor;
            Start();
        }

        internal void Add(TMonitorMessage Msg)
        {
            lock (FQueue)
                FQueue.Enqueue(Msg);
            FSignal.Set();
        }

        internal void Wake()
        {
            FSignal.Set();
        }

        protected internal override void Execute()
        {
            TCRVioTcp Vio = null;
            TSocketMessagePacker Packer = new TSocketMessagePacker();
            // Starts at the current tick so the first pass tries to connect at once.
            int NextConnectTime = Environment.TickCount;
            try
            {
                while (!Terminated)
                {
                    // Wakes on a new message or Wake, or after a second anyway, so reconnection
                    // and termination are checked at least once a second.
                    FSignal.WaitOne(1000);
                    // The unchecked difference survives TickCount wrapping: at 2147483600 with a
                    // 5000 ms timeout, NextConnectTime wraps to -2147478696, and the difference
                    // stays negative until 5000 ms pass, then reaches 0.
                    if (Vio == null && unchecked(Environment.TickCount - NextConnectTime) >= 0)
                    {
                        try
                        {
                            // An empty Host means the local machine.
                            Vio = new TCRVioTcp(string.IsNullOrEmpty(FDBMonitor.Host) ? "localhost" : FDBMonitor.Host, FDBMonitor.Port);
                            // SendTimeout is in milliseconds but the connection takes whole
                            // seconds, at least one: 2500 gives 2, 500 gives 1.
                            Vio.ConnectionTimeOut = (int)Math.Max(1u, FDBMonitor.SendTimeout / 1000);
                            Vio.Connect();
                            Vio.SendTimeout = Vio.ConnectionTimeOut;
                            Packer.Vio = Vio;
                            // Each new connection starts with the startup message, so it is sent
                            // again after every reconnect.
                            TStartupMessage Startup = FDBMonitor.CreateStartupMessage();
                            Startup.Write(Packer);
                            Packer.Flush();
                        }
                        catch (Exception)
                        {
                            // A failed connect or startup drops the half-made connection and waits
                            // ReconnectTimeout before the next try.
                            Vio?.Free();
                            Vio = null;
                            NextConnectTime = unchecked(Environment.TickCount + (int)FDBMonitor.ReconnectTimeout);
                        }
                    }
                    // Takes the lock only to dequeue, so Add is not held up by network writes.
                    while (true)
                    {
                        TMonitorMessage Msg;
                        lock (FQueue)
                        {
                            if (FQueue.Count == 0)
                                break;
                            Msg = FQueue.Dequeue();
                        }
                        try
                        {
                            // While not connected the message is not sent, only freed below.
                            if (Vio != null)
                            {
                                Msg.Write(Packer);
                                Packer.Flush();
                            }
                        }
                        catch (Exception)
                        {
                            // Drops the bytes of a half-written message so they don't lead the
                            // next connection; the rest of this pass's messages are then freed
                            // unsent.
                            Packer.Clear();
                            Vio.Free();
                            Vio = null;
                            NextConnectTime = unchecked(Environment.TickCount + (int)FDBMonitor.ReconnectTimeout);
                        }
                        finally
                        {
                            // Each dequeued message is freed here whether it was sent or not.
                            Msg.Free();
                        }
                    }
                }
            }
            finally
            {
                // Runs when the loop ends after Terminate, or when an exception leaves it.
                Vio?.Free();
                Packer.Free();
            }
        }
    }
}
