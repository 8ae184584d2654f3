using System;
using System.Runtime.InteropServices;

using Elrevia.Delphi;

using Devart.Dac;
using Devart.Dac.Units;

namespace Devart.IbDac
{
  public partial class TGDSRecordSet
  {
    /// <summary>
    /// Points each column's XSQLVAR at row Row of the block: inline values at their place in
    /// RecBuf (a varying string at its length prefix), values that need work after the fetch at
    /// their slot in the fetch block, the null indicator at the field's indicator word.
    /// </summary>
    internal void BindRow(IntPtr RecBuf, int Row)
    {
      int BlockOffset = Row * FFetchBlockItemSize;
      for (int i = 0; i < FieldCount; i++) {
        TFieldDesc fdesc = Fields[i];
        if (fdesc.FieldDescKind != TFieldDescKind.fdkData || fdesc.HasParent())
          continue;
        TSQLVARAccessor SQLVAR = FFieldXSQLDA[fdesc.ActualFieldNo - 1];
        if (IsFetchBlockField(fdesc.DataType)) {
          SQLVAR.sqldata = MemUtils.PtrOffset(FFetchBlock, BlockOffset);
          BlockOffset = BlockOffset + GetComplexFldOffset(fdesc);
        }
        else if (fdesc.DataType == (ushort)TIBCDataType.dtString && !fdesc.Fixed)
          SQLVAR.sqldata = MemUtils.PtrOffset(RecBuf, fdesc.Offset - 2);
        else
          SQLVAR.sqldata = MemUtils.PtrOffset(RecBuf, fdesc.Offset);
        SQLVAR.sqlind = MemUtils.PtrOffset(RecBuf, DataSize + (fdesc.FieldNo - 1) * 2);
      }
    }

    /// <summary>
    /// Fetches up to FFetchRows rows into a new block (or, unidirectional, into the first block
    /// again), one isc_dsql_fetch per row, then moves the fetch-block values into the rows. Fewer
    /// rows than asked for means the cursor is at its end. Returns false when no row came.
    /// </summary>
    internal unsafe bool InternalFetch()
    {
      ComplexFieldState Block = new ComplexFieldState();
      bool NewBlock = !((IntPtr)BlockMan.FirstBlock != IntPtr.Zero && FUniDirectional);
      PBlockHeader pHBlock = default(PBlockHeader);
      int Fetched = 0;
      Block.ItemSize = RecordSize + sizeof(TItemHeader);
      if (NewBlock)
        BlockMan.AllocBlock(ref pHBlock, (ushort)FFetchRows);
      else {
        pHBlock = BlockMan.FirstBlock;
        Block.Block = pHBlock;
        FreeFetchBlockComplexFields(ref Block, this);
      }
      Block.Block = pHBlock;
      IntPtr OldFirstItem = (IntPtr)FirstItem;
      IntPtr OldLastItem = (IntPtr)LastItem;
      try {
        if (FFetchBlock == IntPtr.Zero)
          AllocFetchBlock();
        ClearComplexFieldBuffers(this, ref Block);
        while (Fetched < FFetchRows) {
          IntPtr RecBuf = MemUtils.PtrOffset((IntPtr)pHBlock, sizeof(TBlockHeader) + Fetched * Block.ItemSize + sizeof(TItemHeader));
          BindRow(RecBuf, Fetched);
          GDS.Busy();
          int Status = GDS.isc_dsql_fetch(FCommand.FStatusVector, FCommand.FStmtHandle, (ushort)FConnection.FSQLDialect, FFieldXSQLDA.FXSQLDA);
          GDS.Release();
          // 100: no more rows.
          if (Status == 100)
            break;
          Check(Status);
          Fetched++;
        }
        if (FCommand.GetCursorState() < TCursorState.csFetching)
          FCommand.SetCursorState(TCursorState.csFetching);
        if (Fetched < FFetchRows)
          FCommand.SetCursorState(TCursorState.csFetched);
        CopyFetchedComplexFields(ref Block, this, Fetched);
        if (HasComplexFields)
          for (int Item = Fetched; Item < FFetchRows; Item++)
            FreeComplexFields(MemUtils.PtrOffset((IntPtr)pHBlock, sizeof(TBlockHeader) + Item * Block.ItemSize + sizeof(TItemHeader)), true);
        if (Fetched > 0) {
          CreateBlockStruct(pHBlock, Fetched, false);
          FFetchedRows = FFetchedRows + Fetched;
        }
        else
          BlockMan.FreeBlock(pHBlock);
      }
      catch {
        if (NewBlock && (IntPtr)BlockMan.FirstBlock != IntPtr.Zero) {
          BlockMan.FreeBlock(pHBlock);
          FirstItem = (PItemHeader)OldFirstItem;
          LastItem = (PItemHeader)OldLastItem;
          if ((IntPtr)FirstItem != IntPtr.Zero)
            FirstItem.Prev = (PItemHeader)IntPtr.Zero;
          if ((IntPtr)LastItem != IntPtr.Zero)
            LastItem.Next = (PItemHeader)IntPtr.Zero;
        }
        throw;
      }
      return Fetched > 0;
    }
  }
}
