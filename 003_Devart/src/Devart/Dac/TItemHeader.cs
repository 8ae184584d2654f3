/*
 * Defines the sequential layouts the record store keeps in unmanaged memory: the item, block and
 * blob-piece headers, plus the record-info and bookmark layouts, each with a pointer wrapper.
 * Every wrapper holds a single IntPtr and reads or writes a field by casting that address to the
 * matching struct pointer. No copy of the header lives in the wrapper, so a change made through
 * one wrapper is seen through every other wrapper on the same address. The link fields are
 * themselves wrappers, so a chain is walked by chaining properties, for example
 * item.Block.Next.ItemCount. Because the wrappers convert implicitly to and from IntPtr, a raw
 * allocation can be assigned straight to a wrapper and compared with IntPtr.Zero without a cast.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace Devart.Dac
{
    /// <summary>
    /// Header of one record slot in a block of the block manager; the record data follows it.
    /// Flag is 238 for a slot in use and 221 for a slot on the free list.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct TItemHeader
    {
        /// <summary>
        /// Back link from a slot to the block that contains it, so code holding only an item
        /// wrapper can reach that block's header and its neighbours in the block list.
        /// </summary>
        public PBlockHeader Block;
        /// <summary>
        /// Prev and Next are stored inline as wrappers whose only field is an IntPtr, so each takes
        /// exactly the size of a pointer in the sequential layout.
        /// </summary>
        public PItemHeader Prev;
        public PItemHeader Next;
        /// <summary>
        /// A further item link, held the same way as Prev and Next.
        /// </summary>
        public PItemHeader Rollback;
        public TItemStatus Status;
        public TUpdateRecAction UpdateResult;
        public TItemFilterState FilterResult;
        public byte Flag;
        /// <summary>
        /// Order sits after the one-byte Flag, so with sequential layout the runtime may insert
        /// padding before this int; code that computes header sizes should use sizeof rather than
        /// add up the field sizes.
        /// </summary>
        public int Order;
    }

    /// <summary>
    /// Header of a block of ItemCount record slots, linked in the block manager's block list.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct TBlockHeader
    {
        public int ItemCount;
        /// <summary>
        /// UsedItems is a ushort while ItemCount is an int, so the used count of a block ranges
        /// from 0 to 65535.
        /// </summary>
        public ushort UsedItems;
        /// <summary>
        /// Prev and Next chain the blocks into the block list and are walked through PBlockHeader
        /// properties.
        /// </summary>
        public PBlockHeader Prev;
        public PBlockHeader Next;
    }

    /// <summary>
    /// Header of one piece of blob data; Size data bytes follow it, of which the first Used are
    /// content. Blob is the owner's hash code while the piece is linked, 0 otherwise.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct TPieceHeader
    {
        /// <summary>
        /// Blob, Size and Used are ints, so a single piece describes at most int.MaxValue data
        /// bytes.
        /// </summary>
        public int Blob;
        public int Size;
        public int Used;
        public PPieceHeader Prev;
        public PPieceHeader Next;
    }

    /// <summary>
    /// Record information kept in a dataset record buffer after the calculated-field area.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct TRecInfo
    {
        /// <summary>
        /// These fields are read and written in place through PRecInfo, so their order here fixes
        /// their offsets inside the record buffer.
        /// </summary>
        public int RecordNumber;
        public TUpdateStatus UpdateStatus;
        public TBookmarkFlag BookmarkFlag;
        public bool RefComplexFields;
    }

    /// <summary>
    /// A bookmark: the item, its order and the refresh iteration it was taken in.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct TRecBookmark
    {
        public int RefreshIteration;
        /// <summary>
        /// Item is stored as a PItemHeader, whose layout is one IntPtr, so a bookmark holds the raw
        /// address of the item header.
        /// </summary>
        public PItemHeader Item;
        public int Order;
    }

    /// <summary>Pointer to a TItemHeader in unmanaged memory.</summary>
    [StructLayout(LayoutKind.Sequential)]
    public unsafe struct PItemHeader
    {
        /// <summary>
        /// The only field, so the wrapper is pointer-sized. Every property dereferences it, so a
        /// default wrapper (IntPtr.Zero) or a freed address must not be read or written through.
        /// </summary>
        private IntPtr FPtr;

        /// <summary>
        /// Each property casts FPtr to TItemHeader* and works on the field in place; a get returns
        /// the current memory value and a set writes straight to memory.
        /// </summary>
        public PBlockHeader Block { get { return ((TItemHeader*)FPtr)->Block; } set { ((TItemHeader*)FPtr)->Block = value; } }
        public PItemHeader Prev { get { return ((TItemHeader*)FPtr)->Prev; } set { ((TItemHeader*)FPtr)->Prev = value; } }
        public PItemHeader Next { get { return ((TItemHeader*)FPtr)->Next; } set { ((TItemHeader*)FPtr)->Next = value; } }
        public PItemHeader Rollback { get { return ((TItemHeader*)FPtr)->Rollback; } set { ((TItemHeader*)FPtr)->Rollback = value; } }
        public TItemStatus Status { get { return ((TItemHeader*)FPtr)->Status; } set { ((TItemHeader*)FPtr)->Status = value; } }
        public TUpdateRecAction UpdateResult { get { return ((TItemHeader*)FPtr)->UpdateResult; } set { ((TItemHeader*)FPtr)->UpdateResult = value; } }
        public TItemFilterState FilterResult { get { return ((TItemHeader*)FPtr)->FilterResult; } set { ((TItemHeader*)FPtr)->FilterResult = value; } }
        public byte Flag { get { return ((TItemHeader*)FPtr)->Flag; } set { ((TItemHeader*)FPtr)->Flag = value; } }
        public int Order { get { return ((TItemHeader*)FPtr)->Order; } set { ((TItemHeader*)FPtr)->Order = value; } }

        /// <summary>
        /// Implicit conversions let an allocated address be used as a wrapper, and a wrapper be
        /// passed wherever an IntPtr is expected, such as to the Marshal methods.
        /// </summary>
        public static implicit operator PItemHeader(IntPtr Value) { PItemHeader Result; Result.FPtr = Value; return Result; }
        public static implicit operator IntPtr(PItemHeader Value) { return Value.FPtr; }
        /// <summary>
        /// Equality compares addresses only, never header contents: two wrappers over different
        /// slots with equal fields are unequal.
        /// </summary>
        public static bool operator ==(PItemHeader A, PItemHeader B) { return A.FPtr == B.FPtr; }
        public static bool operator !=(PItemHeader A, PItemHeader B) { return A.FPtr != B.FPtr; }
        /// <summary>
        /// The IntPtr overloads allow tests such as item == IntPtr.Zero or Next != IntPtr.Zero
        /// without converting first.
        /// </summary>
        public static bool operator ==(PItemHeader A, IntPtr B) { return A.FPtr == B; }
        public static bool operator !=(PItemHeader A, IntPtr B) { return A.FPtr != B; }
        public static bool operator ==(IntPtr A, PItemHeader B) { return A == B.FPtr; }
        public static bool operator !=(IntPtr A, PItemHeader B) { return A != B.FPtr; }
        /// <summary>
        /// Equals and GetHashCode use the same address identity as ==, so a wrapper can serve as a
        /// dictionary or hash-set key for its address.
        /// </summary>
        public override bool Equals(object Obj) { return Obj is PItemHeader && ((PItemHeader)Obj).FPtr == FPtr; }
        public override int GetHashCode() { return FPtr.GetHashCode(); }
    }

    /// <summary>Pointer to a TBlockHeader in unmanaged memory.</summary>
    [StructLayout(LayoutKind.Sequential)]
    public unsafe struct PBlockHeader
    {
        /// <summary>
        /// Same single-address pattern as PItemHeader, applied to TBlockHeader.
        /// </summary>
        private IntPtr FPtr;

        public int ItemCount { get { return ((TBlockHeader*)FPtr)->ItemCount; } set { ((TBlockHeader*)FPtr)->ItemCount = value; } }
        public ushort UsedItems { get { return ((TBlockHeader*)FPtr)->UsedItems; } set { ((TBlockHeader*)FPtr)->UsedItems = value; } }
        public PBlockHeader Prev { get { return ((TBlockHeader*)FPtr)->Prev; } set { ((TBlockHeader*)FPtr)->Prev = value; } }
        public PBlockHeader Next { get { return ((TBlockHeader*)FPtr)->Next; } set { ((TBlockHeader*)FPtr)->Next = value; } }

        public static implicit operator PBlockHeader(IntPtr Value) { PBlockHeader Result; Result.FPtr = Value; return Result; }
        public static implicit operator IntPtr(PBlockHeader Value) { return Value.FPtr; }
        /// <summary>
        /// Block wrappers compare by address, like item wrappers.
        /// </summary>
        public static bool operator ==(PBlockHeader A, PBlockHeader B) { return A.FPtr == B.FPtr; }
        public static bool operator !=(PBlockHeader A, PBlockHeader B) { return A.FPtr != B.FPtr; }
        public static bool operator ==(PBlockHeader A, IntPtr B) { return A.FPtr == B; }
        public static bool operator !=(PBlockHeader A, IntPtr B) { return A.FPtr != B; }
        public static bool operator ==(IntPtr A, PBlockHeader B) { return A == B.FPtr; }
        public static bool operator !=(IntPtr A, PBlockHeader B) { return A != B.FPtr; }
        public override bool Equals(object Obj) { return Obj is PBlockHeader && ((PBlockHeader)Obj).FPtr == FPtr; }
        public override int GetHashCode() { return FPtr.GetHashCode(); }
    }

    /// <summary>Pointer to a TPieceHeader in unmanaged memory.</summary>
    [StructLayout(LayoutKind.Sequential)]
    public unsafe struct PPieceHeader
    {
        /// <summary>
        /// Same single-address pattern, applied to TPieceHeader.
        /// </summary>
        private IntPtr FPtr;

        public int Blob { get { return ((TPieceHeader*)FPtr)->Blob; } set { ((TPieceHeader*)FPtr)->Blob = value; } }
        public int Size { get { return ((TPieceHeader*)FPtr)->Size; } set { ((TPieceHeader*)FPtr)->Size = value; } }
        public int Used { get { return ((TPieceHeader*)FPtr)->Used; } set { ((TPieceHeader*)FPtr)->Used = value; } }
        public PPieceHeader Prev { get { return ((TPieceHeader*)FPtr)->Prev; } set { ((TPieceHeader*)FPtr)->Prev = value; } }
        public PPieceHeader Next { get { return ((TPieceHeader*)FPtr)->Next; } set { ((TPieceHeader*)FPtr)->Next = value; } }

        public static implicit operator PPieceHeader(IntPtr Value) { PPieceHeader Result; Result.FPtr = Value; return Result; }
        public static implicit operator IntPtr(PPieceHeader Value) { return Value.FPtr; }
        /// <summary>
        /// Piece wrappers compare by address, like item and block wrappers.
        /// </summary>
        public static bool operator ==(PPieceHeader A, PPieceHeader B) { return A.FPtr == B.FPtr; }
        public static bool operator !=(PPieceHeader A, PPieceHeader B) { return A.FPtr != B.FPtr; }
        public static bool operator ==(PPieceHeader A, IntPtr B) { return A.FPtr == B; }
        public static bool operator !=(PPieceHeader A, IntPtr B) { return A.FPtr != B; }
        public static bool operator ==(IntPtr A, PPieceHeader B) { return A == B.FPtr; }
        public static bool operator !=(IntPtr A, PPieceHeader B) { return A != B.FPtr; }
        public override bool Equals(object Obj) { return Obj is PPieceHeader && ((PPieceHeader)Obj).FPtr == FPtr; }
        public override int GetHashCode() { return FPtr.GetHashCode(); }
    }

    /// <summary>Pointer to a TRecInfo inside a record buffer.</summary>
    [StructLayout(LayoutKind.Sequential)]
    public unsafe struct PRecInfo
    {
        /// <summary>
        /// Unlike the three header wrappers, this one declares no equality operators; to compare
        /// two of them, convert both to IntPtr first.
        /// </summary>
        private IntPtr FPtr;

        /// <summary>
        /// Properties read and write the TRecInfo fields at FPtr in place, so FPtr must point at
        /// the record-info area of a live record buffer.
        /// </summary>
        public int RecordNumber { get { return ((TRecInfo*)FPtr)->RecordNumber; } set { ((TRecInfo*)FPtr)->RecordNumber = value; } }
        public TUpdateStatus UpdateStatus { get { return ((TRecInfo*)FPtr)->UpdateStatus; } set { ((TRecInfo*)FPtr)->UpdateStatus = value; } }
        public TBookmarkFlag BookmarkFlag { get { return ((TRecInfo*)FPtr)->BookmarkFlag; } set { ((TRecInfo*)FPtr)->BookmarkFlag = value; } }
        public bool RefComplexFields { get { return ((TRecInfo*)FPtr)->RefComplexFields; } set { ((TRecInfo*)FPtr)->RefComplexFields = value; } }

        public static implicit operator PRecInfo(IntPtr Value) { PRecInfo Result; Result.FPtr = Value; return Result; }
        public static implicit operator IntPtr(PRecInfo Value) { return Value.FPtr; }
    }

    /// <summary>Pointer to a TRecBookmark inside a record buffer or bookmark.</summary>
    [StructLayout(LayoutKind.Sequential)]
    public unsafe struct PRecBookmark
    {
        /// <summary>
        /// Like PRecInfo, this wrapper has no equality operators of its own.
        /// </summary>
        private IntPtr FPtr;

        public int RefreshIteration { get { return ((TRecBookmark*)FPtr)->RefreshIteration; } set { ((TRecBookmark*)FPtr)->RefreshIteration = value; } }
        /// <summary>
        /// Item returns the stored item address as a PItemHeader, so bookmark.Item.Order reads the
        /// order that is currently in the item header, not the Order saved in the bookmark.
        /// </summary>
        public PItemHeader Item { get { return ((TRecBookmark*)FPtr)->Item; } set { ((TRecBookmark*)FPtr)->Item = value; } }
        public int Order { get { return ((TRecBookmark*)FPtr)->Order; } set { ((TRecBookmark*)FPtr)->Order = value; } }

        public static implicit operator PRecBookmark(IntPtr Value) { PRecBookmark Result; Result.FPtr = Value; return Result; }
        public static implicit operator IntPtr(PRecBookmark Value) { return Value.FPtr; }
    }
}
