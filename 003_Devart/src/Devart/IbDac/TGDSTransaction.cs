/*
 * Runs one native transaction across every connection in FConnections, making all client calls
 * through the first connection's library. The handle sits in an unmanaged pointer-sized cell:
 * isc_start_multiple fills it, and Commit and Rollback clear it. GetInTransaction reads that cell,
 * not FActive. Each client call sits between GDS.Busy and GDS.Release, and its status goes to
 * Check, which raises through the first connection's error handler with the shared status vector.
 * The commit and rollback methods call CheckActive first, so StartTransaction has to come before
 * them.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Devart.Dac;
using Devart.IbDac.Units;
using IBHeader = Elrevia.Vcl.Units.IBHeader;

namespace Devart.IbDac
{
  /// <summary>
  /// A transaction over every connection in FConnections (one native transaction for all of
  /// them). FTransactionHandle is the cell the client library writes the handle into.
  /// </summary>
  public partial class TGDSTransaction
  {
    /// <summary>
    /// The client calls get this address, not the handle itself; a zero in the cell means no
    /// transaction.
    /// </summary>
    internal IntPtr FTransactionHandle;
    internal IntPtr FStatusVector;

    /// <summary>
    /// Makes IBCClassesUni's static constructor run before this type is used.
    /// </summary>
    static TGDSTransaction()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(IBCClassesUni).TypeHandle);
    }

    public TGDSTransaction()
      : base()
    {
      // Zeroed at once, so a new object reports no transaction until StartTransaction fills the
      // cell.
      FTransactionHandle = Marshal.AllocHGlobal(IntPtr.Size);
      Marshal.WriteIntPtr(FTransactionHandle, IntPtr.Zero);
      FStatusVector = Marshal.AllocHGlobal(80);
    }

    public override void Dispose()
    {
      if (!Disposed_)
      {
        Marshal.FreeHGlobal(FTransactionHandle);
        Marshal.FreeHGlobal(FStatusVector);
        base.Dispose();
      }
    }

    internal TGDSConnection FirstConnection()
    {
      // Every client call goes through the first connection, so an empty list fails here before
      // any native call.
      if (FConnections.Count == 0)
        throw new Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(Devart.Dac.Units.DAConsts), "Devart.Dac.DAConsts:SNoConnectionsInTransaction"));
      return FConnections[0] as TGDSConnection;
    }

    internal void Check(int Status)
    {
      // Only positive statuses raise; zero passes. The error is read from FStatusVector as the
      // last call left it.
      if (Status > 0)
        FirstConnection().IBCError(ref FStatusVector, true, FComponent);
    }

    public IntPtr GetTransactionHandle()
    {
      IntPtr Result = Marshal.ReadIntPtr(FTransactionHandle);
      return Result;
    }

    public override bool GetInTransaction()
    {
      bool Result = GetTransactionHandle() != IntPtr.Zero;
      return Result;
    }

    /// <summary>
    /// The transaction parameter block for the isolation level and read-only flag: snapshot and
    /// repeatable read run as concurrency, isolated as consistency, the others as read committed
    /// with record versions.
    /// </summary>
    internal byte[] GetTPB()
    {
      byte[] Result = new byte[5];
      // Example: a read-only snapshot gives version3, read, wait, concurrency (four bytes), while
      // a writable read-committed transaction keeps all five bytes, ending in rec_version.
      Result[0] = IBHeader.isc_tpb_version3;
      Result[1] = FReadOnly ? IBHeader.isc_tpb_read : IBHeader.isc_tpb_write;
      Result[2] = IBHeader.isc_tpb_wait;
      switch (FIsolationLevel)
      {
        case TCRIsolationLevel.ilSnapshot:
        case TCRIsolationLevel.ilRepeatableRead:
          Result[3] = IBHeader.isc_tpb_concurrency;
          Array.Resize(ref Result, 4);
          break;
        case TCRIsolationLevel.ilIsolated:
          Result[3] = IBHeader.isc_tpb_consistency;
          Array.Resize(ref Result, 4);
          break;
        default:
          Result[3] = IBHeader.isc_tpb_read_committed;
          Result[4] = IBHeader.isc_tpb_rec_version;
          break;
      }
      return Result;
    }

    /// <summary>
    /// One TEB (database handle cell, TPB length, TPB) per connection, passed to
    /// isc_start_multiple.
    /// </summary>
    public override void StartTransaction()
    {
      TGDSConnection Connection = FirstConnection();
      // FirstConnection rejects an empty list, CheckInactive rejects a running transaction, and
      // every connection must be connected, all before any memory is allocated.
      CheckInactive();
      for (int i = 0; i < FConnections.Count; i++)
        if (!FConnections[i].GetConnected())
          throw new Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(Devart.Dac.Units.DAConsts), "Devart.Dac.DAConsts:SConnectionInTransactionNotActive"));
      byte[] TPB = GetTPB();
      // Each entry is three pointer-sized slots: the database handle, the TPB length written as a
      // 32-bit int, and the TPB address. With 8-byte pointers, two connections take 48 bytes.
      int TEBSize = 3 * IntPtr.Size;
      IntPtr TEB = Marshal.AllocHGlobal(TEBSize * FConnections.Count);
      IntPtr PTPB = Marshal.AllocHGlobal(TPB.Length);
      try
      {
        Marshal.Copy(TPB, 0, PTPB, TPB.Length);
        for (int i = 0; i < FConnections.Count; i++)
        {
          IntPtr Item = Devart.Dac.Units.MemUtils.PtrOffset(TEB, i * TEBSize);
          Marshal.WriteIntPtr(Item, (FConnections[i] as TGDSConnection).FDatabaseHandle);
          Marshal.WriteInt32(Item, IntPtr.Size, TPB.Length);
          // Every entry points at the same TPB copy, so all databases get the same isolation and
          // access mode.
          Marshal.WriteIntPtr(Item, 2 * IntPtr.Size, PTPB);
        }
        Connection.GDS.Busy();
        int Status;
        try
        {
          Status = Connection.GDS.isc_start_multiple(FStatusVector, FTransactionHandle, (short)FConnections.Count, TEB);
        }
        finally
        {
          Connection.GDS.Release();
        }
        // Runs after Release, so the busy state ends even when this raises; on failure FActive
        // stays false and the outer finally still frees both buffers.
        Check(Status);
      }
      finally
      {
        Marshal.FreeHGlobal(PTPB);
        Marshal.FreeHGlobal(TEB);
      }
      FActive = true;
      FNativeTransaction = true;
    }

    public override void Commit()
    {
      CheckActive();
      TGDSConnection Connection = FirstConnection();
      // When FNativeTransaction is false, no server call is made and only the handle cell is
      // cleared.
      if (FNativeTransaction)
      {
        Connection.GDS.Busy();
        int Status;
        try
        {
          Status = Connection.GDS.isc_commit_transaction(FStatusVector, FTransactionHandle);
        }
        finally
        {
          Connection.GDS.Release();
        }
        Check(Status);
      }
      // Reached only if Check did not raise, so a failed commit leaves the handle set and FActive
      // true.
      Marshal.WriteIntPtr(FTransactionHandle, IntPtr.Zero);
      FActive = false;
    }

    public override void Rollback()
    {
      CheckActive();
      TGDSConnection Connection = FirstConnection();
      if (FNativeTransaction)
      {
        Connection.GDS.Busy();
        int Status;
        try
        {
          Status = Connection.GDS.isc_rollback_transaction(FStatusVector, FTransactionHandle);
        }
        finally
        {
          Connection.GDS.Release();
        }
        // A lost connection leaves nothing to roll back: the handle is dropped all the same.
        if (!Connection.GDS.AlerterFatalError)
          Check(Status);
      }
      Marshal.WriteIntPtr(FTransactionHandle, IntPtr.Zero);
      FActive = false;
    }

    /// <summary>
    /// Commits the work so far while the handle cell and FActive stay unchanged, so
    /// GetInTransaction stays true.
    /// </summary>
    public override void CommitRetaining()
    {
      CheckActive();
      TGDSConnection Connection = FirstConnection();
      Connection.GDS.Busy();
      int Status;
      try
      {
        Status = Connection.GDS.isc_commit_retaining(FStatusVector, FTransactionHandle);
      }
      finally
      {
        Connection.GDS.Release();
      }
      Check(Status);
    }

    public override void RollbackRetaining()
    {
      CheckActive();
      TGDSConnection Connection = FirstConnection();
      Connection.GDS.Busy();
      int Status;
      try
      {
        Status = Connection.GDS.isc_rollback_retaining(FStatusVector, FTransactionHandle);
      }
      finally
      {
        Connection.GDS.Release();
      }
      Check(Status);
    }

    /// <summary>
    /// Shares the handle of Source; this object does not end it.
    /// </summary>
    public override void AssignConnect(TCRTransaction Source)
    {
      base.AssignConnect(Source);
      // Copies the source's handle value as it is now; a null Source clears the cell.
      if (Source != null)
        Marshal.WriteIntPtr(FTransactionHandle, (Source as TGDSTransaction).GetTransactionHandle());
      else
        Marshal.WriteIntPtr(FTransactionHandle, IntPtr.Zero);
    }
  }
}
