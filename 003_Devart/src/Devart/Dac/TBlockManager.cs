using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Devart.Dac.Units;

namespace Devart.Dac
{
    /// <summary>
    /// Keeps the records of a TMemData in unmanaged blocks. A block is a TBlockHeader followed by
    /// ItemCount slots, each a TItemHeader and RecordSize bytes of record. Blocks are linked from
    /// FirstBlock; unused slots are linked from FirstFree (Flag 221), slots in use have Flag 238.
    /// </summary>
    [TUnitName("Devart.Dac.MemData")]
    public partial class TBlockManager : IDisposable
    {
        public PBlockHeader FirstBlock;
        public PItemHeader FirstFree;
        public int RecordSize;
        public ushort DefaultItemCount;
        protected internal bool Disposed_;

        public TBlockManager()
        {
            DefaultItemCount = 25;
        }

        public virtual void Dispose()
        {
            if (!Disposed_)
            {
                FreeAllBlock();
                Disposed_ = true;
            }
        }

        public void Free()
        {
            TObjectHelper.Free(this);
        }

        /// <summary>
        /// Allocates a zeroed block for ItemCount slots and puts it first in the block list. The
        /// slots are not linked anywhere; the caller lays them out.
        /// </summary>
        public unsafe void AllocBlock(ref PBlockHeader Block, int ItemCount)
        {
            int BlockSize = sizeof(TBlockHeader) + ItemCount * (sizeof(TItemHeader) + RecordSize);
            Block = Marshal.AllocHGlobal(BlockSize);
            MemUtils.FillChar(Block, BlockSize, 0);
            Block.ItemCount = ItemCount;
            Block.UsedItems = 0;
            Block.Prev = (PBlockHeader)IntPtr.Zero;
            Block.Next = FirstBlock;
            if (FirstBlock != IntPtr.Zero)
                FirstBlock.Prev = Block;
            FirstBlock = Block;
        }

        /// <summary>
        /// Unlinks the block from the block list and releases it. Its slots must no longer be on
        /// the free list.
        /// </summary>
        public void FreeBlock(PBlockHeader Block)
        {
            if (Block.Prev != IntPtr.Zero)
            {
                PBlockHeader Prev = Block.Prev;
                Prev.Next = Block.Next;
            }
            else
                FirstBlock = Block.Next;
            if (Block.Next != IntPtr.Zero)
            {
                PBlockHeader Next = Block.Next;
                Next.Prev = Block.Prev;
            }
            Marshal.FreeHGlobal(Block);
        }

        public void FreeAllBlock()
        {
            while (FirstBlock != IntPtr.Zero)
                FreeBlock(FirstBlock);
            FirstFree = (PItemHeader)IntPtr.Zero;
        }

        /// <summary>
        /// Takes a slot from the free list, allocating a block of DefaultItemCount slots when the
        /// list is empty. The slot comes back unlinked, unmodified and unchecked by the filter.
        /// </summary>
        public unsafe void AllocItem(ref PItemHeader Item)
        {
            if (FirstFree == IntPtr.Zero)
            {
                PBlockHeader Block = default(PBlockHeader);
                int Count = DefaultItemCount > 0 ? DefaultItemCount : 1;
                AllocBlock(ref Block, Count);
                PItemHeader Slot = (PItemHeader)((IntPtr)Block + sizeof(TBlockHeader));
                for (int I = 0; I < Count; I++)
                {
                    Slot.Block = Block;
                    Slot.Flag = 221;
                    Slot.Prev = (PItemHeader)IntPtr.Zero;
                    Slot.Next = FirstFree;
                    if (FirstFree != IntPtr.Zero)
                        FirstFree.Prev = Slot;
                    FirstFree = Slot;
                    Slot = (PItemHeader)((IntPtr)Slot + sizeof(TItemHeader) + RecordSize);
                }
            }
            Item = FirstFree;
            FirstFree = Item.Next;
            if (FirstFree != IntPtr.Zero)
                FirstFree.Prev = (PItemHeader)IntPtr.Zero;
            PBlockHeader ItemBlock = Item.Block;
            ItemBlock.UsedItems = (ushort)(ItemBlock.UsedItems + 1);
            Item.Prev = (PItemHeader)IntPtr.Zero;
            Item.Next = (PItemHeader)IntPtr.Zero;
            Item.Flag = 238;
            Item.Rollback = (PItemHeader)IntPtr.Zero;
            Item.Status = TItemStatus.isUnmodified;
            Item.UpdateResult = TUpdateRecAction.urNone;
            Item.FilterResult = TItemFilterState.fsNotChecked;
            Item.Order = 0;
        }

