/*
 * Implements record locating, local master/detail filtering and a stream over blob fields for the
 * in-memory dataset. InternalLocateRecord turns the lx options into compare options and saves a
 * bookmark; it then either bisects or scans, and CompareKeyValues compares each record it visits
 * through a scratch record buffer. SetLocalMDLinks copies the master's current values into
 * unmanaged buffers, and LocalDetailFilter then compares each record against them. TBlobStream
 * keeps its own position over a TBlob and reports a field change when it is disposed after any
 * modification.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Devart.Dac.Units;

namespace Devart.Dac
{
    public partial class TMemDataSet
    {
        /// <summary>
        /// Locates the first record whose key fields match KeyValues. Leading key fields that
        /// match the data's index are searched by bisection; otherwise the records are scanned,
        /// from the start or, with lxNext or lxUp, on from the current record. The data stays on
        /// the record found; with SavePos, or when nothing is found, it goes back to where it was.
        /// </summary>
        protected internal unsafe bool InternalLocateRecord(TDAList KeyFields, [Variant] object KeyValues, TLocateExOptions Options, bool SavePos)
        {
            bool Result = false;
            // Runs before any other work, so a dataset in edit or insert state is dealt with
            // before the search starts.
            CheckBrowseMode();
            // Returns before the bookmark is allocated, so this path has nothing to free.
            if (Data == null || KeyFields.Count == 0)
                return false;
            LocateExState a = new LocateExState();
            a.KeyFields = KeyFields;
            a.KeyValues = KeyValues;
            a.Options = Options;
            if ((Options & TLocateExOptions.lxCaseInsensitive) != 0)
                a.CompareOptions |= TCompareOptions.coCaseInsensitive;
            if ((Options & TLocateExOptions.lxPartialKey) != 0)
                a.CompareOptions |= TCompareOptions.coPartialKey;
            if ((Options & TLocateExOptions.lxPartialCompare) != 0)
                a.CompareOptions |= TCompareOptions.coPartialCompare;
            // Called before the bookmark is taken, so both the saved position and the lxNext/lxUp
            // starting point are wherever this call leaves the data cursor.
            UpdateCursorPos();
            // Allocated in unmanaged memory and freed by the outer finally on every path,
            // including an exception thrown in the search.
            IntPtr SavedPos = Marshal.AllocHGlobal(sizeof(TRecBookmark));
            try
            {
                Data.GetBookmark((PRecBookmark)SavedPos);
                // Supplies the field counts, key values and types read below, so it must run
                // before the search and before the value buffers are freed.
                InitLocateState(this, ref a);
                Data.AllocRecBuf(ref a.RecBuf);
                try
                {
                    // lxUp scans backwards; either lxNext or lxUp means the scan continues from
                    // the current record instead of restarting.
                    bool Forward = (Options & TLocateExOptions.lxUp) == 0;
                    bool FromCurrent = (Options & (TLocateExOptions.lxNext | TLocateExOptions.lxUp)) != 0;
                    // Bisection needs a fresh start, all key fields covered by the index, and
                    // TMemData data. For example, keys (A, B) with an index on A alone give
                    // IndexedFieldCount 1 against FieldCount 2, so the records are scanned.
                    if (!FromCurrent && a.IndexedFieldCount == a.FieldCount && Data is TMemData)
                    {
                        a.FirstRecNo = 1;
                        a.LastRecNo = Data.RecordCount;
                        Result = FindRecordByBinarySearch(this, ref a);
                    }
                    else
                    {
                        // SetToBegin places the cursor before the first record; the first
                        // GetNextRecord then lands on it, so record 1 is compared too.
                        if (!FromCurrent)
                            Data.SetToBegin();
                        while (true)
                        {
                            if (Forward)
                            {
                                // The cursor moves before each comparison, so with lxNext or lxUp
                                // the current record itself is skipped. The loop ends once Eof or
                                // Bof is reached.
                                Data.GetNextRecord(IntPtr.Zero);
                                if (Data.Eof)
                                    break;
                            }
                            else
                            {
                                Data.GetPriorRecord(IntPtr.Zero);
                                if (Data.Bof)
                                    break;
                            }
                            int J = CompareKeyValues(ref a, this, false);
                            // With lxNearest a negative result also matches, meaning the key sorts
                            // before this record. A forward scan for key 5 over records 3, 4, 7
                            // therefore stops on 7.
                            if (J == 0 || ((Options & TLocateExOptions.lxNearest) != 0 && J < 0))
                            {
                                Result = true;
                                break;
                            }
                        }
                    }
                }
                finally
                {
                    // Values may be null if InitLocateState failed, and a zero entry stands for a
                    // Null key, so only allocated entries are freed.
                    for (int i = 0; i < (a.Values != null ? a.Values.Length : 0); i++)
                        if (a.Values[i] != IntPtr.Zero)
                            Marshal.FreeHGlobal(a.Values[i]);
                    Data.FreeRecBuf(a.RecBuf);
                }
                // On success without SavePos the cursor stays on the found record; otherwise it
                // returns to the saved bookmark.
                if (!Result || SavePos)
                    Data.SetToBookmark((PRecBookmark)SavedPos);
            }
            finally
            {
                Marshal.FreeHGlobal(SavedPos);
            }
            return Result;
        }

        /// <summary>
        /// Compares the key values with the current record of the data: only the indexed leading
        /// fields when IndexedOnly is set. Positive means the searched key sorts after the record;
        /// a Null key sorts before any value.
        /// </summary>
        private static int CompareKeyValues([In] ref LocateExState a, [In] TMemDataSet Self, bool IndexedOnly)
        {
            // The current record is copied into the scratch buffer on every call, so the
            // comparison always sees the record under the cursor.
            Self.Data.GetRecord(a.RecBuf);
            if (a.CalcKeyFields)
                Self.DoGetCachedBuffer(a.RecBuf);
            // Fields are compared in key order, and the first unequal field decides. Keys (2, 9)
            // against record (2, 5) tie on the first field and return the second field's result.
            int Count = IndexedOnly ? a.IndexedFieldCount : a.FieldCount;
            for (int i = 0; i < Count; i++)
            {
                TFieldDesc FieldDesc = a.KeyFields[i] as TFieldDesc;
                bool FieldNull = Self.Data.GetNull(FieldDesc.FieldNo, a.RecBuf);
                int R;
                // A zero value buffer marks a Null key: it equals a Null field and gives -1
                // against any value, while a Null field against a non-null key gives 1.
                if (a.Values[i] == IntPtr.Zero)
                    R = FieldNull ? 0 : -1;
                else if (FieldNull)
                    R = 1;
                else
                    R = ((TMemData)Self.Data).CompareFieldValue(a.Values[i], a.Types[i], FieldDesc, a.RecBuf, a.CompareOptions);
                // The sign flips only in indexed mode and only for fields covered by IndexFields,
                // so the bisection follows descending index order.
                if (IndexedOnly && i < ((TMemData)Self.Data).IndexFields.Count && ((TMemData)Self.Data).IndexFields[i].DescendingOrder)
                    R = -R;
                if (R != 0)
                    return R;
            }
            return 0;
        }

        /// <summary>
        /// Builds the local master/detail links from MasterFields and DetailFields: each holds the
        /// master's current value converted to the detail field's type.
        /// </summary>
        protected internal bool SetLocalMDLinks()
        {
            // Only buffers the links allocated themselves are freed; those marked NativeBuffer are
            // left to whatever owns them.
            for (int i = 0; i < (FLocalMDLinks != null ? FLocalMDLinks.Length : 0); i++)
                if (!FLocalMDLinks[i].NativeBuffer && FLocalMDLinks[i].Buffer != IntPtr.Zero)
                    Marshal.FreeHGlobal(FLocalMDLinks[i].Buffer);
            // Reset before the early return, so with no usable master the list stays empty and
            // LocalDetailFilter passes every record.
            FLocalMDLinks = new TLocalMDLink[0];
            if (Data == null || !UseLocalMasterDetailFilter() || !IsMasterDatasetActive())
                return true;
            TDataSet Master = MasterSource.DataSet;
            // ExtractFieldName takes 1-based positions and advances them by ref. Pairing stops
            // when either list runs out, so "A;B" against "X" yields a single link, A to X.
            int MasterIndex = 1;
            int DetailIndex = 1;
            while (true)
            {
                string MasterName = Elrevia.Vcl.Units.Db.ExtractFieldName(FMasterFields, ref MasterIndex);
                string DetailName = Elrevia.Vcl.Units.Db.ExtractFieldName(FDetailFields, ref DetailIndex);
                if (string.IsNullOrEmpty(MasterName) || string.IsNullOrEmpty(DetailName))
                    break;
                TField MasterField = Master.FieldByName(MasterName);
                TField DetailField = FieldByName(DetailName);
                TLocalMDLink Link = new TLocalMDLink();
                Link.FieldDesc = GetFieldDesc(DetailField);
                Link.NativeBuffer = false;
                // Converts the master's current value into an unmanaged buffer of the detail
                // field's type, so later comparisons need no conversion per record.
                CopyFieldValue(MasterField.Value, out Link.Buffer, out Link.BufferType, Link.FieldDesc, true);
                // The array grows by one element for each field pair.
                Array.Resize(ref FLocalMDLinks, FLocalMDLinks.Length + 1);
                FLocalMDLinks[FLocalMDLinks.Length - 1] = Link;
            }
            return true;
        }

        /// <summary>
        /// The filter of a local detail: a record passes when every linked field equals the
        /// master's value. A Null master value matches no record.
        /// </summary>
        protected internal bool LocalDetailFilter(IntPtr RecBuf)
        {
            // With no links the loop does nothing and the record passes.
            for (int i = 0; i < (FLocalMDLinks != null ? FLocalMDLinks.Length : 0); i++)
            {
                TLocalMDLink Link = FLocalMDLinks[i];
                // A missing buffer or a Null detail field rejects the record, so Null never
                // matches Null here.
                if (Link.Buffer == IntPtr.Zero || Data.GetNull(Link.FieldDesc.FieldNo, RecBuf))
                    return false;
                // Compare options 0 give an exact, case-sensitive whole-value comparison.
                if (((TMemData)Data).CompareFieldValue(Link.Buffer, Link.BufferType, Link.FieldDesc, RecBuf, 0) != 0)
                    return false;
            }
            return true;
        }
    }

    /// <summary>
    /// A stream over the blob of a blob or memo field of the active record. Writing marks the
    /// field changed when the stream is freed.
    /// </summary>
    [TUnitName("Devart.Dac.MemDS")]
    public partial class TBlobStream : TStream
    {
        protected internal TBlobField FField;
        protected internal TMemDataSet FDataSet;
        protected internal TBlob FBlob;
        protected internal TBlobStreamMode FMode;
        /// <summary>
        /// A byte offset into the blob. For a Unicode blob, Read and Seek treat it as an offset
        /// into the ANSI form.
        /// </summary>
        protected internal long FPosition;
        protected internal bool FModified;
        protected internal int FFieldNo;
        protected internal IntPtr FBuffer;
        protected internal bool FOpened;
        /// <summary>
        /// Guards Dispose, so a second call neither raises the change event again nor disposes the
        /// base twice.
        /// </summary>
        protected internal bool Disposed_;

        public TBlobStream(TBlobField Field, TBlobStreamMode Mode)
        {
            FField = Field;
            FMode = Mode;
            FDataSet = Field.DataSet as TMemDataSet;
            // In write modes the read-only and editing checks run before the blob is fetched, so a
            // failing check leaves FOpened false.
            if (Mode != TBlobStreamMode.bmRead)
            {
                if (Field.ReadOnly)
                    Elrevia.Vcl.Units.Db.DatabaseErrorFmt(Elrevia.Vcl.Units.DBConsts.SFieldReadOnly, new object[] { Field.DisplayName }, null);
                if (!(FDataSet.State == TDataSetState.dsEdit || FDataSet.State == TDataSetState.dsInsert || FDataSet.State == TDataSetState.dsNewValue))
                    Elrevia.Vcl.Units.Db.DatabaseError(Elrevia.Vcl.Units.DBConsts.SNotEditing, FDataSet);
            }
            FBlob = FDataSet.GetBlob(Field);
            // The field and record the stream reads, for subclasses that reach the record data.
            TFieldDesc FieldDesc = FDataSet.GetFieldDesc(Field);
            if (FieldDesc != null)
                FFieldNo = FieldDesc.FieldNo;
            FDataSet.GetActiveRecBuf(ref FBuffer);
            // bmWrite empties the blob and marks it modified, so even a stream freed without any
            // Write reports the field as changed.
            if (Mode == TBlobStreamMode.bmWrite && FBlob != null)
            {
                FBlob.Clear();
                FModified = true;
            }
            FOpened = true;
        }

        public override void Dispose()
        {
            if (Disposed_)
                return;
            Disposed_ = true;
            if (FModified && FDataSet != null)
            {
                // The flag is cleared before the event is raised.
                FModified = false;
                FDataSet.DataEvent(TDataEvent.deFieldChange, FField);
            }
            base.Dispose();
        }

        public override int Read(ref byte[] Buffer, int Offset, int Count)
        {
            // A missing blob or a count of zero or less reads nothing and leaves the position
            // unchanged.
            if (FBlob == null || Count <= 0)
                return 0;
            // A memo's text is ANSI, so a Unicode blob is read in its ANSI form.
            if (FBlob.IsUnicode)
            {
                // The ANSI form is rebuilt on each call. N is clamped to what remains: with 10
                // ANSI bytes, position 8 and count 5, N is 2, and a position past the end gives 0.
                byte[] Ansi = FBlob.AsAnsiString.Data ?? new byte[0];
                int N = (int)Math.Max(0, Math.Min(Count, Ansi.Length - FPosition));
                Array.Copy(Ansi, FPosition, Buffer, Offset, N);
                FPosition += N;
                return N;
            }
            // Non-Unicode blobs are read through a temporary unmanaged buffer of Count bytes, and
            // only the bytes FBlob.Read reports are copied out.
            IntPtr Temp = Marshal.AllocHGlobal(Count);
            try
            {
                int Result = (int)FBlob.Read((uint)FPosition, (uint)Count, Temp);
                if (Result > 0)
                    Marshal.Copy(Temp, Buffer, Offset, Result);
                FPosition += Result;
                return Result;
            }
            finally
            {
                Marshal.FreeHGlobal(Temp);
            }
        }

        public override int Write(byte[] Buffer, int Offset, int Count)
        {
            if (FBlob == null || Count <= 0)
                return 0;
            // Write has no Unicode branch: the bytes are written to the blob as given, at
            // FPosition.
            IntPtr Temp = Marshal.AllocHGlobal(Count);
            try
            {
                Marshal.Copy(Buffer, Offset, Temp, Count);
                FBlob.Write((uint)FPosition, (uint)Count, Temp);
                FPosition += Count;
                FModified = true;
                return Count;
            }
            finally
            {
                Marshal.FreeHGlobal(Temp);
            }
        }

        public override long Seek(long Offset, TSeekOrigin Origin)
        {
            // No bounds are checked, so a seek can move past the end or below zero; Read then
            // returns what the blob gives at that position.
            switch (Origin)
            {
                case TSeekOrigin.soBeginning:
                    FPosition = Offset;
                    break;
                case TSeekOrigin.soCurrent:
                    FPosition += Offset;
                    break;
                case TSeekOrigin.soEnd:
                    // For a Unicode blob the end is the ANSI length, matching what Read returns.
                    FPosition = (FBlob == null ? 0 : FBlob.IsUnicode ? (FBlob.AsAnsiString.Data?.Length ?? 0) : FBlob.Size) + Offset;
                    break;
            }
            return FPosition;
        }

        protected internal override void SetSize(long NewSize)
        {
            if (FBlob != null)
            {
                // Truncation marks the stream modified, so Dispose reports the field change even
                // when nothing is written.
                FBlob.Truncate((uint)NewSize);
                FModified = true;
            }
            // Pulls the position back when it lies past the new end.
            if (FPosition > NewSize)
                FPosition = NewSize;
        }

        public void Truncate()
        {
            // Cuts the blob at the current position, dropping everything after it.
            SetSize(FPosition);
        }

        [CLSCompliant(false), ComVisible(false)]
        public class BlobStreamFactory : ClassReference
        {
            public static BlobStreamFactory Instance;
            public BlobStreamFactory()
            {
                FInstanceTypeHandle = typeof(TBlobStream).TypeHandle;
            }
            static BlobStreamFactory()
            {
                Instance = new BlobStreamFactory();
            }
            /// <summary>
            /// Creates the stream for the given field and mode, so any failing editing check is
            /// raised from here.
            /// </summary>
            public virtual object CreateInstance(TBlobField Field, TBlobStreamMode Mode) { return new TBlobStream(Field, Mode); }
        }
    }
}
