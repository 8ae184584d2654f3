/*
 * Keeps a dataset's rows in memory as a doubly linked list of items, each a TItemHeader followed
 * by the record bytes, and provides cursor movement, record numbering, filtering, sorting and
 * cached updates over that list. InsertRecord, UpdateRecord and DeleteRecord change the list, keep
 * it ordered by the parsed index columns through MoveSortedRecord or QuickSort, and renumber items
 * with ReorderItems, so that a record number is an item's Order plus FRecordNoOffset. With cached
 * updates on, each change adds an entry to a singly linked change list running from Cache to
 * LastCacheItem, and updated rows keep a rollback copy of their old values. ApplyUpdates sends
 * those entries in list order, CommitUpdates drops the applied ones, and CancelUpdates or
 * RevertRecord undo them through RevertItem. OmitRecord decides whether a row is visible and
 * caches the answer in the item, so code that changes a record or the filter resets that cached
 * state before renumbering.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Devart.Dac.Units;

namespace Devart.Dac
{
    public partial class TMemData : TData
    {
        /// <summary>
        /// Token codes returned by TBoolParser.GetNext, used by UpdateIndexFields to read the index
        /// field list.
        /// </summary>
        private const int lcEnd = 0;
        private const int lcString = -106;
        private const int lcIdent = -103;
        private const int lcSymbol = -102;
        private const int lxLeftBracket = 11;
        private const int lxRightBracket = 12;

        /// <summary>
        /// Data type codes as stored in TFieldDesc.DataType and passed as ValueType; they pick the
        /// read and compare path in the comparison methods.
        /// </summary>
        private const int dtString = 1;
        private const int dtInt8 = 2;
        private const int dtInt16 = 3;
        private const int dtInt32 = 4;
        private const int dtFloat = 5;
        private const int dtDate = 6;
        private const int dtTime = 7;
        private const int dtDateTime = 8;
        private const int dtUInt16 = 9;
        private const int dtBoolean = 10;
        private const int dtInt64 = 11;
        private const int dtBFloat = 12;
        private const int dtVariant = 19;
        private const int dtExtString = 20;
        private const int dtBytes = 21;
        private const int dtVarBytes = 22;
        private const int dtExtVarBytes = 23;
        private const int dtUInt32 = 24;
        private const int dtWideString = 25;
        private const int dtExtWideString = 26;
        private const int dtCurrency = 27;
        private const int dtBCD = 28;
        private const int dtGuid = 29;
        private const int dtSQLTimeStamp = 31;

        /// <summary>
        /// Head of the singly linked list of pending change entries; null when no change is cached.
        /// New entries go to the tail through AddCacheItem.
        /// </summary>
        internal TCacheItem Cache;
        /// <summary>
        /// Tail of the change list, kept so AddCacheItem can append without walking; null whenever
        /// Cache is null.
        /// </summary>
        internal TCacheItem LastCacheItem;
        /// <summary>
        /// Copy of MemData.RefreshIteration taken in InitData. Bookmarks store it, and
        /// SetToBookmark and CompareBookmarks only trust an item pointer when the stored copy still
        /// matches.
        /// </summary>
        internal int FRefreshIteration;
        /// <summary>
        /// Raw index text such as "Name DESC CIS; Id"; parsed into FIndexFields by
        /// UpdateIndexFields.
        /// </summary>
        internal string FIndexFieldNames;
        /// <summary>
        /// Parsed sort columns in priority order; an empty list means the items are kept in arrival
        /// order and no sorting or moving is done.
        /// </summary>
        internal TSortColumns FIndexFields;
        /// <summary>
        /// Visible items in record-number order, index RecNo - 1, built by PrepareRecNoCache. A
        /// null or empty array means no cache; any change to order or visibility replaces it with
        /// an empty array.
        /// </summary>
        internal PItemHeader[] FRecordNoCache;

        /// <summary>
        /// Ends of the item list; both are null when the dataset holds no rows.
        /// </summary>
        protected internal PItemHeader FirstItem;
        protected internal PItemHeader LastItem;
        /// <summary>
        /// Cursor item. Null together with FBOF or FEOF places the cursor before the first or after
        /// the last row.
        /// </summary>
        protected internal PItemHeader CurrentItem;
        /// <summary>
        /// Allocates, copies and frees the item memory; the record data of an item starts
        /// sizeof(TItemHeader) bytes after the item pointer.
        /// </summary>
        protected internal TBlockManager BlockMan;

        /// <summary>
        /// Rebuilds FIndexFields from FIndexFieldNames. Entries are separated by ";" or ",", a name
        /// may be wrapped in brackets, and each may be followed by at most one of DESC/ASC and one
        /// of CIS/CS/BIN. "Name DESC CIS; [Order Date]" gives Name descending case-insensitive,
        /// then "Order Date" with the SetSortDefaults values. A repeated or unknown modifier throws
        /// the invalid-format error and an unknown field throws SFieldNotFound.
        /// </summary>
        internal void UpdateIndexFields()
        {
            TSortColumn SortColumn; bool DescOrderSet; TFieldDesc FieldDesc; bool SortTypeSet; string S; string N;

            // Cleared first, so blank text leaves no sort columns and a failed parse leaves only
            // the columns read before the error.
            FIndexFields.Clear();
            string Names = FIndexFieldNames;
            if( !string.IsNullOrEmpty(SysUtils.Trim(Names)) )
            {
                Parser = new TBoolParser(Names);
                try
                {
                    Parser.ToBegin();
                    Code = Parser.GetNext(out S);
                    while( Code != lcEnd )
                    {
                        // A name can be a plain identifier, a quoted string or a bracketed run;
                        // separators are handled in the branch further down.
                        if( Code == lcIdent || Code == lcString || Code == lxLeftBracket )
                        {
                            if( Code == lxLeftBracket )
                            {
                                // Blanks are kept inside brackets so names with spaces survive:
                                // the tokens are joined until the closing bracket or the end of
                                // text, and blank skipping is turned back on afterwards.
                                Parser.OmitBlank = false;
                                Code = Parser.GetNext(out S);
                                N = "";
                                while( Code != lxRightBracket && Code != lcEnd )
                                {
                                    N += S;
                                    Code = Parser.GetNext(out S);
                                }
                                Parser.OmitBlank = true;
                                S = N;
                            }
                            // Name lookup goes through Fields.FindField; a null result is reported
                            // with the name as read.
                            FieldDesc = Fields.FindField(S);
                            if( FieldDesc == null )
                                throw new Exception(SysUtils.Format(DAConsts.SFieldNotFound, new object[] { S }));
                            SortColumn = new TSortColumn();
                            SortColumn.FieldDesc = FieldDesc;
                            // Defaults are applied before the modifiers so that only the modifiers
                            // actually written override them.
                            SetSortDefaults(SortColumn);
                            FIndexFields.Add(SortColumn);
                            Code = Parser.GetNext(out S);
                            // These two flags make each modifier group usable once per column; a
                            // second DESC or a DESC after ASC falls through to the error.
                            SortTypeSet = false;
                            DescOrderSet = false;
                            // Reads modifiers until the end of text or the next ";" or ","
                            // separator; the separator itself is consumed by the outer loop.
                            while( Code != lcEnd && !(Code == lcSymbol && (S == ";" || S == ",")) )
                            {
                                if( Code == lcIdent )
                                {
                                    if( !DescOrderSet && SysUtils.UpperCase(S) == "DESC" )
                                    {
                                        SortColumn.DescendingOrder = true;
                                        DescOrderSet = true;
                                    }
                                    else
                                        if( !DescOrderSet && SysUtils.UpperCase(S) == "ASC" )
                                        {
                                            SortColumn.DescendingOrder = false;
                                            DescOrderSet = true;
                                        }
                                        else
                                            if( !SortTypeSet && SysUtils.UpperCase(S) == "CIS" )
                                            {
                                                SortColumn.SortType = TSortType.stCaseInsensitive;
                                                SortTypeSet = true;
                                            }
                                            else
                                                if( !SortTypeSet && SysUtils.UpperCase(S) == "CS" )
                                                {
                                                    SortColumn.SortType = TSortType.stCaseSensitive;
                                                    SortTypeSet = true;
                                                }
                                                else
                                                    if( !SortTypeSet && SysUtils.UpperCase(S) == "BIN" )
                                                    {
                                                        SortColumn.SortType = TSortType.stBinary;
                                                        SortTypeSet = true;
                                                    }
                                                    else
                                                        ThrowInvalidIndexFormat();
                                    Code = Parser.GetNext(out S);
                                }
                                else
                                    ThrowInvalidIndexFormat();
                            }			// while
                        }
                        else
                            if( Code == lcSymbol )
                            {
                                // Stray or repeated separators such as ";;" or a leading ";" are
                                // skipped; any other symbol is rejected.
                                if( !(S == ";" || S == ",") )
                                    ThrowInvalidIndexFormat();
                                Code = Parser.GetNext(out S);
                            }
                            else
                                ThrowInvalidIndexFormat();
                    }			// while
                }
                finally
                {
                    Parser.Free();
                }
            }
        }

        /// <summary>
        /// Compares two record buffers column by column and returns the first non-zero result,
        /// negated for descending columns; positive means RecBuf1 sorts after RecBuf2, and with no
        /// sort columns the result is 0.
        /// </summary>
        internal int CompareRecords(IntPtr RecBuf1, IntPtr RecBuf2)
        {
            TSortColumn SortColumn; int i; int Res; int j; int Sign; IntPtr RecBuf1Cached; IntPtr RecBuf2Cached;

            RecBuf1Cached = IntPtr.Zero;
            RecBuf2Cached = IntPtr.Zero;
            Res = 0;
            try
            {
                // j holds the last column index, so the loop visits every column unless a
                // difference is found first.
                for (i = 0, j = FIndexFields.Count - 1; i <= j; i++)
                {
                    SortColumn = FIndexFields[i];
                    if (SortColumn.DescendingOrder) Sign = -1; else Sign = 1;
                    if (SortColumn.FieldDesc.FieldDescKind == TFieldDescKind.fdkCalculated)
                    {
                        // Calculated columns need the calculated part of the record, so both
                        // records are copied into scratch buffers of FRecordSize + CalcRecordSize
                        // bytes filled by FOnGetCachedBuffer; this happens once per call, at the
                        // first calculated column.
                        if (RecBuf1Cached == IntPtr.Zero)
                        {
                            RecBuf1Cached = Marshal.AllocHGlobal(FRecordSize + CalcRecordSize);
                            RecBuf2Cached = Marshal.AllocHGlobal(FRecordSize + CalcRecordSize);
                            if (FOnGetCachedBuffer != null)
                                FOnGetCachedBuffer(RecBuf1Cached, RecBuf1);
                            if (FOnGetCachedBuffer != null)
                                FOnGetCachedBuffer(RecBuf2Cached, RecBuf2);
                        }
                        // With Sign = -1 for a descending column, a field result of 1 becomes -1,
                        // reversing that column's order.
                        Res = CompareFields(RecBuf1Cached, RecBuf2Cached, SortColumn) * Sign;
                    }
                    else
                        Res = CompareFields(RecBuf1, RecBuf2, SortColumn) * Sign;
                    // Later columns only break ties of earlier ones.
                    if (Res != 0)
                        break;
                }			// for
            }
            finally
            {
                // The scratch buffers are freed even when a comparison throws.
                if (RecBuf1Cached != IntPtr.Zero)
                    Marshal.FreeHGlobal(RecBuf1Cached);
                if (RecBuf2Cached != IntPtr.Zero)
                    Marshal.FreeHGlobal(RecBuf2Cached);
            }
            return Res;
        }

        internal void Exchange(PItemHeader I, PItemHeader J)
        {
            PItemHeader T1; PItemHeader T2;

            T1 = I.Next;
            T2 = J.Prev;
            // T1 and T2 keep I's old successor and J's old predecessor before the links are
            // overwritten below.
            if ((IntPtr)I.Prev != IntPtr.Zero)
            {
                PItemHeader PrevItem = I.Prev;
                PrevItem.Next = J;
            }
            if ((IntPtr)J.Next != IntPtr.Zero)
            {
                PItemHeader NextItem = J.Next;
                NextItem.Prev = I;
            }
            J.Prev = I.Prev;
            I.Next = J.Next;
            // When J directly follows I, T1 is J itself and T2 is I, so the two are simply linked
            // to each other in reverse.
            if (T1 == J)
            {
                I.Prev = J;
                J.Next = I;
            }
            else
            {
                I.Prev = T2;
                if ((IntPtr)T2 != IntPtr.Zero)
                    T2.Next = I;
                J.Next = T1;
                if ((IntPtr)T1 != IntPtr.Zero)
                    T1.Prev = J;
            }
            if (I == FirstItem)
                FirstItem = J;
            if (J == LastItem)
                LastItem = I;
        }

        /// <summary>
        /// Moves CurrentItem toward the end (Dir &gt; 0) or the start (Dir &lt; 0) by swapping with
        /// its neighbour until it no longer sorts past that neighbour. Exchange keeps the item
        /// pointer, so CurrentItem follows the moved row. Order numbers are not touched; callers
        /// renumber afterwards.
        /// </summary>
        internal unsafe void MoveSortedRecord(int Dir)
        {
            if (Dir != 0)
            {
                while (true)				// Repeat
                {
                    if (Dir > 0)
                    {
                        // Stops at the end of the list or when the successor does not sort before
                        // the current record; equal records are not passed.
                        if ((IntPtr)CurrentItem.Next != IntPtr.Zero && CompareRecords(MemUtils.PtrOffset((IntPtr)CurrentItem, sizeof(TItemHeader)), MemUtils.PtrOffset((IntPtr)CurrentItem.Next, sizeof(TItemHeader))) > 0)
                            Exchange(CurrentItem, CurrentItem.Next);
                        else
                            break;
                    }
                    else
                    {
                        // Mirror of the forward case: swaps with the predecessor while the current
                        // record sorts strictly before it.
                        if ((IntPtr)CurrentItem.Prev != IntPtr.Zero && CompareRecords(MemUtils.PtrOffset((IntPtr)CurrentItem, sizeof(TItemHeader)), MemUtils.PtrOffset((IntPtr)CurrentItem.Prev, sizeof(TItemHeader))) < 0)
                            Exchange(CurrentItem.Prev, CurrentItem);
                        else
                            break;
                    }
                }			// repeat
            }
        }

        /// <summary>
        /// Quicksort over the linked range L..R with pivot item P. T scans forward and B backward,
        /// and out-of-place pairs are swapped with Exchange. IndT and IndB advance one step for
        /// every two steps of T and B, so they sit near the middle of the scanned parts and serve
        /// as pivots for the two sub-ranges. The left part is handled by recursion and the right
        /// part by looping.
        /// </summary>
        internal unsafe void QuickSort(PItemHeader L, PItemHeader R, PItemHeader P)
        {
            bool FlagT, FlagB; PItemHeader IndT, IndB, T, B, N;

            do
            {
                T = L;
                B = R;
                IndT = T;
                IndB = B;
                FlagT = false;
                FlagB = false;
                while (true)
                {
                    // The scans stop on the pivot itself, so P is never passed and never compared
                    // with itself.
                    while ((IntPtr)T != (IntPtr)P && CompareRecords(MemUtils.PtrOffset((IntPtr)T, sizeof(TItemHeader)), MemUtils.PtrOffset((IntPtr)P, sizeof(TItemHeader))) < 0)
                    {
                        T = T.Next;
                        // FlagT alternates on each step of T, so IndT moves on every second step:
                        // after four steps of T, IndT has moved two.
                        if (FlagT)
                            IndT = IndT.Next;
                        FlagT = !FlagT;
                    }
                    while ((IntPtr)B != (IntPtr)P && CompareRecords(MemUtils.PtrOffset((IntPtr)B, sizeof(TItemHeader)), MemUtils.PtrOffset((IntPtr)P, sizeof(TItemHeader))) > 0)
                    {
                        B = B.Prev;
                        if (FlagB)
                            IndB = IndB.Prev;
                        FlagB = !FlagB;
                    }
                    // The scans have met or crossed, which ends this partition pass.
                    if (B.Next == T || T == B)
                        break;
                    // Equal records are not swapped, which avoids needless relinking.
                    if (CompareRecords(MemUtils.PtrOffset((IntPtr)T, sizeof(TItemHeader)), MemUtils.PtrOffset((IntPtr)B, sizeof(TItemHeader))) != 0)
                    {
                        Exchange(T, B);
                        // Exchange moved the nodes, not the data, so T and B are swapped back to
                        // name the items now at the forward and backward scan positions.
                        N = T; T = B; B = N;
                        if (L == T)
                            L = B;
                        else
                            if (L == B)
                                L = T;
                        // Every marker that named one of the two swapped items is redirected to
                        // the other so that the range ends and midpoints keep their positions.
                        if (IndB == T)
                            IndB = B;
                        else
                            if (IndB == B)
                                IndB = T;
                        if (IndT == T)
                            IndT = B;
                        else
                            if (IndT == B)
                                IndT = T;
                        if (R == T)
                            R = B;
                        else
                            if (R == B)
                                R = T;
                    }
                    // After a swap both scans step past the pair, except that a scan standing on
                    // the pivot stays there.
                    if ((IntPtr)T != (IntPtr)P)
                    {
                        T = T.Next;
                        if (FlagT)
                            IndT = IndT.Next;
                        FlagT = !FlagT;
                    }
                    if ((IntPtr)B != (IntPtr)P)
                    {
                        B = B.Prev;
                        if (FlagB)
                            IndB = IndB.Prev;
                        FlagB = !FlagB;
                    }
                }
                // The part from L to B is sorted recursively with IndT, the midpoint of the
                // forward scan, as its pivot.
                if ((IntPtr)L != (IntPtr)B)
                    QuickSort(L, B, IndT);
                // When the scans met on one item, the right part starts after it unless it is
                // already the right end.
                if (T == B && (IntPtr)T != (IntPtr)R)
                    T = T.Next;
                L = T;
                // The loop continues on T..R with IndB, the midpoint of the backward scan, as
                // pivot, until the range collapses to R.
                P = IndB;
            }
            while (!(T == R));
        }

        /// <summary>
        /// Restores an updated item from its rollback copy and frees that copy. Blob fields keep
        /// the same TBlob object as the current record but with the old data, the old record bytes
        /// are then copied over the current ones, and the item is moved to its sorted place for the
        /// restored values.
        /// </summary>
        internal unsafe void RollbackItem(PItemHeader Item)
        {
            int i; int j; int Dir; TBlob NewBlob; TBlob OldBlob; IntPtr OldPtr; IntPtr NewPtr;

            OldPtr = MemUtils.PtrOffset((IntPtr)Item.Rollback, sizeof(TItemHeader));
            NewPtr = MemUtils.PtrOffset((IntPtr)Item, sizeof(TItemHeader));
            for(i = 0, j = FieldCount-1; i <= j; i++)
            {
                // Blob slots hold a GC handle to a TBlob, so the objects are resolved from the
                // handles rather than compared as raw bytes.
                if( IsBlobFieldType(Fields[i].DataType) )
                {
                    NewBlob = MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(NewPtr, Fields[i].Offset)) as TBlob;
                    OldBlob = MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(OldPtr, Fields[i].Offset)) as TBlob;
                    // When the copies refer to different blobs, the current blob takes over the
                    // old data and the rollback slot is pointed at the current blob, so the
                    // CopyRecord below carries that blob back into the item.
                    if( !Object.Equals(NewBlob, OldBlob) )
                    {
                        NewBlob.AddRef();
                        NewBlob.SetData(OldBlob.FData);
                        // NewBlob gets its extra reference before FreeComplexFields is run on the
                        // current record further down.
                        Marshal.WriteIntPtr(OldPtr, Fields[i].Offset, NewBlob.GCHandle);
                        OldBlob.Free();
                    }
                }
            }
            // Computed before the copy: a positive Dir means the restored values sort after the
            // current ones, so the item is moved toward the end.
            Dir = CompareRecords(OldPtr, NewPtr);
            FreeComplexFields(NewPtr, true);
            // CopyRecord takes the source first, so the rollback bytes overwrite the item's
            // record.
            BlockMan.CopyRecord(Item.Rollback, Item);
            BlockMan.FreeItem(Item.Rollback);
            Item.Rollback = (PItemHeader)IntPtr.Zero;
            // CurrentItem is borrowed because MoveSortedRecord only works on the cursor; the
            // finally puts the caller's cursor back.
            if( FIndexFields.Count > 0 )
            {
                PItemHeader SavedItem = CurrentItem;
                CurrentItem = Item;
                try
                {
                    MoveSortedRecord(Dir);
                }
                finally
                {
                    CurrentItem = SavedItem;
                }
            }
        }

        /// <summary>
        /// Links a new item before the cursor and returns it, or appends when the cursor is past
        /// the end. From BOF it inserts before the first item. Order is left unset here; AddRecord
        /// renumbers through ReorderItems.
        /// </summary>
        protected internal PItemHeader InsertItem()
        {
            PItemHeader AItem = default(PItemHeader);

            if( Eof )
                return AppendItem();
            else
            {
                // At BOF CurrentItem is null, so it is pointed at FirstItem first to insert at the
                // front.
                if( Bof )
                    CurrentItem = FirstItem;
                BlockMan.AllocItem(ref AItem);
                // With an empty list CurrentItem is still null here, so the new item gets no
                // neighbours.
                AItem.Next = CurrentItem;
                if( (IntPtr)CurrentItem != IntPtr.Zero )
                {
                    AItem.Prev = CurrentItem.Prev;
                    if( (IntPtr)CurrentItem.Prev != IntPtr.Zero )
                    {
                        PItemHeader PrevItem = CurrentItem.Prev;
                        PrevItem.Next = AItem;
                    }
                    CurrentItem.Prev = AItem;
                }
                else
                    AItem.Prev = (PItemHeader)IntPtr.Zero;
                // Also true when both are null, so the first item of an empty list becomes
                // FirstItem.
                if( FirstItem == CurrentItem )
                    FirstItem = AItem;
                // Only an empty list lacks LastItem; otherwise the last item is unchanged because
                // the new one is linked before an existing item.
                if( (IntPtr)LastItem == IntPtr.Zero )
                    LastItem = AItem;
                return AItem;
            }
        }

        /// <summary>
        /// Allocates an item at the tail and gives it the next Order after the old tail, or 1 in an
        /// empty list.
        /// </summary>
        protected internal PItemHeader AppendItem()
        {
            PItemHeader AItem = default(PItemHeader);

            BlockMan.AllocItem(ref AItem);
            // In an empty list LastItem is null, so the new item's Prev becomes null below as
            // well.
            if( (IntPtr)FirstItem == IntPtr.Zero )
            {
                FirstItem = AItem;
                AItem.Order = 1;
            }
            else
            {
                LastItem.Next = AItem;
                AItem.Order = LastItem.Order + 1;
            }
            AItem.Prev = LastItem;
            AItem.Next = (PItemHeader)IntPtr.Zero;
            LastItem = AItem;
            return AItem;
        }

        /// <summary>
        /// Unlinks Item, updates FirstItem and LastItem, moves the cursor off the item and returns
        /// its memory to BlockMan. A null item is ignored. FRecordCount is not changed here;
        /// callers adjust it.
        /// </summary>
        protected internal void DeleteItem(PItemHeader Item)
        {
            if( (IntPtr)Item != IntPtr.Zero )
            {
                if( Item == FirstItem )
                {
                    // Removing the only item empties the list and sets both BOF and EOF.
                    if( Item == LastItem )
                    {
                        CurrentItem = (PItemHeader)IntPtr.Zero;
                        FirstItem = (PItemHeader)IntPtr.Zero;
                        LastItem = (PItemHeader)IntPtr.Zero;
                        FBOF = true;
                        FEOF = true;
                    }
                    else
                    {
                        // A deleted cursor moves to the next item when the head is removed, and to
                        // the previous item when the tail is removed.
                        FirstItem = Item.Next;
                        FirstItem.Prev = (PItemHeader)IntPtr.Zero;
                        if( Item == CurrentItem )
                            CurrentItem = FirstItem;
                    }
                }
                else
                    if( Item == LastItem )
                    {
                        LastItem = Item.Prev;
                        LastItem.Next = (PItemHeader)IntPtr.Zero;
                        if( Item == CurrentItem )
                            CurrentItem = LastItem;
                    }
                    else
                    {
                        // For an inner item the cursor moves forward to the item's successor
                        // before the links are changed.
                        if( Item == CurrentItem )
                            CurrentItem = Item.Next;
                        if( (IntPtr)Item.Prev != IntPtr.Zero )
                        {
                            PItemHeader PrevItem = Item.Prev;
                            PrevItem.Next = Item.Next;
                        }
                        if( (IntPtr)Item.Next != IntPtr.Zero )
                        {
                            PItemHeader NextItem = Item.Next;
                            NextItem.Prev = Item.Prev;
                        }
                    }
                // Freed after unlinking, so no list pointer still refers to the released memory.
                BlockMan.FreeItem(Item);
            }
        }

        /// <summary>
        /// Undoes one cached change according to the item's status: an appended row is freed and
        /// removed, an updated row is restored from its rollback copy, and a deleted row becomes
        /// visible again and is counted. The change-list entry itself is removed by the callers.
        /// </summary>
        protected internal unsafe void RevertItem(PItemHeader Item)
        {
            switch (Item.Status)
            {
                // HasComplexFields guards the free, then DeleteItem unlinks the row and the count
                // drops by one.
                case TItemStatus.isAppended:
                    if( HasComplexFields )
                        FreeComplexFields(MemUtils.PtrOffset((IntPtr)Item, sizeof(TItemHeader)), true);
                    DeleteItem(Item);
                    FRecordCount--;
                    break;
                // FilterResult is reset because the restored values may change whether the row
                // passes the filter.
                case TItemStatus.isUpdated:
                    RollbackItem(Item);
                    Item.Status = TItemStatus.isUnmodified;
                    Item.UpdateResult = TUpdateRecAction.urNone;
                    Item.FilterResult = TItemFilterState.fsNotChecked;
                    break;
                // The row was not counted while deleted, so it is counted again.
                case TItemStatus.isDeleted:
                    Item.Status = TItemStatus.isUnmodified;
                    Item.UpdateResult = TUpdateRecAction.urNone;
                    Item.FilterResult = TItemFilterState.fsNotChecked;
                    FRecordCount++;
                    break;
                case TItemStatus.isUnmodified:
                    Item.UpdateResult = TUpdateRecAction.urNone;
                    Item.FilterResult = TItemFilterState.fsNotChecked;
                    break;
            }
            // Called for every status, after the item has been changed.
            InternalCacheChanged();
        }

        /// <summary>
        /// Resets the list and counters to the empty state without freeing memory; FreeData frees
        /// first and then calls this. Each call bumps the shared MemData.RefreshIteration, so
        /// bookmarks taken earlier no longer match FRefreshIteration.
        /// </summary>
        protected internal override void InitData()
        {
            FirstItem = (PItemHeader)IntPtr.Zero;
            LastItem = (PItemHeader)IntPtr.Zero;
            CurrentItem = (PItemHeader)IntPtr.Zero;
            Cache = null;
            LastCacheItem = null;
            FBOF = true;
            FEOF = true;
            FRecordCount = 0;
            FRecordNoOffset = 0;
            // BlockMan must already exist, which is why the constructor creates it before calling
            // InitData.
            BlockMan.FirstFree = (PItemHeader)IntPtr.Zero;
            MemData.RefreshIteration++;
            FRefreshIteration = MemData.RefreshIteration;
        }

        /// <summary>
        /// Releases every row and change entry and returns to the empty state. Per-record freeing
        /// of complex fields only runs when HasFreeableComplexFields says it is needed, covering
        /// rows in the list and the rollback copies reachable from the change list.
        /// </summary>
        protected internal override unsafe void FreeData()
        {
            PItemHeader Item; TCacheItem Cache1; bool FreeFields;

            // When the string heap is not backed by system allocations it is cleared in one step,
            // so the ext string and ext byte types need no per-record freeing (IncludeStrings =
            // false).
            if( !StringHeap.SysGetMem )
            {
                FreeFields = HasFreeableComplexFields(this, false);
                StringHeap.Clear();
            }
            else
                FreeFields = HasFreeableComplexFields(this, true);
            if( FreeFields )
            {
                for(Item = FirstItem; (IntPtr)Item != IntPtr.Zero; Item = Item.Next)
                    FreeComplexFields(MemUtils.PtrOffset((IntPtr)Item, sizeof(TItemHeader)), true);
                // Rollback copies are not in the item list; they can only be reached through the
                // change entries.
                Cache1 = Cache;
                if( Cache1 != null )
                {
                    do
                    {
                        Item = Cache1.Item.Rollback;
                        if( (IntPtr)Item != IntPtr.Zero )
                            FreeComplexFields(MemUtils.PtrOffset((IntPtr)Item, sizeof(TItemHeader)), true);
                        Cache1 = Cache1.Next;
                    }while(Cache1 != null);
                }
            }
            // Change entries are freed separately from their items, since BlockMan.FreeAllBlock
            // releases the item memory in one step.
            while(Cache != null)
            {
                Cache1 = Cache;
                Cache = Cache.Next;
                Cache1.Free();
            }			// while
            StringHeap.Clear();
            BlockMan.FreeAllBlock();
            InitData();
        }

        /// <summary>
        /// Renumbers Order for visible items (omitted ones get 0) and keeps RecNo = Order +
        /// FRecordNoOffset. roFull renumbers all items from 1 and sets FRecordCount. For roInsert
        /// and roDelete only the shorter side of Item is renumbered and the offset absorbs the
        /// shift. Example: ten rows numbered 1..10, the first is deleted and Item is the old second
        /// row: the backward branch gives it Order 2 and offset -1, so it reads as record 1 and the
        /// old third row reads as 2.
        /// </summary>
        protected internal void ReorderItems(PItemHeader Item, TReorderOption ReorderOption)
        {
            int No; 
            PItemHeader LItem; 
            PItemHeader NItem; 
            PItemHeader PItem;

            // Any reorder makes the record-number cache stale.
            if( FRecordNoCache != null && FRecordNoCache.Length > 0 )
                FRecordNoCache = new PItemHeader[0];
            // A partial reorder needs an anchor item; a full reorder needs a non-empty list.
            if( ((IntPtr)Item != IntPtr.Zero) || ((ReorderOption == TReorderOption.roFull) && ((IntPtr)FirstItem != IntPtr.Zero)) )
            {
                // Pick a number near Item to decide which side is shorter: the successor's Order,
                // else the predecessor's.
                if( ReorderOption == TReorderOption.roFull )
                {
                    Item = FirstItem;
                    No = 1;
                }
                else
                if( (IntPtr)Item.Next != IntPtr.Zero )
                {
                    NItem = Item.Next;
                    No = NItem.Order;
                }
                else
                if( (IntPtr)Item.Prev != IntPtr.Zero )
                {
                    PItem = Item.Prev;
                    No = PItem.Order;
                }
                else
                {
                    // A lone item is record 1 with no offset.
                    Item.Order = 1;
                    FRecordNoOffset = 0;
                    return;
                }
                // No in the upper half of the records means the tail is shorter, so numbering runs
                // forward from Item to the end; otherwise it runs backward to the start.
                if( (ReorderOption == TReorderOption.roFull) || (No > (FRecordCount + FRecordNoOffset)/2) )
                {
                    // Numbering continues from the nearest visible predecessor; with none, it
                    // restarts at 1 and the offset is cleared.
                    LItem = Item.Prev;
                    while((IntPtr)LItem != IntPtr.Zero && OmitRecord(LItem))
                        LItem = LItem.Prev;
                    if( (IntPtr)LItem != IntPtr.Zero )
                        No = LItem.Order + 1;
                    else
                    {
                        No = 1;
                        FRecordNoOffset = 0;
                    }
                    // Every item from here to the end is renumbered, omitted ones set to 0.
                    while((IntPtr)Item != IntPtr.Zero)
                    {
                        if( !OmitRecord(Item) )
                        {
                            Item.Order = No;
                            No++;
                        }
                        else
                            Item.Order = 0;
                        Item = Item.Next;
                    }			// while
                }
                else
                {
                    // Numbering counts down from the nearest visible successor, whose Order is
                    // kept, so everything after it keeps its number.
                    LItem = Item.Next;
                    while((IntPtr)LItem != IntPtr.Zero && OmitRecord(LItem))
                        LItem = LItem.Next;
                    if( (IntPtr)LItem != IntPtr.Zero )
                    {
                        // An insert pushes later rows up by one and a delete pulls them down by
                        // one; changing the offset gives that shift without renumbering them, and
                        // the count-down covers the rows before.
                        No = LItem.Order - 1;
                        if( ReorderOption == TReorderOption.roInsert )
                            FRecordNoOffset++;
                        else
                            FRecordNoOffset--;
                    }
                    else
                    {
                        // With no visible successor, Item ends the records and the count-down
                        // starts at FRecordCount with no offset.
                        No = FRecordCount;
                        FRecordNoOffset = 0;
                    }
                    // Every item from here back to the start is renumbered.
                    while((IntPtr)Item != IntPtr.Zero)
                    {
                        if( !OmitRecord(Item) )
                        {
                            Item.Order = No;
                            No--;
                        }
                        else
                            Item.Order = 0;
                        Item = Item.Prev;
                    }			// while
                }
                // After a full forward pass No is one past the last number used, which equals the
                // number of visible rows.
                if( ReorderOption == TReorderOption.roFull )
                    FRecordCount = No - 1;
            }
        }

        /// <summary>
        /// EOF only holds with no cursor item; FEOF alone does not decide it.
        /// </summary>
        protected internal override bool GetEOF()
        {
            return (IntPtr)CurrentItem == IntPtr.Zero && FEOF;
        }

        protected internal override bool GetBOF()
        {
            return (IntPtr)CurrentItem == IntPtr.Zero && FBOF;
        }

        protected internal override int GetRecordCount()
        {
            return FRecordCount;
        }

        /// <summary>
        /// Record numbers are 1-based through Order + FRecordNoOffset; 0 means no current record.
        /// </summary>
        protected internal override int GetRecordNo()
        {
            int RecordNo;

            if( (IntPtr)CurrentItem != IntPtr.Zero )
                RecordNo = CurrentItem.Order + FRecordNoOffset;
            else
                RecordNo = 0;
            return RecordNo;
        }

        /// <summary>
        /// Moves the cursor to the visible row with record number Value. With a record-number cache
        /// it indexes the array directly. Otherwise it walks from whichever of the first item, the
        /// last visible item or the cursor is nearest, fetching more rows when it walks off the
        /// end. Value &lt;= 0, an empty list or no match leaves the cursor unchanged.
        /// </summary>
        protected internal override void SetRecordNo(int Value)
        {
            bool Forward; 
            PItemHeader CurItem; 
            PItemHeader TmpItem; 
            PItemHeader NewItem;

            if( ((IntPtr)FirstItem != IntPtr.Zero) && (Value > 0) )
            {
                // The cache holds visible items in order, so entry Value - 1 is the target.
                if( FRecordNoCache != null  && FRecordNoCache.Length > 0 )
                    CurrentItem = FRecordNoCache[Value - 1];
                else
                { 
                    if( (IntPtr)CurrentItem != IntPtr.Zero )
                        NewItem = CurrentItem;
                    else
                        NewItem = FirstItem;
                    // Finds the last visible item; when every item has Order 0 nothing is visible
                    // and the method returns.
                    TmpItem = LastItem;
                    while(TmpItem.Order == 0)
                    {
                        TmpItem = TmpItem.Prev;
                        if( (IntPtr)TmpItem == IntPtr.Zero )
                            return;
                    }
                    // Example: Value 35, last visible record 100, cursor on record 40. The
                    // distance from the start (35) is not below 5, and 65 is not below 5, so the
                    // walk starts at the cursor and goes backward.
                    if( (Value < System.Math.Abs(TmpItem.Order + FRecordNoOffset - Value)) && 
                        (Value < System.Math.Abs(NewItem.Order + FRecordNoOffset - Value)) )
                    {
                        CurItem = FirstItem;
                        Forward = true;
                    }
                    else
                        if( System.Math.Abs(TmpItem.Order + FRecordNoOffset - Value) < System.Math.Abs(NewItem.Order + FRecordNoOffset - Value) )
                        {
                            CurItem = TmpItem;
                            Forward = TmpItem.Order + FRecordNoOffset < Value;
                        }
                        else
                        { 
                            CurItem = NewItem;
                            Forward = NewItem.Order + FRecordNoOffset < Value;
                        }
                    // Stops at the matching record number or when the walk runs out of items.
                    while(((IntPtr)CurItem != IntPtr.Zero) && (CurItem.Order + FRecordNoOffset != Value))
                    {
                        if( Forward )
                        {
                            // Fetch may append rows to the list, so the walk reads CurrentItem's
                            // Next again after it.
                            if( (IntPtr)CurItem.Next == IntPtr.Zero )
                                Fetch(false);
                            CurItem = CurItem.Next;
                        }
                        else
                            CurItem = CurItem.Prev;
                    }			// while
                    // A walk that found nothing leaves the cursor where it was.
                    if( (IntPtr)CurItem != IntPtr.Zero )
                        CurrentItem = CurItem;
                }
            }
        }

        /// <summary>
        /// Loads more rows into the list; this implementation loads nothing and returns false.
        /// </summary>
        protected internal virtual bool Fetch(bool FetchBack = false)
        {
            bool Fetch = false;
            return Fetch;
        }

        /// <summary>
        /// Numbers a freshly fetched chain of items starting at FetchedItem. Forward fetches
        /// continue from the nearest visible item before the chain, or from 1, and count each
        /// visible row. Backward fetches start at FetchedItem's own Order, count down along Prev
        /// and do not change FRecordCount.
        /// </summary>
        protected internal void InitFetchedItems(IntPtr FetchedItem, bool NoData, bool FetchBack)
        {
            int No; PItemHeader Item;

            Item = (PItemHeader)FetchedItem;
            if( !FetchBack )
            {
                No = 1;
                // The first pass skips FetchedItem itself, then any omitted items, to reach the
                // last visible row before the chain.
                while(Item == (PItemHeader)FetchedItem || ((IntPtr)Item != IntPtr.Zero && OmitRecord(Item)))
                    Item = Item.Prev;
                if( (IntPtr)Item != IntPtr.Zero )
                    No = Item.Order + 1;
            }
            else
                No = Item.Order;
            Item = (PItemHeader)FetchedItem;
            while((IntPtr)Item != IntPtr.Zero)
            {
                if( !OmitRecord(Item) )
                {
                    // NoData keeps rows out of FRecordCount while they still get numbers.
                    if( !NoData && !FetchBack )
                        FRecordCount++;
                    Item.Order = No;
                    if( FetchBack )
                        No--;
                    else
                        No++;
                }
                if( FetchBack )
                    Item = Item.Prev;
                else
                    Item = Item.Next;
            }			// while
        }

        /// <summary>
        /// Defaults for each parsed sort column before DESC/ASC and CIS/CS/BIN are applied:
        /// ascending and case-sensitive. Descendants may override them.
        /// </summary>
        protected internal virtual void SetSortDefaults(TSortColumn SortColumn)
        {
            SortColumn.DescendingOrder = false;
            SortColumn.SortType = TSortType.stCaseSensitive;
        }

        /// <summary>
        /// Compares two ANSI strings; positive means Value1 sorts after Value2. Ordinal comparison
        /// wins over case-insensitive when both flags are set.
        /// </summary>
        protected internal virtual int InternalAnsiCompareText(AnsiString Value1, AnsiString Value2, TCompareOptions Options)
        {
            int Result;

            // The ordinal path decodes both byte arrays with Encoding.Default and compares the
            // UTF-16 code units with string.CompareOrdinal.
            if( (Options & TCompareOptions.coOrdinalCompare) != 0 )
                Result = CompareOrdinalStrings(AnsiToString(Value1.Data), AnsiToString(Value2.Data));
            else 
                if( (Options & TCompareOptions.coCaseInsensitive) != 0 )
                    Result = MemUtils.AnsiCompareTextS(Value1, Value2);
                else
                    Result = MemUtils.AnsiCompareStrS(Value1, Value2);
            return Result;
        }

        /// <summary>
        /// Compares Value1 with at most Value1.Length characters of Value2, so Value1 "ab" against
        /// Value2 "abcd" compares as equal; a null Value1 limits the comparison to zero characters.
        /// </summary>
        protected internal virtual int InternalWStrLComp(string Value1, string Value2, TCompareOptions Options)
        {
            int Result; int Len;

            Len = Value1 != null ? Value1.Length : 0;
            // The ordinal path truncates Value2 itself and reuses InternalWStrComp, since the
            // ordinal helper has no length argument.
            if( (Options & TCompareOptions.coOrdinalCompare) != 0 )
                Result = InternalWStrComp(Value1, Value2 == null ? "" : Value2.Substring(0, System.Math.Min(Len, Value2.Length)), Options);
            else 
                if( (Options & TCompareOptions.coCaseInsensitive) != 0 )
                    Result = MemUtils.AnsiStrLICompWS(Value1, Value2, Len);
                else
                    Result = MemUtils.AnsiStrLCompWS(Value1, Value2, Len);
            return Result;
        }

        /// <summary>
        /// Full wide-string comparison; the flag order matches InternalWStrLComp, with ordinal
        /// winning over case-insensitive.
        /// </summary>
        protected internal virtual int InternalWStrComp(string Value1, string Value2, TCompareOptions Options)
        {
            int Result;

            if( (Options & TCompareOptions.coOrdinalCompare) != 0 )
                Result = MemData.CompareStrW(Value1, Value2);
            else 
                if( (Options & TCompareOptions.coCaseInsensitive) != 0 )
                    Result = MemUtils.AnsiStrICompWS(Value1, Value2);
                else
                    Result = MemUtils.AnsiStrCompWS(Value1, Value2);
            return Result;
        }

        /// <summary>
        /// Compares a search value with a field value, both ANSI. coPartialCompare is a substring
        /// test giving only 0 (found) or 1, with no ordering. coPartialKey compares Value with the
        /// same number of leading bytes of the field. Otherwise it is a full comparison; positive
        /// means Value sorts after FieldValue.
        /// </summary>
        protected internal virtual int CompareStrValues(AnsiString Value, AnsiString FieldValue, TCompareOptions Options)
        {
            int Len; int Result;

            // Pos returns the 1-based position or 0, so the result is turned into 0 for found and
            // 1 for not found.
            if( (Options & TCompareOptions.coPartialCompare) != 0 )
            {
                if( (Options & TCompareOptions.coCaseInsensitive) != 0 )
                    Result = Elrevia.Delphi.Units.System.Pos(MemUtils.AnsiUpperCase(AnsiToString(Value.Data)), MemUtils.AnsiUpperCase(AnsiToString(FieldValue.Data)));
                else
                    Result = Elrevia.Delphi.Units.System.Pos(Value, FieldValue);
                if( Result == 0 )
                    Result = 1;
                else
                    Result = 0;
            }
            else
                if( (Options & TCompareOptions.coPartialKey) != 0 )
                {
                    // An empty key uses the whole field length, so "" against "abc" compares ""
                    // with "abc" rather than matching every row.
                    Len = Value.Data != null ? Value.Data.Length : 0;
                    if( Len == 0 )
                        Len = FieldValue.Data != null ? FieldValue.Data.Length : 0;
                    // A field shorter than the key cannot start with it and gives 1. Value "ab"
                    // against field "abc" compares "ab" with "ab" and gives 0.
                    if( (FieldValue.Data != null ? FieldValue.Data.Length : 0) >= Len )
                    {
                        byte[] Prefix = new byte[Len];
                        if( Len > 0 )
                            Array.Copy(FieldValue.Data, Prefix, Len);
                        AnsiString Key = new AnsiString();
                        Key.Data = Prefix;
                        Result = InternalAnsiCompareText(Value, Key, Options);
                    }
                    else
                        return 1;
                }
                else
                    Result = InternalAnsiCompareText(Value, FieldValue, Options);
            return Result;
        }

        /// <summary>
        /// Wide-string counterpart of CompareStrValues with the same three modes. When
        /// MemUtils.IsWin9x is set, both strings are converted with Encoding.Default and the ANSI
        /// version is used.
        /// </summary>
        protected internal virtual int CompareWideStrValues(string Value, string FieldValue, TCompareOptions Options)
        { 
            int Len; int Result;

            if( MemUtils.IsWin9x )
            {
                AnsiString AnsiValue = new AnsiString();
                AnsiValue.Data = StringToAnsi(Value);
                AnsiString AnsiFieldValue = new AnsiString();
                AnsiFieldValue.Data = StringToAnsi(FieldValue);
                return CompareStrValues(AnsiValue, AnsiFieldValue, Options);
            }
            else
            { 
                // As in the ANSI version, the substring test only tells found (0) from not found
                // (1).
                if( (Options & TCompareOptions.coPartialCompare) != 0 )
                {
                    if( (Options & TCompareOptions.coCaseInsensitive) != 0 )
                        Result = Elrevia.Delphi.Units.System.Pos(SysUtils.WideUpperCase(Value), SysUtils.WideUpperCase(FieldValue));
                    else
                        Result = Elrevia.Delphi.Units.System.Pos(Value, FieldValue);
                    if( Result == 0 )
                        Result = 1;
                    else
                        Result = 0;
                }
                else
                    if( (Options & TCompareOptions.coPartialKey) != 0 )
                    {
                        // Unlike the ANSI version, an empty key keeps length 0 and the prefix
                        // comparison is limited to zero characters.
                        Len = Value != null ? Value.Length : 0;
                        if( (FieldValue != null ? FieldValue.Length : 0) >= Len )
                            Result = InternalWStrLComp(Value, FieldValue, Options);
                        else
                            return 1;
                    }
                    else
                        Result = InternalWStrComp(Value, FieldValue, Options);
            }
            return Result;
        }

        /// <summary>
        /// Compares two byte runs, with the result from Value's side: positive when Value sorts
        /// after the field. coPartialCompare searches for Value anywhere in the field (0 or 1),
        /// coPartialKey compares only ValueLen leading bytes, and otherwise the shared prefix
        /// decides, then length.
        /// </summary>
        protected internal int CompareBinValues(IntPtr Value, int ValueLen, IntPtr FieldValue, int FieldValueLen, TCompareOptions Options)
        {
            int Len; int i; int Result;

            // With a 2-byte Value and a 5-byte field, offsets 0 to 3 are tried; a Value longer
            // than the field can never match.
            if( (Options & TCompareOptions.coPartialCompare) != 0 )
            {
                if( FieldValueLen >= ValueLen )
                {
                    for(i = 0, Len = FieldValueLen - ValueLen; i <= Len; i++)
                    {
                        Result = CompareRawBytes(MemUtils.PtrOffset(FieldValue, i), Value, ValueLen);
                        if( Result == 0 )
                            return Result;
                    }			// for
                    Result = 1;
                }
                else
                    Result = 1;
            }
            else
                if( (Options & TCompareOptions.coPartialKey) != 0 )
                {
                    if( FieldValueLen >= ValueLen )
                        Result = CompareRawBytes(FieldValue, Value, ValueLen);
                    else
                        Result = 1;
                }
                else
                {
                    // Value {1,2,3} against field {1,2}: the shared two bytes are equal, so the
                    // longer Value sorts after and the result is 1.
                    Len = System.Math.Min(ValueLen, FieldValueLen);
                    Result = CompareRawBytes(FieldValue, Value, Len);
                    if( Result == 0 )
                    {
                        if( ValueLen > FieldValueLen )
                            Result = 1;
                        else
                            if( ValueLen < FieldValueLen )
                                Result = -1;
                    }
                }
            return Result;
        }

        /// <summary>
        /// Appends an entry at the tail of the change list; clearing Next first keeps an entry from
        /// bringing along an old chain.
        /// </summary>
        protected internal void AddCacheItem(TCacheItem CacheItem)
        {
            CacheItem.Next = null;
            if( Cache == null )
                Cache = CacheItem;
            else
                LastCacheItem.Next = CacheItem;
            LastCacheItem = CacheItem; 
        }

        /// <summary>
        /// True as soon as one entry has not been applied; an empty change list gives false.
        /// </summary>
        protected internal override bool GetUpdatesPending()
        {
            bool Pending = false; TCacheItem Item;

            for(Item = Cache; Item != null && !Pending; Item = Item.Next)
                Pending = Item.Item.UpdateResult != TUpdateRecAction.urApplied;
            return Pending;
        }

        /// <summary>
        /// The item types take part in OmitRecord, so a change clears every cached filter result,
        /// renumbers all items, and sets EOF when no visible row is left.
        /// </summary>
        protected internal override void SetFilterItemTypes(TItemTypes Value)
        {
            if( Value != FilterItemTypes )
            {
                base.SetFilterItemTypes(Value);
                ClearItemsOmittedStatus();
                ReorderItems((PItemHeader)IntPtr.Zero, TReorderOption.roFull);
                FEOF = RecordCount == 0;
            }
        }

        /// <summary>
        /// BlockMan and FIndexFields are created before InitData, which writes into BlockMan.
        /// </summary>
        public TMemData()
        {
            BlockMan = new TBlockManager();
            FIndexFields = new TSortColumns();
            InitData();
        }

        /// <summary>
        /// The Disposed_ flag makes a second call a no-op, so the sort columns and block manager
        /// are freed once.
        /// </summary>
        public override void Dispose()
        {
            if( !Disposed_ )
            {
                base.Dispose();
                FIndexFields.Free();
                BlockMan.Free();
                FRecordNoCache = new PItemHeader[0];
                Disposed_ = true;
            }
        }

        public override void Open()
        {
            base.Open();
        }

        /// <summary>
        /// After the base reopen the rows are new, so the record-number cache is dropped and the
        /// filter and sort are applied again.
        /// </summary>
        public override void Reopen()
        {
            base.Reopen();
            if( FRecordNoCache != null && FRecordNoCache.Length > 0 )
                FRecordNoCache = new PItemHeader[0];
            if( !string.IsNullOrEmpty(FilterText) )
                FilterUpdated();
            if( IndexFields.Count > 0 )
                SortItems();
        }

        /// <summary>
        /// Runs after the base layout is known: BlockMan needs the new RecordSize, and sort columns
        /// must be parsed again because they refer to field descriptors.
        /// </summary>
        public override void InitFields()
        {
            base.InitFields();
            BlockMan.RecordSize = RecordSize;
            UpdateIndexFields();
        }

        /// <summary>
        /// Sort columns refer to field descriptors, so they are cleared before the base clears the
        /// fields.
        /// </summary>
        public override void ClearFields()
        {
            FIndexFields.Clear();
            base.ClearFields();
        }

        /// <summary>
        /// Copies the cursor row into RecBuf; an omitted cursor row is replaced by the next visible
        /// one. At BOF or EOF nothing is copied.
        /// </summary>
        public override void GetRecord(IntPtr RecBuf)
        {
            if( !Eof && !Bof && (IntPtr)CurrentItem != IntPtr.Zero )
            {
                if( OmitRecord(CurrentItem) )
                    GetNextRecord(RecBuf);
                else
                    BlockMan.GetRecord(CurrentItem, RecBuf);
            }
        }

        /// <summary>
        /// Advances to the next visible row and copies it into RecBuf unless RecBuf is zero. From
        /// BOF it starts at the first item; running off the end sets FEOF and leaves the cursor
        /// null.
        /// </summary>
        public override void GetNextRecord(IntPtr RecBuf)
        {
            if( !Eof )
            {
                // Leaving BOF clears FBOF so GetBOF stops reporting it.
                if( Bof )
                {
                    FBOF = false;
                    CurrentItem = FirstItem;
                }
                else
                   if( (IntPtr)CurrentItem != IntPtr.Zero )
                        CurrentItem = CurrentItem.Next;
                   else
                        CurrentItem = FirstItem;
                // Hidden rows are stepped over here, so the cursor only stops on visible items.
                SkipOmittedForward(this);
                if( (IntPtr)CurrentItem == IntPtr.Zero )
                    FEOF = true;
                else
                   if( RecBuf != IntPtr.Zero )
                        GetRecord(RecBuf);
            }
        }

        /// <summary>
        /// Mirror of GetNextRecord: from EOF it starts at the last item, skips omitted rows
        /// backward and sets FBOF when it runs off the start.
        /// </summary>
        public override void GetPriorRecord(IntPtr RecBuf)
        {
            if( !Bof )
            {
                if( Eof )
                {
                    FEOF = false;
                    CurrentItem = LastItem;
                }
                else
                   if( (IntPtr)CurrentItem != IntPtr.Zero )
                        CurrentItem = CurrentItem.Prev;
                   else
                        CurrentItem = LastItem;
                SkipOmittedBackward(this);
                if( (IntPtr)CurrentItem == IntPtr.Zero )
                    FBOF = true;
                else
                   if( RecBuf != IntPtr.Zero )
                        GetRecord(RecBuf);
            }
        }

        /// <summary>
        /// Writes RecBuf into the cursor item. The record-number cache and the item's filter result
        /// are reset because the new values may change the row's visibility.
        /// </summary>
        public override void PutRecord(IntPtr RecBuf)
        {
            if( (IntPtr)CurrentItem == IntPtr.Zero )
                throw new Exception("Assertion failure");
            if( FRecordNoCache != null && FRecordNoCache.Length > 0 )
                FRecordNoCache = new PItemHeader[0];
            CurrentItem.FilterResult = TItemFilterState.fsNotChecked;
            BlockMan.PutRecord(CurrentItem, RecBuf);
        }

        /// <summary>
        /// SetToEnd sets EOF, which makes InsertItem append at the tail.
        /// </summary>
        public override void AppendRecord(IntPtr RecBuf)
        {
            SetToEnd();
            InsertRecord(RecBuf);
        }

        /// <summary>
        /// Without cached updates the row goes through InternalAppend first and is then added
        /// locally. With cached updates, unless LocalUpdate is set, the new item gets a change
        /// entry and isAppended status.
        /// </summary>
        public override void InsertRecord(IntPtr RecBuf)
        {
            if( !FCachedUpdates )
                InternalAppend(RecBuf);
            AddRecord(RecBuf);
            // AddRecord leaves the new item as the cursor, so CurrentItem names it here.
            if( FCachedUpdates && !LocalUpdate )
            {
                TCacheItem NewCacheItem = new TCacheItem();
                NewCacheItem.Item = CurrentItem;
                AddCacheItem(NewCacheItem);
                CurrentItem.Status = TItemStatus.isAppended;
                CurrentItem.UpdateResult = TUpdateRecAction.urNone;
            }
        }

        /// <summary>
        /// Stores RecBuf into the cursor row and moves it to its sorted place. Without cached
        /// updates InternalUpdate runs first. With cached updates the first change adds a change
        /// entry and keeps a rollback copy of the old values, unless the row is an insert not yet
        /// applied, which stays isAppended without a rollback copy.
        /// </summary>
        public override unsafe void UpdateRecord(IntPtr RecBuf)
        {
            TCacheItem Item; int Dir; TBlob OldBlob; TBlob NewBlob; IntPtr NewPtr; IntPtr OldPtr; 
            PItemHeader ItemData = default(PItemHeader); int i; int j;

            if( (IntPtr)CurrentItem == IntPtr.Zero )
                throw new Exception("Assertion failure");
            // LocalUpdate skips both the direct update and the change tracking; only the local
            // write below happens.
            if( !FCachedUpdates )
                InternalUpdate(RecBuf);
            else if( !LocalUpdate )
                {
                    // Only an unmodified row lacks a change entry; updated, appended and deleted
                    // rows already have one.
                    if( CurrentItem.Status == TItemStatus.isUnmodified )
                    {
                        Item = new TCacheItem();
                        Item.Item = CurrentItem;
                        AddCacheItem(Item);
                    }
                    if( CurrentItem.Status != TItemStatus.isAppended || CurrentItem.UpdateResult == TUpdateRecAction.urApplied )
                    {
                        CurrentItem.Status = TItemStatus.isUpdated;
                        // The rollback copy is taken on the first update only, so later edits keep
                        // the values from before the first one.
                        if( (IntPtr)CurrentItem.Rollback == IntPtr.Zero )
                        {
                            BlockMan.AllocItem(ref ItemData);
                            CurrentItem.Rollback = ItemData;
                            BlockMan.CopyRecord(CurrentItem, ItemData);
                            // The copy shares the complex field objects with the current record,
                            // so their reference counts are raised.
                            AddRefComplexFields(MemUtils.PtrOffset((IntPtr)ItemData, sizeof(TItemHeader)));
                        }
                        if( HasBlobFields() )
                        {
                            // Here NewPtr points at the rollback copy and OldPtr at the current
                            // record.
                            NewPtr = MemUtils.PtrOffset((IntPtr)CurrentItem.Rollback, sizeof(TItemHeader));
                            OldPtr = MemUtils.PtrOffset((IntPtr)CurrentItem, sizeof(TItemHeader));
                            for(i = 0, j = FieldCount-1; i <= j; i++)
                                if( IsBlobFieldType(Fields[i].DataType) )
                                {
                                    NewBlob = MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(NewPtr, Fields[i].Offset)) as TBlob;
                                    // When both copies share one TBlob, the rollback copy gets a
                                    // separate TBlob built from the blob's rollback data; the
                                    // shared blob is committed and the rollback copy's reference
                                    // to it released.
                                    if( NewBlob.CanRollback() && 
                                        Object.Equals(NewBlob, MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(OldPtr, Fields[i].Offset)) as TBlob) )
                                    {
                                        OldBlob = new TBlob(NewBlob.IsUnicode);
                                        OldBlob.SetData(NewBlob.FRollback);
                                        Marshal.WriteIntPtr(NewPtr, Fields[i].Offset, OldBlob.GCHandle);
                                        NewBlob.Commit();
                                        NewBlob.Release();
                                    }
                                }
                        }
                    }
                    CurrentItem.UpdateResult = TUpdateRecAction.urNone;
                }
            // Compared before the write so Dir tells which way the stored position must move.
            Dir = CompareRecords(RecBuf, MemUtils.PtrOffset((IntPtr)CurrentItem, sizeof(TItemHeader)));
            PutRecord(RecBuf);
            // A sorted dataset renumbers everything after moving; an unsorted one leaves the item
            // in place and only drops it from the count when the new values hide it.
            if( FIndexFields.Count > 0 )
            {
                MoveSortedRecord(Dir);
                ReorderItems((PItemHeader)IntPtr.Zero, TReorderOption.roFull);
            }
            else
                if( OmitRecord(CurrentItem) )
                    FRecordCount--;
        }

        /// <summary>
        /// Deletes the cursor row. Without cached updates it runs InternalDelete and removes the
        /// item. With cached updates an unmodified row is marked isDeleted and kept, an updated row
        /// is first rolled back, and an appended row loses its change entry and is removed at once.
        /// </summary>
        public override unsafe void DeleteRecord()
        {
            TCacheItem Item; TCacheItem PrevItem; PItemHeader Item1; PItemHeader Item2;

            // Fetching first means a successor exists when there are more rows to load, so the
            // cursor can move forward after the delete.
            if( (IntPtr)CurrentItem.Next == IntPtr.Zero )
                Fetch(false);
            if( !FCachedUpdates )
            {
                InternalDelete();
                RemoveRecord();
            }
            else if( !LocalUpdate )
                {
                    Item1 = (PItemHeader)IntPtr.Zero;
                    Item2 = (PItemHeader)IntPtr.Zero;
                    // The deleted row stays in the list with a change entry so ApplyUpdates can
                    // send the delete; how it is shown depends on OmitRecord.
                    if( CurrentItem.Status == TItemStatus.isUnmodified )
                    {
                        Item = new TCacheItem();
                        Item.Item = CurrentItem;
                        AddCacheItem(Item);
                        CurrentItem.Status = TItemStatus.isDeleted;
                        CurrentItem.UpdateResult = TUpdateRecAction.urNone;
                    }
                    else
                        switch(CurrentItem.Status)
                        {
                            case TItemStatus.isUpdated:
                                // The neighbours are saved before RollbackItem, which may move the
                                // item to its restored sorted place.
                                Item1 = CurrentItem.Next;
                                Item2 = CurrentItem.Prev;
                                RollbackItem(CurrentItem);
                                CurrentItem.Status = TItemStatus.isDeleted;
                                CurrentItem.UpdateResult = TUpdateRecAction.urNone;
                                // Order 0 marks the row as having no record number.
                                CurrentItem.Order = 0;
                                break;
                            case TItemStatus.isAppended:
                                PrevItem = Cache;
                                Item = PrevItem;
                                while(Item != null)
                                {
                                    if( Item.Item == CurrentItem )
                                    {
                                        // When the removed entry is the tail, the tail moves to
                                        // its predecessor, or to null when it was also the head.
                                        if( Object.Equals(Item, LastCacheItem) )
                                        {
                                            if( Object.Equals(Item, Cache) )
                                                LastCacheItem = null;
                                            else
                                                LastCacheItem = PrevItem;
                                        }
                                        if( Object.Equals(Item, Cache) )
                                            Cache = Item.Next;
                                        else
                                            PrevItem.Next = Item.Next;
                                        Item.Free();
                                        break;
                                    }
                                    else
                                    {
                                        PrevItem = Item;
                                        Item = Item.Next;
                                    }
                                }
                                if( HasComplexFields )
                                    FreeComplexFields(MemUtils.PtrOffset((IntPtr)CurrentItem, sizeof(TItemHeader)), true);
                                DeleteItem(CurrentItem);	
                                break;
                        }			// switch CurrentItem.Status
                    if( (IntPtr)CurrentItem != IntPtr.Zero )
                        CurrentItem.FilterResult = TItemFilterState.fsNotChecked;
                    // The cursor is placed where the row was before rollback: before its old
                    // successor or, at the tail, after its old predecessor.
                    if( (IntPtr)Item1 != IntPtr.Zero )
                    {
                        if( (IntPtr)Item1.Prev != IntPtr.Zero )
                            CurrentItem = Item1.Prev;
                        else
                            CurrentItem = FirstItem;
                    }
                    else
                        if( (IntPtr)Item2 != IntPtr.Zero )
                        {
                            if( (IntPtr)Item2.Next != IntPtr.Zero )
                                CurrentItem = Item2.Next;
                            else
                                CurrentItem = LastItem;
                        }
                    // Every cached-delete path removes one row from the count before the partial
                    // renumber.
                    FRecordCount--;
                    ReorderItems(CurrentItem, TReorderOption.roDelete);
                }
                else
                    RemoveRecord();
        }

        /// <summary>
        /// Inserts RecBuf as a new item before the cursor (or at the end), commits the blobs in the
        /// buffer, moves the item to its sorted place and renumbers its side of the list.
        /// </summary>
        public unsafe void AddRecord(IntPtr RecBuf)
        {
            PItemHeader Item0; int i; int j; int Dir; TBlob Blob;

            Item0 = CurrentItem;
            // InsertItem links the new item before the old cursor, so Item0 is its successor
            // unless it was appended.
            CurrentItem = InsertItem();
            PutRecord(RecBuf);
            // Committing makes the values just stored the blob's committed state.
            if( HasBlobFields() )
            {
                for(i = 0, j = FieldCount-1; i <= j; i++)
                    if( IsBlobFieldType(Fields[i].DataType) )
                    { 
                        Blob = InternalGetObject(Fields[i].FieldNo, RecBuf) as TBlob;
                        if( Blob != null )
                            Blob.Commit();
                    }
            }
            // Dir > 0 when the new record sorts after its successor, so it moves toward the end;
            // an appended item has no successor and only moves backward.
            if( FIndexFields.Count > 0 ) 
            {
                if( (IntPtr)Item0 == IntPtr.Zero )
                    Dir = -1;
                else
                    Dir = CompareRecords(RecBuf, MemUtils.PtrOffset((IntPtr)Item0, sizeof(TItemHeader)));
                MoveSortedRecord(Dir);
            }
            FRecordCount++;
            ReorderItems(CurrentItem, TReorderOption.roInsert);
        }

        /// <summary>
        /// Removes the cursor row from the list and the count. With cached updates any cached
        /// change is reverted first; an appended row is already removed and counted down by
        /// RevertItem, so it is not deleted again.
        /// </summary>
        public unsafe void RemoveRecord()
        {
            bool Revert;

            if( FCachedUpdates )
            {
                Revert = !(CurrentItem.Status == TItemStatus.isAppended);
                RevertRecord();
            }
            else
                Revert = true;
            // For rows that stay in the list after revert, or when not caching, the item is freed
            // and unlinked here.
            if( Revert )
            {
                if( HasComplexFields )
                    FreeComplexFields(MemUtils.PtrOffset((IntPtr)CurrentItem, sizeof(TItemHeader)), true);
                DeleteItem(CurrentItem);
                FRecordCount--;
            }
            // DeleteItem has moved the cursor to a neighbour, which is used as the anchor for
            // renumbering.
            ReorderItems(CurrentItem, TReorderOption.roDelete);
        }

        /// <summary>
        /// Returns true when the row is hidden; a null item counts as hidden. The answer is cached
        /// in FilterResult until something resets it to fsNotChecked.
        /// </summary>
        public bool OmitRecord(PItemHeader Item)
        {
            bool Result;

            if( (IntPtr)Item != IntPtr.Zero )
            {
                // Only unchecked items run the filters; later calls read the cached state.
                if( Item.FilterResult == TItemFilterState.fsNotChecked )
                {
                    FilterRecBuf = BlockMan.GetRecordPtr(Item);
                    IntPtr TempBuffer = IntPtr.Zero;
                    try
                    {
                        // With cached updates, a row is hidden when the bit at its status index is
                        // clear in FFilterItemTypes; the filters are then skipped.
                        if( FCachedUpdates && ((byte)FFilterItemTypes & (1 << (byte)Item.Status)) == 0 )
                            Result = true;
                        else
                            Result = false;
                        if( !Result )
                        {
                            // Filters may read calculated fields, so the record is copied into a
                            // temporary buffer with room for them and FOnGetCachedBuffer fills
                            // that part; the buffer is freed in the finally below.
                            if( CalcRecordSize > 0 )
                            {
                                if( (FFilterMDFunc != null) || (FilterExpression != null) || (FFilterFunc != null) )
                                {
                                    TempBuffer = Marshal.AllocHGlobal(RecordSize + CalcRecordSize);
                                    MemUtils.CopyBuffer(FilterRecBuf, TempBuffer, RecordSize);
                                    if( FOnGetCachedBuffer != null )
                                        FOnGetCachedBuffer(TempBuffer, IntPtr.Zero);
                                    FilterRecBuf = TempBuffer;
                                }
                            }
                            // A row is kept only when each filter that is set accepts it. The
                            // expression filter takes no buffer argument; FilterRecBuf is set
                            // before it runs.
                            Result = !((FFilterFunc == null || FFilterFunc(FilterRecBuf)) &&
                                (FFilterMDFunc == null || FFilterMDFunc(FilterRecBuf)) && (FilterExpression == null || Eval(FilterExpression)));
                        }
                    }
                    finally
                    {
                        if( TempBuffer != IntPtr.Zero )
                            Marshal.FreeHGlobal(TempBuffer);
                    }
                    if( Result )
                        Item.FilterResult = TItemFilterState.fsOmitted;
                    else
                        Item.FilterResult = TItemFilterState.fsNotOmitted;
                }
                else
                    Result = Item.FilterResult == TItemFilterState.fsOmitted;
            }
            else
                Result = true;
            return Result;
        }

        /// <summary>
        /// Calls FOnGetCachedBuffer on each record from FItem to LItem inclusive; null ends default
        /// to the first and last items. Nothing runs when no callback is set or CalcDataSize is
        /// positive.
        /// </summary>
        public unsafe void UpdateCachedBuffer(PItemHeader FItem, PItemHeader LItem)
        {
            PItemHeader Item;

            if( (FOnGetCachedBuffer != null) && (CalcDataSize <= 0) )
            {
                if( (IntPtr)FItem == IntPtr.Zero )
                    FItem = FirstItem;
                if( (IntPtr)LItem == IntPtr.Zero )
                    LItem = LastItem;
                Item = FItem;
                while( (IntPtr)Item != IntPtr.Zero )
                {
                    FOnGetCachedBuffer(MemUtils.PtrOffset((IntPtr)Item, sizeof(TItemHeader)), IntPtr.Zero);
                    // The walk stops after LItem or at the end of the list, whichever comes first.
                    if( Item == LItem )
                        break;
                    Item = Item.Next;
                }
            }
        }

        /// <summary>
        /// Places the cursor before the first row; EOF is cleared only when rows exist.
        /// </summary>
        public override void SetToBegin()
        {
            CurrentItem = (PItemHeader)IntPtr.Zero;
            FBOF = true;
            if( (IntPtr)LastItem != IntPtr.Zero )
                FEOF = false;
        }

        /// <summary>
        /// Places the cursor after the last row; BOF is cleared only when rows exist.
        /// </summary>
        public override void SetToEnd()
        {
            CurrentItem = (PItemHeader)IntPtr.Zero;
            FEOF = true;
            if( (IntPtr)FirstItem != IntPtr.Zero )
                FBOF = false;
        }

        /// <summary>
        /// Builds the record-number cache if absent, holding items whose FilterResult is
        /// fsNotOmitted in list order. Items not yet checked by OmitRecord are left out. The array
        /// is sized to RecordCount.
        /// </summary>
        public void PrepareRecNoCache()
        {
            PItemHeader Item; int TmpNo;

            if( FRecordNoCache == null || FRecordNoCache.Length <= 0 )
            {
                TmpNo = 0;
                Item = FirstItem;
                FRecordNoCache = new PItemHeader[System.Math.Max(RecordCount, 0)];
                while( (IntPtr)Item != IntPtr.Zero )
                {
                    if( Item.FilterResult == TItemFilterState.fsNotOmitted )
                    {
                        FRecordNoCache[TmpNo] = Item;
                        TmpNo++;
                    }
                    Item = Item.Next;
                }			// while
            }
        }

        /// <summary>
        /// Saves the cursor item with the current refresh iteration and its record number, or -1
        /// when there is no cursor row.
        /// </summary>
        public override void GetBookmark(PRecBookmark Bookmark)
        {
            Bookmark.RefreshIteration = FRefreshIteration;
            Bookmark.Item = CurrentItem;
            if( (IntPtr)CurrentItem != IntPtr.Zero )
                Bookmark.Order = CurrentItem.Order + FRecordNoOffset;
            else
                Bookmark.Order = -1; 
        }

        /// <summary>
        /// Jumps straight to the bookmarked item when the bookmark comes from the current refresh
        /// iteration and the item's Flag holds 238; otherwise the base implementation positions the
        /// cursor.
        /// </summary>
        public override void SetToBookmark(PRecBookmark Bookmark)
        {
            if( (Bookmark.RefreshIteration == FRefreshIteration) && ((IntPtr)Bookmark.Item != IntPtr.Zero) )
            {
                PItemHeader OldItem = CurrentItem;
                try
                {
                    CurrentItem = Bookmark.Item;
                    // Any exception while reading the item puts the previous cursor back, and the
                    // base call below takes over.
                    if( CurrentItem.Flag == 238 )
                    {
                        FBOF = false;
                        FEOF = false;
                        return;
                    }
                    CurrentItem = OldItem;
                }
                catch (Exception)
                {
                    CurrentItem = OldItem;
                }
            }
            base.SetToBookmark(Bookmark);
        }

        /// <summary>
        /// A bookmark is rejected when its stored number is -1 or past the count and its item is
        /// also missing or numbered past the count; with a filter active, its item must also pass
        /// OmitRecord.
        /// </summary>
        public override bool BookmarkValid(PRecBookmark Bookmark)
        {
            bool Result;

            if( (IntPtr)Bookmark != IntPtr.Zero )
            {
                if( (Bookmark.Order == -1 || Bookmark.Order > FRecordCount) && 
                    ((IntPtr)Bookmark.Item == IntPtr.Zero || Bookmark.Item.Order > FRecordCount) )
                    Result = false;
                else
                    Result = true;
            }
            else
                Result = false;
            if( Result && Filtered() )
                Result = !OmitRecord(Bookmark.Item);
            return Result;
        }

        /// <summary>
        /// Orders two bookmarks. The table value for the two null states is used unless it is 2;
        /// then, for bookmarks from the same refresh iteration, same item gives 0 and otherwise the
        /// items' Order values decide. Anything else falls back to the base comparison.
        /// </summary>
        public override int CompareBookmarks(PRecBookmark Bookmark1, PRecBookmark Bookmark2)
        {
            int Result = BookmarkCompareTable2.RetCodes[(IntPtr)Bookmark1 == IntPtr.Zero ? 1 : 0, (IntPtr)Bookmark2 == IntPtr.Zero ? 1 : 0];
            if( Result == 2 && Bookmark1.RefreshIteration == Bookmark2.RefreshIteration )
            {
                if( Bookmark1.Item == Bookmark2.Item )
                    return 0;
                if( (IntPtr)Bookmark1.Item != IntPtr.Zero && (IntPtr)Bookmark2.Item != IntPtr.Zero )
                {
                    try
                    {
                        // Order 5 against 3 gives 1; equal Order gives 0; an exception while
                        // reading the items falls through to the base.
                        if( Bookmark1.Item.Order >= Bookmark2.Item.Order )
                        {
                            if( Bookmark1.Item.Order == Bookmark2.Item.Order )
                                Result = 0;
                            else
                                Result = 1;
                        }
                        else
                            Result = -1;
                        return Result;
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            return base.CompareBookmarks(Bookmark1, Bookmark2);
        }

        /// <summary>
        /// Without a cursor row the status reads as unmodified.
        /// </summary>
        public override TItemStatus GetUpdateStatus()
        {
            if( (IntPtr)CurrentItem != IntPtr.Zero )
                return CurrentItem.Status;
            else
                return TItemStatus.isUnmodified;
        }

        public override TUpdateRecAction GetUpdateResult()
        {
            if( (IntPtr)CurrentItem != IntPtr.Zero )
                return CurrentItem.UpdateResult;
            else
                return TUpdateRecAction.urNone;
        }

        /// <summary>
        /// True when an unapplied change entry is an update or a delete; inserts do not count.
        /// </summary>
        public override bool HasUpdatedOrDeletedRecords()
        {
            bool Result = false; TCacheItem Item;

            for(Item = Cache; Item != null && !Result; Item = Item.Next)
                Result = (((Item.Item.Status == TItemStatus.isUpdated) || (Item.Item.Status == TItemStatus.isDeleted)) &&
                    (Item.Item.UpdateResult != TUpdateRecAction.urApplied));
            return Result;
        }

        /// <summary>
        /// Stores the two buffers ApplyUpdates fills for each change: the new values and the old
        /// values.
        /// </summary>
        public override void SetCacheRecBuf(IntPtr NewBuf, IntPtr OldBuf)
        {
            NewCacheRecBuf = NewBuf;
            OldCacheRecBuf = OldBuf;
        }

        /// <summary>
        /// Sends each unapplied change entry through ApplyRecord, filtered by UpdateRecKinds, and
        /// records the outcome in the entries. Suspended results gather into a packet that gets the
        /// final result of the next non-suspended apply, and a retry goes back to the packet start.
        /// Records whose stored values change during the apply are moved to their sorted place and
        /// everything is renumbered at the end.
        /// </summary>
        public override unsafe void ApplyUpdates([In] TUpdateRecKinds UpdateRecKinds)
        {
            CacheItemLinks Links = new CacheItemLinks();
            TCacheItem PPacketItem; 
            TUpdateRecAction AResult;
            bool Reorder = false;
            int Dir;

            if( FCachedUpdates )
            {
                // The cursor is borrowed for each entry and put back in the outer finally, unless
                // an error moves it to the failing row.
                PItemHeader COldItem = CurrentItem;
                try
                {
                    Links.PrevCacheItem = null;
                    Links.PacketCacheItem = null;
                    PPacketItem = null;
                    Links.CacheItem = Cache;
                    if( Links.CacheItem != null )
                    {
                        do
                        {
                            // Applied entries are skipped without calling ApplyRecord.
                            if( Links.CacheItem.Item.UpdateResult != TUpdateRecAction.urApplied )
                            {
                                // The successor is saved before the apply so
                                // ResolveCacheNavigation can detect entries removed meanwhile.
                                Links.NextCacheItem = Links.CacheItem.Next;
                                try
                                {
                                    CurrentItem = Links.CacheItem.Item;
                                    // Stays urFail unless ApplyRecord sets another result,
                                    // including when the kind is filtered out or an exception is
                                    // thrown.
                                    AResult = TUpdateRecAction.urFail;
                                    try
                                    {
                                        switch (Links.CacheItem.Item.Status)
                                        {
                                            case TItemStatus.isAppended:
                                                if( (UpdateRecKinds & TUpdateRecKinds.ukInsert) != 0 )
                                                {
                                                    // For an insert there are no old values, so both
                                                    // buffers receive the current record.
                                                    BlockMan.GetRecord(Links.CacheItem.Item, NewCacheRecBuf);
                                                    BlockMan.GetRecord(Links.CacheItem.Item, OldCacheRecBuf);
                                                    // The last argument is true for the final entry of
                                                    // the change list.
                                                    ApplyRecord(TUpdateRecKind.ukInsert, ref AResult, Links.CacheItem.Next == null);
                                                    // NewCacheRecBuf is written back after the apply, so
                                                    // changes made to it during the apply are stored;
                                                    // Dir tells whether they change the sorted position.
                                                    if( FIndexFields.Count > 0 )
                                                        Dir = CompareRecords(NewCacheRecBuf, MemUtils.PtrOffset((IntPtr)Links.CacheItem.Item, sizeof(TItemHeader)));
                                                    else
                                                        Dir = 0;
                                                    BlockMan.PutRecord(Links.CacheItem.Item, NewCacheRecBuf);
                                                    if( Dir != 0 )
                                                    {
                                                        Reorder = true;
                                                        MoveSortedRecord(Dir);
                                                    }
                                                }
                                                break;
                                            case TItemStatus.isUpdated:
                                                if( (UpdateRecKinds & TUpdateRecKinds.ukUpdate) != 0 )
                                                {
                                                    BlockMan.GetRecord(Links.CacheItem.Item, NewCacheRecBuf);
                                                    // For an update the old values come from the
                                                    // rollback copy.
                                                    BlockMan.GetRecord(Links.CacheItem.Item.Rollback, OldCacheRecBuf);
                                                    ApplyRecord(TUpdateRecKind.ukUpdate, ref AResult, Links.CacheItem.Next == null);
                                                    if( FIndexFields.Count > 0 ) 
                                                        Dir = CompareRecords(NewCacheRecBuf, MemUtils.PtrOffset((IntPtr)Links.CacheItem.Item, sizeof(TItemHeader)));
                                                    else
                                                        Dir = 0;
                                                    BlockMan.PutRecord(Links.CacheItem.Item, NewCacheRecBuf);
                                                    if( Dir != 0 )
                                                    {
                                                        Reorder = true;
                                                        MoveSortedRecord(Dir);
                                                    }
                                                }
                                                break;
                                            case TItemStatus.isDeleted:
                                                if( (UpdateRecKinds & TUpdateRecKinds.ukDelete) != 0 )
                                                {
                                                    BlockMan.GetRecord(Links.CacheItem.Item, NewCacheRecBuf);
                                                    BlockMan.GetRecord(Links.CacheItem.Item, OldCacheRecBuf);
                                                    ApplyRecord(TUpdateRecKind.ukDelete, ref AResult, Links.CacheItem.Next == null);
                                                }
                                                break;
                                            default:
                                                throw new Exception("Assertion failure");
                                        }
                                    }
                                    finally
                                    {
                                        // The outcome is only recorded while the dataset is still
                                        // active and the change list still links as expected.
                                        if( Active && ResolveCacheNavigation(this, ref Links) )
                                        {
                                            MarkPacketUpdateResult(ref Links, AResult);
                                            if( AResult != TUpdateRecAction.urRetry )
                                            {
                                                // The first suspended entry starts a packet, and its
                                                // predecessor is saved so a retry can restart from
                                                // there.
                                                if( AResult == TUpdateRecAction.urSuspended )
                                                {
                                                    if( Links.PacketCacheItem == null )
                                                    {
                                                        Links.PacketCacheItem = Links.CacheItem;
                                                        PPacketItem = Links.PrevCacheItem;
                                                    }
                                                }
                                                else
                                                {
                                                    Links.PacketCacheItem = null;
                                                    PPacketItem = null;
                                                }
                                            }
                                            else
                                                if( Links.PacketCacheItem != null )
                                                {
                                                    // A retry inside a packet restarts at the packet's
                                                    // first entry; without a packet the same entry is
                                                    // tried again.
                                                    Links.CacheItem = Links.PacketCacheItem;
                                                    Links.PrevCacheItem = PPacketItem;
                                                }
                                            // Any result other than retry moves on to the saved
                                            // successor.
                                            if( AResult != TUpdateRecAction.urRetry )
                                            {
                                                Links.PrevCacheItem = Links.CacheItem;
                                                Links.CacheItem = Links.NextCacheItem;
                                            }
                                        }
                                    }
                                }
                                catch (Exception)
                                {
                                    // On an exception the cursor is left on the entry that failed
                                    // before the exception propagates.
                                    if( Links.CacheItem != null )
                                        COldItem = Links.CacheItem.Item;
                                    throw;
                                }
                            }
                            else
                                Links.CacheItem = Links.CacheItem.Next;
                        } while(Links.CacheItem != null);
                    }
                }
                finally
                {
                    // The saved cursor item is only restored when it is null or its Flag still
                    // holds 238.
                    if( (IntPtr)COldItem == IntPtr.Zero || COldItem.Flag == 238 )
                        CurrentItem = COldItem;
                }
                if( Reorder )
                    ReorderItems((PItemHeader)IntPtr.Zero, TReorderOption.roFull);
                InternalCacheApplied();
            }
        }

        /// <summary>
        /// Applies pending changes, then removes every applied entry from the change list: rollback
        /// copies are freed, deleted rows leave the list, and other rows become unmodified.
        /// Unapplied entries stay, and LastCacheItem ends on the last one kept.
        /// </summary>
        public override unsafe void CommitUpdates()
        {
            TCacheItem Item; TCacheItem PreviousItem;

            if( UpdatesPending )
                ApplyUpdates(TUpdateRecKinds.ukInsert | TUpdateRecKinds.ukUpdate | TUpdateRecKinds.ukDelete);
            Item = Cache;
            // LastCacheItem is rebuilt during the walk and always names the last entry kept so
            // far.
            LastCacheItem = null;
            if( Item != null )
            {
                do
                {
                    if( Item.Item.UpdateResult == TUpdateRecAction.urApplied )
                    {
                        // The old values are no longer needed once the change is applied.
                        if( (IntPtr)Item.Item.Rollback != IntPtr.Zero )
                        {
                            FreeComplexFields(MemUtils.PtrOffset((IntPtr)Item.Item.Rollback, sizeof(TItemHeader)), true);
                            BlockMan.FreeItem(Item.Item.Rollback);
                            Item.Item.Rollback = (PItemHeader)IntPtr.Zero;
                        }
                        // The row was already taken out of FRecordCount when it was deleted, so
                        // only the item is released here.
                        if( Item.Item.Status == TItemStatus.isDeleted )
                        {
                            if( HasComplexFields )
                                FreeComplexFields(MemUtils.PtrOffset((IntPtr)Item.Item, sizeof(TItemHeader)), true);
                            DeleteItem(Item.Item);
                        }
                        else
                        {
                            Item.Item.Status = TItemStatus.isUnmodified;
                            Item.Item.UpdateResult = TUpdateRecAction.urNone;
                        }
                        PreviousItem = Item;
                        Item = Item.Next;
                        // The removed entry is unlinked from the head or spliced out after the
                        // last kept entry.
                        if( Object.Equals(PreviousItem, Cache) )
                            Cache = Item;
                        if( LastCacheItem != null && Object.Equals(PreviousItem, LastCacheItem.Next) )
                            LastCacheItem.Next = Item;
                        PreviousItem.Free();
                    }
                    else
                    {
                        LastCacheItem = Item;
                        Item = Item.Next;
                    }
                } while(Item != null);
            }
        }

        /// <summary>
        /// Reverts every cached change from the head of the list, frees all entries and renumbers
        /// all items, since reverted rows may have moved or reappeared.
        /// </summary>
        public override void CancelUpdates()
        {
            TCacheItem Item;

            if( Cache != null )
            {
                InternalCacheCanceled();
                while(Cache != null)
                {
                    // RevertItem runs while the entry still exists; the entry is freed after.
                    RevertItem(Cache.Item);
                    Item = Cache;
                    Cache = Cache.Next;
                    Item.Free();
                }
                LastCacheItem = null;
                ReorderItems((PItemHeader)IntPtr.Zero, TReorderOption.roFull);
            }
        }

        /// <summary>
        /// Marks every change entry as not yet applied, so the entries count as pending again.
        /// </summary>
        public override void RestoreUpdates()
        {
            TCacheItem Item;

            if( FCachedUpdates )
            {
                Item = Cache;
                if( Item != null )
                {
                    do
                    {
                        Item.Item.UpdateResult = TUpdateRecAction.urNone;
                        Item = Item.Next;
                    } while(Item != null);
                }
            }
        }

        /// <summary>
        /// Reverts the cursor row's change and removes its entry; a row without an entry is left
        /// unchanged.
        /// </summary>
        public override void RevertRecord()
        {
            TCacheItem Item; TCacheItem PItem;

            if( Cache != null )
            {
                PItem = Item = Cache;
                // PItem trails Item so the entry can be unlinked from a singly linked list.
                while(Item != null && !(Item.Item == CurrentItem))
                {
                    PItem = Item;
                    Item = Item.Next;
                }
                if( Item != null )
                {
                    // When the match is the head, PItem equals Item and the head moves instead.
                    if( !Object.Equals(PItem, Item) )
                        PItem.Next = Item.Next;
                    else
                        Cache = Item.Next;
                    RevertItem(Item.Item);
                    if( Object.Equals(Item, LastCacheItem) )
                        LastCacheItem = PItem;
                    Item.Free();
                }
            }
        }

        /// <summary>
        /// Like GetRecord but returns the values from before the first cached update when a
        /// rollback copy exists.
        /// </summary>
        public override void GetOldRecord(IntPtr RecBuf)
        {
            if( !Eof && !Bof && (IntPtr)CurrentItem != IntPtr.Zero )
            {
                if( OmitRecord(CurrentItem) )
                    GetNextRecord(RecBuf);
                if( (IntPtr)CurrentItem != IntPtr.Zero )
                {
                    if( (IntPtr)CurrentItem.Rollback != IntPtr.Zero )
                        BlockMan.GetRecord(CurrentItem.Rollback, RecBuf);
                    else
                        BlockMan.GetRecord(CurrentItem, RecBuf);
                }
            }
        }

        /// <summary>
        /// Compares the value at ValuePtr, whose layout follows ValueType, with a field of RecBuf.
        /// The result is from the value's side: positive when the value sorts after the field.
        /// String and GUID values convert the field to ANSI text, wide values convert it to UTF-16
        /// text, variants go to CompareVariantFieldValue, and the other types read the field with
        /// the same layout as the value.
        /// </summary>
        public virtual unsafe int CompareFieldValue(IntPtr ValuePtr, [In] int ValueType, TFieldDesc FieldDesc, IntPtr RecBuf, [In] TCompareOptions Options)
        {
            int Result; IntPtr FieldPtr = IntPtr.Zero; bool IsBlank = false; bool NativeBuffer = false;
            IntPtr Buf; IntPtr Temp; double DoubleValue = 0;
            Currency CurrencyValue; Currency CurrencyFieldValue; TBcd BcdValue; TBcd BcdFieldValue; byte[] Data;
            TSQLTimeStamp SQLTimeStampValue; TSQLTimeStamp SQLTimeStampFieldValue;
            FieldCompareArgs Args = new FieldCompareArgs();

            Args.Options = Options;
            Args.RecBuf = RecBuf;
            Args.FieldDesc = FieldDesc;
            Args.ValuePtr = ValuePtr;
            // A top-level field is read in place; a child field may come from GetChildField in a
            // separate buffer, which the finally frees when NativeBuffer is false.
            if( FieldDesc.ParentField == null )
            {
                FieldPtr = MemUtils.PtrOffset(RecBuf, FieldDesc.Offset);
                NativeBuffer = true;
            }
            else
                GetChildField(FieldDesc, RecBuf, ref FieldPtr, ref IsBlank, ref NativeBuffer);
            Result = 0;
            try 
            {
                switch( ValueType )
                {
                    case dtString:
                    case dtGuid:
                        Result = CompareAnsiFieldValue(this, ref Args, FieldPtr);
                        break;
                    case dtInt8:
                        // Field -3 against value 5 gives 1: the value sorts after the field.
                        if( (sbyte)Marshal.ReadByte(FieldPtr) < (sbyte)Marshal.ReadByte(ValuePtr) )
                            Result = 1;
                        else
                            if( (sbyte)Marshal.ReadByte(FieldPtr) > (sbyte)Marshal.ReadByte(ValuePtr) )
                                Result = -1;
                            else
                                Result = 0;
                        break;
                    case dtInt16:
                        if( Marshal.ReadInt16(FieldPtr) < Marshal.ReadInt16(ValuePtr) )
                            Result = 1;
                        else
                            if( Marshal.ReadInt16(FieldPtr) > Marshal.ReadInt16(ValuePtr) )
                                Result = -1;
                            else
                                Result = 0;
                        break;
                    case dtInt32:
                        if( Marshal.ReadInt32(FieldPtr) < Marshal.ReadInt32(ValuePtr) )
                            Result = 1;
                        else
                            if( Marshal.ReadInt32(FieldPtr) > Marshal.ReadInt32(ValuePtr) )
                                Result = -1;
                            else
                                Result = 0;
                        break;
                    case dtFloat:
                    case dtBFloat:
                        DoubleValue = BitConverter.Int64BitsToDouble(Marshal.ReadInt64(FieldPtr));
                        if( DoubleValue < BitConverter.Int64BitsToDouble(Marshal.ReadInt64(ValuePtr)) )
                            Result = 1;
                        else
                            if( DoubleValue > BitConverter.Int64BitsToDouble(Marshal.ReadInt64(ValuePtr)) )
                                Result = -1;
                            else
                                Result = 0;
                        break;
                    case dtDate:
                    case dtTime:
                    case dtDateTime:
                        // The field's date form is converted by GetDateFromBuf into an 8-byte
                        // double that is compared with the double at ValuePtr.
                        Buf = Marshal.AllocHGlobal(8);
                        Marshal.WriteInt64(Buf, BitConverter.DoubleToInt64Bits(DoubleValue));
                        Temp = Buf;
                        try
                        {	
                            GetDateFromBuf(FieldPtr, FieldDesc, Temp, TDateFormat.dfDateTime);
                        }
                        finally
                        {
                            DoubleValue = BitConverter.Int64BitsToDouble(Marshal.ReadInt64(Temp));
                            Marshal.FreeHGlobal(Temp);
                        }
                        if( DoubleValue < BitConverter.Int64BitsToDouble(Marshal.ReadInt64(ValuePtr)) )
                            Result = 1;
                        else
                            if( DoubleValue > BitConverter.Int64BitsToDouble(Marshal.ReadInt64(ValuePtr)) )
                                Result = -1;
                            else
                                Result = 0;
                        break;
                    case dtUInt16:
                        if( (ushort)Marshal.ReadInt16(FieldPtr) < (ushort)Marshal.ReadInt16(ValuePtr) )
                            Result = 1;
                        else
                            if( (ushort)Marshal.ReadInt16(FieldPtr) > (ushort)Marshal.ReadInt16(ValuePtr) )
                                Result = -1;
                            else
                                Result = 0;
                        break;
                    // Only zero against non-zero matters: a false field with a true value gives 1.
                    case dtBoolean:
                        if( (Marshal.ReadByte(FieldPtr) == 0) == (Marshal.ReadByte(ValuePtr) == 0) )
                            Result = 0;
                        else
                            if( Marshal.ReadByte(FieldPtr) == 0 )
                                Result = 1;
                            else
                                Result = -1;
                        break;
                    case dtInt64:
                        if( Marshal.ReadInt64(FieldPtr) < Marshal.ReadInt64(ValuePtr) )
                            Result = 1;
                        else
                            if( Marshal.ReadInt64(FieldPtr) > Marshal.ReadInt64(ValuePtr) )
                                Result = -1;
                            else
                                Result = 0;
                        break;
                    case dtVariant:
                        Result = CompareVariantFieldValue(this, ref Args, FieldPtr);
                        break;
                    // The value carries a 2-byte length before its bytes; a fixed byte field uses
                    // FieldDesc.Length as its length.
                    case dtBytes:
                        Result = CompareBinValues(MemUtils.PtrOffset(ValuePtr, 2), Marshal.ReadInt16(ValuePtr), FieldPtr, FieldDesc.Length, Options);
                        break;
                    case dtVarBytes:
                        // A variable byte field holds the same 2-byte length prefix as the value.
                        Result = CompareBinValues(MemUtils.PtrOffset(ValuePtr, 2), Marshal.ReadInt16(ValuePtr), MemUtils.PtrOffset(FieldPtr, 2), Marshal.ReadInt16(FieldPtr), Options);
                        break;
                    case dtExtVarBytes:
                        // The field holds a pointer to a block that starts with the 2-byte length.
                        Result = CompareBinValues(MemUtils.PtrOffset(ValuePtr, 2), Marshal.ReadInt16(ValuePtr), MemUtils.PtrOffset(Marshal.ReadIntPtr(FieldPtr), 2), Marshal.ReadInt16(Marshal.ReadIntPtr(FieldPtr)), Options);
                        break;
                    case dtUInt32:
                        if( (uint)Marshal.ReadInt32(FieldPtr) < (uint)Marshal.ReadInt32(ValuePtr) )
                            Result = 1;
                        else
                            if( (uint)Marshal.ReadInt32(FieldPtr) > (uint)Marshal.ReadInt32(ValuePtr) )
                                Result = -1;
                            else
                                Result = 0;
                        break;
                    case dtWideString:
                        Result = CompareWideFieldValue(this, ref Args, FieldPtr);
                        break;
                    case dtCurrency:
                        // The raw 64-bit field is divided by 10000 and compared with the value
                        // read as a double.
                        CurrencyValue = (Currency)((double)Marshal.ReadInt64(RecBuf, FieldDesc.Offset) / 10000);
                        CurrencyFieldValue = (Currency)BitConverter.Int64BitsToDouble(Marshal.ReadInt64(ValuePtr));
                        if( CurrencyValue < CurrencyFieldValue )
                            Result = 1;
                        else
                            if( CurrencyValue > CurrencyFieldValue )
                                Result = -1;
                            else
                                Result = 0;
                        break;
                    case dtBCD:
                        // Both sides are decoded from byte images with TBcd.FromBytes, and the
                        // value from ValuePtr is passed to BcdCompare first.
                        Data = new byte[34];
                        Marshal.Copy(MemUtils.PtrOffset(RecBuf, FieldDesc.Offset), Data, 0, 34);
                        BcdValue = TBcd.FromBytes(Data);
                        BcdValue.CloneFraction();
                        Marshal.Copy(ValuePtr, Data, 0, 34);
                        BcdFieldValue = TBcd.FromBytes(Data);
                        BcdFieldValue.CloneFraction();
                        Result = FMTBcd.BcdCompare(BcdFieldValue, BcdValue);
                        break;
                    case dtSQLTimeStamp:
                        Data = new byte[sizeof(TSQLTimeStamp)];
                        Marshal.Copy(MemUtils.PtrOffset(RecBuf, FieldDesc.Offset), Data, 0, sizeof(TSQLTimeStamp));
                        SQLTimeStampValue = TSQLTimeStamp.FromBytes(Data);
                        Marshal.Copy(ValuePtr, Data, 0, sizeof(TSQLTimeStamp));
                        SQLTimeStampFieldValue = TSQLTimeStamp.FromBytes(Data);
                        Result = MemData.SQLTimeStampCompare(SQLTimeStampFieldValue, SQLTimeStampValue);
                        break;
                    default:
                        throw new Exception("Unknown ValueType = " + SysUtils.IntToStr(ValueType));
                }		// switch
            }
            finally
            {
                // Only a buffer supplied by GetChildField is freed; a pointer into RecBuf is not.
                if( !NativeBuffer )
                    Marshal.FreeHGlobal(FieldPtr);
            }
            return Result;
        }

        /// <summary>
        /// Maps the column's sort type to compare options: CIS is case-insensitive, BIN is ordinal,
        /// and CS or any other type uses the default case-sensitive comparison.
        /// </summary>
        public virtual int CompareFields(IntPtr RecBuf1, IntPtr RecBuf2, TSortColumn SortColumn)
        {
            int Result; TCompareOptions TmpOptions;
            switch(SortColumn.SortType)
            {
                case TSortType.stCaseInsensitive:
                    TmpOptions = TCompareOptions.coCaseInsensitive;
                    break;
                case TSortType.stBinary:
                    TmpOptions = TCompareOptions.coOrdinalCompare;
                    break;
                default:
                    TmpOptions = 0;break;
            }
            Result = CompareFields(RecBuf1, RecBuf2, SortColumn.FieldDesc, TmpOptions);
            return Result;
        }

        /// <summary>
        /// Compares one field of two records: RecBuf1's field acts as the value and RecBuf2's as
        /// the field, so positive means RecBuf1 sorts after RecBuf2. Nulls sort first unless
        /// coInvertNullOrder is set, and two nulls are equal.
        /// </summary>
        public virtual int CompareFields(IntPtr RecBuf1, IntPtr RecBuf2, TFieldDesc FieldDesc, TCompareOptions Options = 0)
        {
            bool ValueIsNull; int ValueType = 0; IntPtr FieldBuf = IntPtr.Zero; bool IsBlank = false; bool NativeBuffer = true; int Result;

            try
            {
                // GetFieldBuf reports the field's value type, whether it is blank, and whether the
                // buffer belongs to the record; the finally frees it otherwise.
                FieldBuf = GetFieldBuf(RecBuf1, FieldDesc, ref ValueType, ref IsBlank, ref NativeBuffer);
                ValueIsNull = GetNull(FieldDesc.FieldNo, RecBuf2);
                // Null in RecBuf1 only gives -1, or 1 with coInvertNullOrder; null in RecBuf2 only
                // gives the opposite.
                if( IsBlank && !ValueIsNull )
                {
                    if( (Options & TCompareOptions.coInvertNullOrder) != 0 )
                        Result = 1;
                    else
                        Result = -1;
                }
                else if( !IsBlank && ValueIsNull )
                {
                    if( (Options & TCompareOptions.coInvertNullOrder) != 0 )
                        Result = -1;
                    else
                        Result = 1;
                }
                else if( IsBlank && ValueIsNull )
                    Result = 0;
                else
                    Result = CompareFieldValue(FieldBuf, ValueType, FieldDesc, RecBuf2, Options);
            }
            finally
            {
                if( !NativeBuffer )
                    Marshal.FreeHGlobal(FieldBuf);
            }
            return Result;
        }

        /// <summary>
        /// Every cached filter result is dropped, all items are renumbered, and EOF is set when
        /// nothing is visible.
        /// </summary>
        public override void FilterUpdated()
        {
            ClearItemsOmittedStatus();
            ReorderItems((PItemHeader)IntPtr.Zero, TReorderOption.roFull);
            FEOF = RecordCount == 0;
        }

        /// <summary>
        /// Resets every item so the next OmitRecord call runs the filters again.
        /// </summary>
        public void ClearItemsOmittedStatus()
        {
            for(PItemHeader Item = FirstItem; (IntPtr)Item != IntPtr.Zero; Item = Item.Next)
                Item.FilterResult = TItemFilterState.fsNotChecked;
        }

        /// <summary>
        /// Stores the index text. An active dataset is parsed and sorted at once; a prepared one is
        /// only parsed; otherwise parsing waits for InitFields.
        /// </summary>
        public virtual void SetIndexFieldNames(string Value)
        {
            FIndexFieldNames = Value;
            if( Active )
            {
                UpdateIndexFields();
                SortItems();
            }
            else if( Prepared )
                UpdateIndexFields();
        }

        /// <summary>
        /// Sorts the whole list by FIndexFields and renumbers it; nothing happens without sort
        /// columns or rows.
        /// </summary>
        public virtual void SortItems()
        {
            if( FIndexFields.Count != 0 && (IntPtr)FirstItem != IntPtr.Zero && (IntPtr)LastItem != IntPtr.Zero )
            {
                // The first item serves as the initial pivot.
                QuickSort(FirstItem, LastItem, FirstItem);
                ReorderItems((PItemHeader)IntPtr.Zero, TReorderOption.roFull);
            }
        }

        [Browsable(false)]
        public TSortColumns IndexFields
        {
            get
            {
                return FIndexFields;
            }
        }

        /// <summary>
        /// Null bytes map to an empty string; other bytes are decoded with Encoding.Default.
        /// </summary>
        private static string AnsiToString(byte[] Data)
        {
            if( Data == null )
                return "";
            return System.Text.Encoding.Default.GetString(Data);
        }

        /// <summary>
        /// Empty or null text maps to a null array, which the compare code reads as length 0.
        /// </summary>
        private static byte[] StringToAnsi(string Value)
        {
            if( string.IsNullOrEmpty(Value) )
                return null;
            return System.Text.Encoding.Default.GetBytes(Value);
        }

        private static void ThrowInvalidIndexFormat()
        {
            throw new Exception("Invalid IndexFieldNames format!");
        }

        private static int CompareOrdinalStrings([In] string S1, [In] string S2)
        {
            return string.CompareOrdinal(S1, S2);
        }

        /// <summary>
        /// Compares the first FieldValueLen bytes, with the result from Value's side: Value {1,5}
        /// against field {1,3} gives 1 at the second byte. Zero bytes to compare gives 0.
        /// </summary>
        private static int CompareRawBytes(IntPtr FieldValue, IntPtr Value, int FieldValueLen)
        {
            int i;

            for(i = 0; i < FieldValueLen; i++)
            {
                if( Marshal.ReadByte(Value, i) > Marshal.ReadByte(FieldValue, i) )
                    return 1;
                if( Marshal.ReadByte(Value, i) < Marshal.ReadByte(FieldValue, i) )
                    return -1;
            }
            return 0;
        }

        /// <summary>
        /// Turns the field into ANSI text by type, reads the value as an ANSI string from ValuePtr,
        /// and compares them with CompareStrValues. Currency, BCD and GUID fields return early with
        /// a case-insensitive comparison and an untrimmed value; other types fall through to a
        /// shared step that trims the value like the field.
        /// </summary>
        private static unsafe int CompareAnsiFieldValue([In] TMemData Self, [In] ref FieldCompareArgs Args, IntPtr FieldBuf)
        {
            AnsiString FieldValue = new AnsiString();
            AnsiString Value = new AnsiString();
            double DateValue = 0;
            int BlobSize; IntPtr Temp; IntPtr BlobBuf; Currency CurrencyValue; TBcd BcdValue; byte[] Data;
            object Variant;

            switch( Args.FieldDesc.DataType )
            {
                case dtString:
                    FieldValue.Data = StringToAnsi(Marshal.PtrToStringAnsi(FieldBuf));
                    // Fixed fields are trimmed on the right when TrimFixedChar is set and variable
                    // ones when TrimVarChar is set.
                    if( Args.FieldDesc.Fixed && Self.TrimFixedChar )
                        FieldValue.Data = StringToAnsi(SysUtils.TrimRight(AnsiToString(FieldValue.Data)));
                    else
                        if( !Args.FieldDesc.Fixed && Self.TrimVarChar )
                            FieldValue.Data = StringToAnsi(SysUtils.TrimRight(AnsiToString(FieldValue.Data)));
                    break;
                case dtInt8:
                    FieldValue.Data = StringToAnsi(SysUtils.IntToStr((sbyte)Marshal.ReadByte(FieldBuf)));
                    break;
                case dtInt16:
                    FieldValue.Data = StringToAnsi(SysUtils.IntToStr(Marshal.ReadInt16(FieldBuf)));
                    break;
                case dtInt32:
                    FieldValue.Data = StringToAnsi(SysUtils.IntToStr(Marshal.ReadInt32(FieldBuf)));
                    break;
                case dtFloat:
                case dtBFloat:
                    FieldValue.Data = StringToAnsi(SysUtils.FloatToStr(BitConverter.Int64BitsToDouble(Marshal.ReadInt64(FieldBuf))));
                    break;
                case dtDate:
                case dtTime:
                case dtDateTime:
                    // The field's date form is converted to a double, then formatted with
                    // DateToStr, TimeToStr or DateTimeToStr by type.
                    Temp = Marshal.AllocHGlobal(8);
                    Marshal.WriteInt64(Temp, BitConverter.DoubleToInt64Bits(DateValue));
                    try
                    {
                        Self.GetDateFromBuf(FieldBuf, Args.FieldDesc, Temp, TDateFormat.dfDateTime);
                    }
                    finally
                    {
                        DateValue = BitConverter.Int64BitsToDouble(Marshal.ReadInt64(Temp));
                        Marshal.FreeHGlobal(Temp);
                    }
                    switch( Args.FieldDesc.DataType )
                    {
                        case dtDate:
                            FieldValue.Data = StringToAnsi(SysUtils.DateToStr((TDateTime)DateValue));
                            break;
                        case dtTime:
                            FieldValue.Data = StringToAnsi(SysUtils.TimeToStr((TDateTime)DateValue));
                            break;
                        case dtDateTime:
                            FieldValue.Data = StringToAnsi(SysUtils.DateTimeToStr((TDateTime)DateValue));
                            break;
                    }
                    break;
                case dtUInt16:
                    FieldValue.Data = StringToAnsi(SysUtils.IntToStr((ushort)Marshal.ReadInt16(FieldBuf)));
                    break;
                case dtInt64:
                    FieldValue.Data = StringToAnsi(SysUtils.IntToStr(Marshal.ReadInt64(FieldBuf)));
                    break;
                case dtVariant:
                    // The slot holds a GC handle to a TVariantObject whose value is turned into
                    // text with Convert.ToString.
                    Variant = (MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(FieldBuf)) as TVariantObject).Value;
                    FieldValue.Data = StringToAnsi(Convert.ToString(Variant));
                    break;
                case dtExtString:
                    FieldValue.Data = StringToAnsi(Marshal.PtrToStringAnsi(Marshal.ReadIntPtr(FieldBuf)));
                    break;
                case dtUInt32:
                    FieldValue.Data = StringToAnsi(SysUtils.IntToStr((uint)Marshal.ReadInt32(FieldBuf)));
                    break;
                case dtWideString:
                    FieldValue.Data = StringToAnsi(Marshal.PtrToStringUni(FieldBuf));
                    if( Args.FieldDesc.Fixed && Self.TrimFixedChar )
                        FieldValue.Data = StringToAnsi(SysUtils.TrimRight(AnsiToString(FieldValue.Data)));
                    else
                        if( !Args.FieldDesc.Fixed && Self.TrimVarChar )
                            FieldValue.Data = StringToAnsi(SysUtils.TrimRight(AnsiToString(FieldValue.Data)));
                    break;
                case dtExtWideString:
                    FieldValue.Data = StringToAnsi(Marshal.PtrToStringUni(Marshal.ReadIntPtr(FieldBuf)));
                    break;
                // The currency field is read from RecBuf at FieldDesc.Offset, divided by 10000 and
                // formatted with CurrToStr.
                case dtCurrency:
                    CurrencyValue = (Currency)((double)Marshal.ReadInt64(Args.RecBuf, Args.FieldDesc.Offset) / 10000);
                    FieldValue.Data = StringToAnsi(SysUtils.CurrToStr(CurrencyValue));
                    Value.Data = StringToAnsi(Marshal.PtrToStringAnsi(Args.ValuePtr));
                    return Self.CompareStrValues(Value, FieldValue, Args.Options | TCompareOptions.coCaseInsensitive);
                case dtBCD:
                    Data = new byte[34];
                    Marshal.Copy(MemUtils.PtrOffset(Args.RecBuf, Args.FieldDesc.Offset), Data, 0, 34);
                    BcdValue = TBcd.FromBytes(Data);
                    BcdValue.CloneFraction();
                    FieldValue.Data = StringToAnsi(FMTBcd.BcdToStr(BcdValue));
                    Value.Data = StringToAnsi(Marshal.PtrToStringAnsi(Args.ValuePtr));
                    return Self.CompareStrValues(Value, FieldValue, Args.Options | TCompareOptions.coCaseInsensitive);
                // GUID fields and values are both read as ANSI text.
                case dtGuid:
                    Value.Data = StringToAnsi(Marshal.PtrToStringAnsi(Args.ValuePtr));
                    FieldValue.Data = StringToAnsi(Marshal.PtrToStringAnsi(FieldBuf));
                    return Self.CompareStrValues(Value, FieldValue, Args.Options | TCompareOptions.coCaseInsensitive);
                default:
                    // Blob fields are read whole into a buffer with one spare byte for a zero
                    // terminator; other unhandled types throw EConvertError.
                    if( Self.IsBlobFieldType(Args.FieldDesc.DataType) )
                    {
                        BlobSize = (int)Self.GetBlobSize(Args.FieldDesc.FieldNo, Args.RecBuf, false, false);
                        BlobBuf = Marshal.AllocHGlobal(BlobSize + 1);
                        try
                        {
                            if( BlobSize > 0 )
                                Self.ReadBlob(Args.FieldDesc.FieldNo, Args.RecBuf, 0u, (uint)BlobSize, BlobBuf, false, false);
                            // The terminator is written even when the blob is empty, giving an
                            // empty string.
                            Marshal.WriteByte(BlobBuf, BlobSize, 0);
                            FieldValue.Data = StringToAnsi(Marshal.PtrToStringAnsi(BlobBuf, BlobSize));
                        }
                        finally
                        {
                            Marshal.FreeHGlobal(BlobBuf);
                        }
                    }
                    else
                        throw new EConvertError(DAConsts.SCannotConvertType);
                    break;
            }
            // The value is trimmed only for string and wide string fields, under the same setting
            // that trimmed the field.
            if( (Args.FieldDesc.DataType == dtString || Args.FieldDesc.DataType == dtWideString) &&
                (Args.FieldDesc.Fixed && Self.TrimFixedChar || !Args.FieldDesc.Fixed && Self.TrimVarChar) )
                Value.Data = StringToAnsi(SysUtils.TrimRight(Marshal.PtrToStringAnsi(Args.ValuePtr)));
            else
                Value.Data = StringToAnsi(Marshal.PtrToStringAnsi(Args.ValuePtr));
            return Self.CompareStrValues(Value, FieldValue, Args.Options);
        }

        /// <summary>
        /// Wide counterpart of CompareAnsiFieldValue: turns the field into UTF-16 text, reads the
        /// value as UTF-16 from ValuePtr and compares with CompareWideStrValues. There are no BCD
        /// or GUID cases here, so those types reach the blob check in the default branch.
        /// </summary>
        private static int CompareWideFieldValue([In] TMemData Self, [In] ref FieldCompareArgs Args, IntPtr FieldBuf)
        {
            string FieldValue = null;
            string Value;
            double DateValue = 0;
            int BlobSize; IntPtr Temp; IntPtr BlobBuf; Currency CurrencyValue;

            switch( Args.FieldDesc.DataType )
            {
                // Trimming follows the same TrimFixedChar and TrimVarChar rules as the ANSI
                // version.
                case dtString:
                    FieldValue = Marshal.PtrToStringAnsi(FieldBuf);
                    if( Args.FieldDesc.Fixed && Self.TrimFixedChar )
                        FieldValue = SysUtils.TrimRight(FieldValue);
                    else
                        if( !Args.FieldDesc.Fixed && Self.TrimVarChar )
                            FieldValue = SysUtils.TrimRight(FieldValue);
                    break;
                case dtInt8:
                    FieldValue = SysUtils.IntToStr((sbyte)Marshal.ReadByte(FieldBuf));
                    break;
                case dtInt16:
                    FieldValue = SysUtils.IntToStr(Marshal.ReadInt16(FieldBuf));
                    break;
                case dtInt32:
                    FieldValue = SysUtils.IntToStr(Marshal.ReadInt32(FieldBuf));
                    break;
                case dtFloat:
                case dtBFloat:
                    FieldValue = SysUtils.FloatToStr(BitConverter.Int64BitsToDouble(Marshal.ReadInt64(FieldBuf)));
                    break;
                case dtDate:
                case dtTime:
                case dtDateTime:
                    // As in the ANSI version, the field's date form becomes a double and is
                    // formatted by type.
                    Temp = Marshal.AllocHGlobal(8);
                    Marshal.WriteInt64(Temp, BitConverter.DoubleToInt64Bits(DateValue));
                    try
                    {
                        Self.GetDateFromBuf(FieldBuf, Args.FieldDesc, Temp, TDateFormat.dfDateTime);
                    }
                    finally
                    {
                        DateValue = BitConverter.Int64BitsToDouble(Marshal.ReadInt64(Temp));
                        Marshal.FreeHGlobal(Temp);
                    }
                    switch( Args.FieldDesc.DataType )
                    {
                        case dtDate:
                            FieldValue = SysUtils.DateToStr((TDateTime)DateValue);
                            break;
                        case dtTime:
                            FieldValue = SysUtils.TimeToStr((TDateTime)DateValue);
                            break;
                        case dtDateTime:
                            FieldValue = SysUtils.DateTimeToStr((TDateTime)DateValue);
                            break;
                    }
                    break;
                case dtUInt16:
                    FieldValue = SysUtils.IntToStr((ushort)Marshal.ReadInt16(FieldBuf));
                    break;
                case dtInt64:
                    FieldValue = SysUtils.IntToStr(Marshal.ReadInt64(FieldBuf));
                    break;
                case dtVariant:
                    FieldValue = Convert.ToString((MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(FieldBuf)) as TVariantObject).Value);
                    break;
                case dtExtString:
                    FieldValue = Marshal.PtrToStringAnsi(Marshal.ReadIntPtr(FieldBuf));
                    break;
                case dtUInt32:
                    FieldValue = SysUtils.IntToStr((uint)Marshal.ReadInt32(FieldBuf));
                    break;
                case dtWideString:
                    FieldValue = Marshal.PtrToStringUni(FieldBuf);
                    if( Args.FieldDesc.Fixed && Self.TrimFixedChar )
                        FieldValue = SysUtils.TrimRight(FieldValue);
                    else
                        if( !Args.FieldDesc.Fixed && Self.TrimVarChar )
                            FieldValue = SysUtils.TrimRight(FieldValue);
                    break;
                case dtExtWideString:
                    FieldValue = Marshal.PtrToStringUni(Marshal.ReadIntPtr(FieldBuf));
                    break;
                case dtCurrency:
                    CurrencyValue = (Currency)((double)Marshal.ReadInt64(Args.RecBuf, Args.FieldDesc.Offset) / 10000);
                    FieldValue = SysUtils.CurrToStr(CurrencyValue);
                    return Self.CompareWideStrValues(Marshal.PtrToStringUni(Args.ValuePtr), FieldValue, Args.Options | TCompareOptions.coCaseInsensitive);
                default:
                    if( Self.IsBlobFieldType(Args.FieldDesc.DataType) )
                    {
                        BlobSize = (int)Self.GetBlobSize(Args.FieldDesc.FieldNo, Args.RecBuf, false, false);
                        // Two spare bytes hold the 2-byte zero terminator written after the blob
                        // data.
                        BlobBuf = Marshal.AllocHGlobal(BlobSize + 2);
                        try
                        {
                            if( BlobSize > 0 )
                                Self.ReadBlob(Args.FieldDesc.FieldNo, Args.RecBuf, 0u, 0u, BlobBuf, false, false);
                            Marshal.WriteInt16(BlobBuf, BlobSize, 0);
                            FieldValue = Marshal.PtrToStringUni(BlobBuf);
                        }
                        finally
                        {
                            Marshal.FreeHGlobal(BlobBuf);
                        }
                    }
                    else
                        throw new EConvertError(DAConsts.SCannotConvertType);
                    break;
            }
            // The value is trimmed only for string and wide string fields, matching the field's
            // trimming.
            if( (Args.FieldDesc.DataType == dtString || Args.FieldDesc.DataType == dtWideString) &&
                (Args.FieldDesc.Fixed && Self.TrimFixedChar || !Args.FieldDesc.Fixed && Self.TrimVarChar) )
                Value = SysUtils.TrimRight(Marshal.PtrToStringUni(Args.ValuePtr));
            else
                Value = Marshal.PtrToStringUni(Args.ValuePtr);
            return Self.CompareWideStrValues(Value, FieldValue, Args.Options);
        }

        /// <summary>
        /// Tells FreeData whether records need per-field freeing. Any complex field outside the ext
        /// string and ext byte types gives true at once; ext types alone give IncludeStrings, and
        /// no complex field gives false.
        /// </summary>
        private static bool HasFreeableComplexFields([In] TMemData Self, bool IncludeStrings)
        {
            int i; int j; bool Result = false; ushort DataType;

            for(i = 0, j = Self.FieldCount - 1; i <= j; i++)
            {
                if( Self.IsComplexFieldType(Self.Fields[i].DataType) )
                {
                    DataType = Self.Fields[i].DataType;
                    // Ext types only set the result to IncludeStrings and the scan goes on,
                    // because a later field of another complex type still forces true.
                    if( DataType == dtExtString || DataType == dtExtVarBytes || DataType == dtExtWideString )
                        Result = IncludeStrings;
                    else
                    {
                        Result = true;
                        break;
                    }
                }
            }
            return Result;
        }

        /// <summary>
        /// Moves the cursor forward to the first visible item at or after it, or to null.
        /// </summary>
        private static void SkipOmittedForward([In] TMemData Self)
        {
            while( (IntPtr)Self.CurrentItem != IntPtr.Zero && Self.OmitRecord(Self.CurrentItem) )
                Self.CurrentItem = Self.CurrentItem.Next;
        }

        /// <summary>
        /// Moves the cursor backward to the first visible item at or before it, or to null.
        /// </summary>
        private static void SkipOmittedBackward([In] TMemData Self)
        {
            while( (IntPtr)Self.CurrentItem != IntPtr.Zero && Self.OmitRecord(Self.CurrentItem) )
                Self.CurrentItem = Self.CurrentItem.Prev;
        }

        /// <summary>
        /// After an apply, checks the change list against the links saved before it. When the
        /// previous entry now links to the saved successor, CacheItem moves there and true is
        /// returned. When there is no previous entry and CacheItem no longer links to the saved
        /// successor, CacheItem moves there and false skips marking and advancing. An emptied
        /// change list ends the walk with false.
        /// </summary>
        private static bool ResolveCacheNavigation([In] TMemData Self, [In] ref CacheItemLinks Links)
        {
            bool Result = true;

            if( Links.PrevCacheItem != null )
            {
                if( Object.Equals(Links.PrevCacheItem.Next, Links.NextCacheItem) )
                {
                    Links.CacheItem = Links.NextCacheItem;
                    Result = true;
                }
            }
            else
                if( Links.NextCacheItem != null )
                {
                    if( !Object.Equals(Links.CacheItem.Next, Links.NextCacheItem) )
                    {
                        Links.CacheItem = Links.NextCacheItem;
                        Result = false;
                    }
                }
                else
                    if( Self.Cache == null )
                    {
                        Links.CacheItem = null;
                        Result = false;
                    }
            return Result;
        }

        /// <summary>
        /// Gives a final result to a packet: every entry from the packet start up to the current
        /// entry, and the current entry itself, receive Action. A suspended result only marks the
        /// current entry.
        /// </summary>
        private static void MarkPacketUpdateResult([In] ref CacheItemLinks Links, TUpdateRecAction Action)
        {
            if( Action != TUpdateRecAction.urSuspended )
            {
                for(TCacheItem Item = Links.PacketCacheItem; Item != null && !Object.Equals(Item, Links.CacheItem); Item = Item.Next)
                    Item.Item.UpdateResult = Action;
            }
            // The current entry always receives the result, suspended or not.
            Links.CacheItem.Item.UpdateResult = Action;
        }
    }
}