        /// <summary>
        /// Returns the slot to the free list. When its block has no slot in use any more, the
        /// block's slots leave the free list and the block is released.
        /// </summary>
        public unsafe void FreeItem(PItemHeader Item)
        {
            PBlockHeader Block = Item.Block;
            Item.Flag = 221;
            Item.Rollback = (PItemHeader)IntPtr.Zero;
            Item.Prev = (PItemHeader)IntPtr.Zero;
            Item.Next = FirstFree;
            if (FirstFree != IntPtr.Zero)
                FirstFree.Prev = Item;
            FirstFree = Item;
            if (Block.UsedItems > 0)
                Block.UsedItems = (ushort)(Block.UsedItems - 1);
            if (Block.UsedItems == 0)
            {
                PItemHeader Slot = (PItemHeader)((IntPtr)Block + sizeof(TBlockHeader));
                for (int I = 0; I < Block.ItemCount; I++)
                {
                    if (Slot.Flag == 221)
                    {
                        if (Slot.Prev != IntPtr.Zero)
                        {
                            PItemHeader Prev = Slot.Prev;
                            Prev.Next = Slot.Next;
                        }
                        else if (FirstFree == Slot)
                            FirstFree = Slot.Next;
                        if (Slot.Next != IntPtr.Zero)
                        {
                            PItemHeader Next = Slot.Next;
                            Next.Prev = Slot.Prev;
                        }
                    }
                    Slot = (PItemHeader)((IntPtr)Slot + sizeof(TItemHeader) + RecordSize);
                }
                FreeBlock(Block);
            }
        }

        public unsafe IntPtr GetRecordPtr(PItemHeader Item)
        {
            return (IntPtr)Item + sizeof(TItemHeader);
        }

        public unsafe void GetRecord(PItemHeader Item, IntPtr Rec)
        {
            MemUtils.CopyBuffer((IntPtr)Item + sizeof(TItemHeader), Rec, RecordSize);
        }

        public unsafe void PutRecord(PItemHeader Item, IntPtr Rec)
        {
            MemUtils.CopyBuffer(Rec, (IntPtr)Item + sizeof(TItemHeader), RecordSize);
        }

        public unsafe void CopyRecord(PItemHeader ItemSrc, PItemHeader ItemDest)
        {
            MemUtils.CopyBuffer((IntPtr)ItemSrc + sizeof(TItemHeader), (IntPtr)ItemDest + sizeof(TItemHeader), RecordSize);
        }

        [CLSCompliant(false), ComVisible(false)]
        public class BlockManagerFactory : ClassReference
        {
            public static BlockManagerFactory Instance;
            public BlockManagerFactory()
            {
                FInstanceTypeHandle = typeof(TBlockManager).TypeHandle;
            }
            static BlockManagerFactory()
            {
                Instance = new BlockManagerFactory();
            }
            public virtual object CreateInstance() { return new TBlockManager(); }
        }
    }

    /// <summary>
    /// Heap of the strings that records hold by pointer. Each buffer is allocated on its own and
    /// carries a reference count before it and the mark 101 in the two bytes just before the
    /// data, so a released buffer can be told from one the caller must keep; Clear releases all.
    /// </summary>
    [TUnitName("Devart.Dac.MemData")]
    public partial class TStringHeap : IDisposable
    {
        private const int HeaderSize = 8;
        private const short HeapMark = 101;
        private readonly System.Collections.Generic.HashSet<IntPtr> FBuffers = new System.Collections.Generic.HashSet<IntPtr>();
        protected internal bool FThreadSafety;
        protected internal bool Disposed_;

        public virtual void Dispose()
        {
            if (!Disposed_)
            {
                Clear();
                Disposed_ = true;
            }
        }

        public void Free()
        {
            TObjectHelper.Free(this);
        }

        public bool Empty
        {
            get { lock (FBuffers) return FBuffers.Count == 0; }
        }

        /// <summary>Buffers come from this heap, so they are released with Clear as a whole.</summary>
        public bool SysGetMem
        {
            get { return false; }
        }

        public bool ThreadSafety
        {
            get { return FThreadSafety; }
            set { FThreadSafety = value; }
        }

        public IntPtr NewBuf(int Size)
        {
            if (Size < 0)
                Size = 0;
            IntPtr Block = Marshal.AllocHGlobal(Size + HeaderSize);
            Marshal.WriteInt32(Block, 1);
            Marshal.WriteInt16(Block, 4, 0);
            Marshal.WriteInt16(Block, 6, HeapMark);
            IntPtr Result = Block + HeaderSize;
            lock (FBuffers)
                FBuffers.Add(Result);
            return Result;
        }

        /// <summary>
        /// Copies a null-terminated ANSI string (Len bytes when Len is not -1) into a new buffer;
        /// Trim drops trailing blanks.
        /// </summary>
        public IntPtr AllocStr(IntPtr Str, bool Trim, int Len)
        {
            if (Str == IntPtr.Zero)
                return IntPtr.Zero;
            if (Len == -1)
                Len = MemUtils.StrLen(Str);
            if (Trim)
                while (Len > 0 && Marshal.ReadByte(Str, Len - 1) == 32)
                    Len--;
            IntPtr Result = NewBuf(Len + 1);
            MemUtils.CopyBuffer(Str, Result, Len);
            Marshal.WriteByte(Result, Len, 0);
            return Result;
        }

        /// <summary>As AllocStr for a UTF-16 string; Len counts characters.</summary>
        public IntPtr AllocWideStr(IntPtr Str, bool Trim, int Len)
        {
            if (Str == IntPtr.Zero)
                return IntPtr.Zero;
            if (Len == -1)
            {
                Len = 0;
                while (Marshal.ReadInt16(Str, Len * 2) != 0)
                    Len++;
            }
            if (Trim)
                while (Len > 0 && Marshal.ReadInt16(Str, (Len - 1) * 2) == 32)
                    Len--;
            IntPtr Result = NewBuf((Len + 1) * 2);
            MemUtils.CopyBuffer(Str, Result, Len * 2);
            Marshal.WriteInt16(Result, Len * 2, 0);
            return Result;
        }

        /// <summary>Replaces an ANSI string buffer by one of its own length.</summary>
        public IntPtr ReAllocStr(IntPtr Str, bool Trim)
        {
            IntPtr Result = AllocStr(Str, Trim, -1);
            DisposeBuf(Str);
            return Result;
        }

        public void AddRef(IntPtr Buf)
        {
            if (Buf == IntPtr.Zero)
                return;
            lock (FBuffers)
                if (FBuffers.Contains(Buf))
                    Marshal.WriteInt32(Buf - HeaderSize, Marshal.ReadInt32(Buf - HeaderSize) + 1);
        }

        /// <summary>Drops one reference; the last one releases the buffer.</summary>
        public void DisposeBuf(IntPtr Buf)
        {
            if (Buf == IntPtr.Zero)
                return;
            lock (FBuffers)
            {
                if (!FBuffers.Contains(Buf))
                    return;
                int RefCount = Marshal.ReadInt32(Buf - HeaderSize) - 1;
                if (RefCount > 0)
                    Marshal.WriteInt32(Buf - HeaderSize, RefCount);
                else
                {
                    FBuffers.Remove(Buf);
                    Marshal.FreeHGlobal(Buf - HeaderSize);
                }
            }
        }

        public void Clear()
        {
            lock (FBuffers)
            {
                foreach (IntPtr Buf in FBuffers)
                    Marshal.FreeHGlobal(Buf - HeaderSize);
                FBuffers.Clear();
            }
        }

        [CLSCompliant(false), ComVisible(false)]
        public class StringHeapFactory : ClassReference
        {
            public static StringHeapFactory Instance;
            public StringHeapFactory()
            {
                FInstanceTypeHandle = typeof(TStringHeap).TypeHandle;
            }
            static StringHeapFactory()
            {
                Instance = new StringHeapFactory();
            }
            public virtual object CreateInstance() { return new TStringHeap(); }
        }
    }
}
