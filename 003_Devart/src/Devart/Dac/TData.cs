/*
 * Keeps the records of a table in fixed-size unmanaged buffers and reads and writes typed field
 * values inside them. InitFields lays out each record as a data area of field slots, then
 * null-indicator bytes (one per field by default), then an area for calculated fields. GetField,
 * PutField and their variant forms use those offsets. String, byte, variant and blob values live
 * outside the record, reached through StringHeap pointers or GC handles, and child fields of
 * object columns are reached through the root column's handle. A small recursive-descent parser
 * turns FilterText into a TExpressionNode tree whenever the data is opened or the text changes.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Devart.Dac.Units;

namespace Devart.Dac
{
    [TUnitNameAttribute("Devart.Dac.MemData")]
    public abstract partial class TData : IDisposable
    {
        /// <summary>
        /// Full size in bytes of one record buffer: the data area, the indicator bytes, and one
        /// extra byte when needed to make the total odd. AllocRecBuf allocates exactly this many
        /// bytes.
        /// </summary>
        internal int FRecordSize;
        /// <summary>
        /// Size of the calculated-field area that starts at offset FRecordSize; InitFields makes it
        /// odd too, unless it is zero.
        /// </summary>
        internal int FCalcRecordSize;
        internal bool FCachedUpdates;
        internal bool FLocalUpdate;
        internal TOnModifyRecord FOnAppend;
        internal TOnModifyRecord FOnDelete;
        internal TOnModifyRecord FOnUpdate;
        internal TOnApplyRecord FOnApplyRecord;
        internal TOnModifyRecord FOnCacheChanged;
        internal TOnModifyRecord FOnCacheApplied;
        internal TOnModifyRecord FOnCacheCanceled;
        internal bool FAutoInitFields;
        internal bool FTrimFixedChar;
        internal bool FTrimVarChar;
        internal TOnFieldsChanged FOnFieldsChanged;
        /// <summary>
        /// Either filter delegate makes Filtered() true, on its own or together with
        /// FilterExpression.
        /// </summary>
        internal TFilterFunc FFilterFunc;
        internal TFilterFunc FFilterMDFunc;
        internal string FFilterText;
        internal bool FFilterCaseInsensitive;
        internal bool FFilterNoPartialCompare;
        internal TItemTypes FFilterItemTypes;
        /// <summary>
        /// Parser state shared by the recursive-descent methods: Code is the current token code and
        /// StrLexem its text, so each method reads the current token and advances it with
        /// Parser.GetNext before returning.
        /// </summary>
        internal TBoolParser Parser;
        internal int Code;
        internal string StrLexem;
        /// <summary>
        /// Root of the parsed FilterText tree, or null when the text is empty or blank.
        /// </summary>
        internal TExpressionNode FilterExpression;
        /// <summary>
        /// Head of a list, linked through NextAlloc, of every node AllocNode created.
        /// FreeFilterExpression can therefore free every node even when a parse fails halfway and
        /// the nodes are not reachable from FilterExpression.
        /// </summary>
        internal TExpressionNode FirstAlloc;
        internal IntPtr FilterRecBuf;
        /// <summary>
        /// When either this flag or FRequireEmptyStrToNull is set, PutField stores an empty string
        /// as null instead of writing it.
        /// </summary>
        internal bool FSetEmptyStrToNull;
        internal bool FHasComplexFields;
        internal bool FSparseArrays;
        internal TOnGetCachedFields FOnGetCachedFields;
        internal TOnGetCachedBuffer FOnGetCachedBuffer;
        protected internal bool FRequireEmptyStrToNull;
        protected internal int FRecordNoOffset;
        protected internal int FRecordCount;
        protected internal bool FBOF;
        protected internal bool FEOF;
        /// <summary>
        /// Byte offset where the null-indicator bytes begin; GetNull and SetNull address field N's
        /// byte at DataSize + N - 1.
        /// </summary>
        protected internal int DataSize;
        protected internal int CalcDataSize;
        protected internal TFieldDescs FFields;
        /// <summary>
        /// Owns the out-of-line buffers whose pointers are stored in the slots of types 20, 23 and
        /// 26.
        /// </summary>
        protected internal TStringHeap StringHeap;
        public bool Active;
        public bool Prepared;
        public IntPtr NewCacheRecBuf;
        public IntPtr OldCacheRecBuf;
        protected internal bool Disposed_;

        /// <summary>
        /// Both BOF and EOF start true, so a newly created object reports no current record until a
        /// subclass moves the cursor.
        /// </summary>
        public TData()
        {
            FEOF = true;
            FBOF = true;
            FFields = new TFieldDescs();
            FAutoInitFields = true;
            FRequireEmptyStrToNull = false;
            FSetEmptyStrToNull = false;
            StringHeap = new TStringHeap();
        }

        /// <summary>
        /// Guarded by Disposed_, so a second call does nothing. Close runs first so the subclass
        /// hook sees the fields still in place, and only then are the descriptors and the string
        /// heap freed.
        /// </summary>
        public virtual void Dispose()
        {
            if (!Disposed_)
            {
                Close();
                ClearFields();
                FFields.Free();
                StringHeap.Free();
                Disposed_ = true;
            }
        }

        /// <summary>
        /// The abstract record methods are the subclass's storage. EditRecord, PostRecord and
        /// AppendBlankRecord below call them with buffers of RecordSize bytes from AllocRecBuf.
        /// </summary>
        public abstract void GetRecord(IntPtr RecBuf);

        public abstract void GetNextRecord(IntPtr RecBuf);

        public abstract void GetPriorRecord(IntPtr RecBuf);

        public abstract void PutRecord(IntPtr RecBuf);

        public abstract void AppendRecord(IntPtr RecBuf);

        public abstract void InsertRecord(IntPtr RecBuf);

        public abstract void UpdateRecord(IntPtr RecBuf);

        public abstract void DeleteRecord();

        /// <summary>
        /// Has no effect when already active. InitData resets the cursor and counters before the
        /// subclass opens its data, so InternalOpen starts from a known state.
        /// </summary>
        public virtual void Open()
        {
            if (!Active)
            {
                InitData();
                try
                {
                    InternalOpen(false);
                    try
                    {
                        // The filter is compiled only after InternalOpen, because field names in
                        // the filter text are resolved through FindField against the field list
                        // the open just built.
                        CreateFilterExpression(FFilterText);
                    }
                    catch (System.Exception _e1)
                    {
                        // A non-Exception throw arrives wrapped in RuntimeWrappedException; the
                        // wrapped object is stored as the current exception before the rethrow.
                        object Ex = _e1 is RuntimeWrappedException ? ((RuntimeWrappedException)_e1).WrappedException : _e1;
                        Elrevia.Delphi.Units.System.ExceptObject = Ex;
                        // A bad filter undoes the open that has already succeeded. The rethrow
                        // then reaches the outer handler, which also frees the data.
                        InternalClose();
                        throw;
                    }
                }
                catch (System.Exception _e2)
                {
                    object Ex = _e2 is RuntimeWrappedException ? ((RuntimeWrappedException)_e2).WrappedException : _e2;
                    Elrevia.Delphi.Units.System.ExceptObject = Ex;
                    // Reached both by an InternalOpen failure and by a rethrown filter failure. It
                    // leaves Active false with data and filter nodes freed, but InternalClose runs
                    // only in the second case.
                    FreeData();
                    FreeFilterExpression();
                    throw;
                }

                // Active turns true only after both the open and the filter compile have
                // succeeded.
                Active = true;
            }
        }

        /// <summary>
        /// Safe to call when not active: InternalClose runs only while Active is set, and the reset
        /// below runs either way.
        /// </summary>
        public virtual void Close()
        {
            try
            {
                if (Active)
                    InternalClose();
            }
            finally
            {
                // The finally block resets state even when InternalClose throws, so the object
                // never stays marked active after a failed close.
                Active = false;
                FreeData();
                // A prepared object keeps its field list across a close, so a later Open can reuse
                // it. Fields are cleared only when they are auto-initialised and nothing is
                // prepared.
                if (FAutoInitFields && !Prepared)
                    ClearFields();
                FreeFilterExpression();
            }
        }

        /// <summary>
        /// Prepared is set only after InternalPrepare returns, so a throwing hook leaves the object
        /// unprepared.
        /// </summary>
        public virtual void Prepare()
        {
            InternalPrepare();
            Prepared = true;
        }

        public virtual void UnPrepare()
        {
            if (Prepared)
            {
                // The flag is cleared before the hook runs, so a failing InternalUnPrepare still
                // leaves the object marked unprepared.
                Prepared = false;
                if (FAutoInitFields)
                    ClearFields();
                InternalUnPrepare();
            }
        }

        /// <summary>
        /// The base class always answers true; subclasses may override it.
        /// </summary>
        public virtual bool IsFullReopen()
        {
            bool Result = true;
            return Result;

        }

        /// <summary>
        /// A plain Close followed by Open. Prepared fields survive, because Close keeps them while
        /// Prepared is set.
        /// </summary>
        public virtual void Reopen()
        {
            Close();
            Open();
        }

        /// <summary>
        /// Factory that InitObjectFields uses to create each child descriptor; a subclass overrides
        /// it to get its own descriptor class.
        /// </summary>
        public virtual TFieldDesc.FieldDescFactory GetFieldDescType()
        {
            TFieldDesc.FieldDescFactory Result = TFieldDesc.FieldDescFactory.Instance;
            return Result;

        }

        /// <summary>
        /// With AutoInitFields set, rebuilds the descriptor list through InternalInitFields and the
        /// OnGetCachedFields callback, then makes names unique. In every case it recomputes all
        /// offsets and sizes and finally raises OnFieldsChanged once.
        /// </summary>
        public virtual void InitFields()
        {
            int I;
            TFieldDesc Field;
            int D;
            int N;
            TOnFieldsChanged OnFieldsChanged;
            if (FAutoInitFields)
            {
                // The handler is detached while ClearFields runs so it is not raised for the
                // cleared list; it fires only once, at the end, for the finished layout.
                OnFieldsChanged = FOnFieldsChanged;
                FOnFieldsChanged = null;
                try
                {
                    ClearFields();
                }
                finally
                {
                    FOnFieldsChanged = OnFieldsChanged;
                }

                InternalInitFields();
                if (FOnGetCachedFields != null)
                    FOnGetCachedFields();
                // Names are made unique after both the subclass and the cache callback have added
                // fields, so duplicates from either source are renamed.
                MakeFieldNamesUnique(this);
            }

            // First pass: stored top-level fields are packed one after another from offset 0.
            // Calculated fields and child fields get no slot here; child values are reached
            // through their root's slot.
            DataSize = 0;
            CalcDataSize = 0;
            var _to_ = FieldCount - 1;
            for (I = 0; I <= _to_; I++)
            {
                if ((Fields[I].FieldDescKind != TFieldDescKind.fdkCalculated) && (!Fields[I].HasParent()))
                {
                    Field = Fields[I];
                    Field.Offset = DataSize;
                    // A type 25 field is moved to an even offset. Example: a 3-byte field at
                    // offset 0, then a type 25 field of Size 10: N = 3 and D = 1, so the offset
                    // becomes 4 and DataSize = 3 + 10 + 1 = 14.
                    if (Field.DataType == 25)
                    {
                        N = Field.Offset;
                        D = N % 2;
                        Field.Offset = N + D;
                    }
                    else
                    {
                        D = 0;
                    }

                    DataSize = DataSize + Field.Size + D;
                }
            }

            // The indicator bytes follow the data. The next line makes the total odd: an even
            // value gets one more byte, and an odd value is kept. Example: DataSize 14 with two
            // fields gives 16, and 16 + (17 % 2) = 17; a value of 15 stays 15.
            FRecordSize = DataSize + IndicatorSize;
            FRecordSize = FRecordSize + (FRecordSize + 1) % 2;
            // Second pass: calculated fields are packed after the record, starting at FRecordSize,
            // with the same even-offset rule for type 25.
            var _to_1 = FieldCount - 1;
            for (I = 0; I <= _to_1; I++)
            {
                if (Fields[I].FieldDescKind == TFieldDescKind.fdkCalculated)
                {
                    Field = Fields[I];
                    Field.Offset = FRecordSize + CalcDataSize;
                    if (Field.DataType == 25)
                    {
                        N = Field.Offset;
                        D = N % 2;
                        Field.Offset = N + D;
                    }
                    else
                    {
                        D = 0;
                    }

                    CalcDataSize = CalcDataSize + Field.Size + D;
                }
            }

            // The calculated area gets the same make-it-odd step, but only when it is non-empty,
            // so a table without calculated fields keeps CalcRecordSize 0.
            FCalcRecordSize = CalcDataSize;
            if (FCalcRecordSize > 0)
            {
                FCalcRecordSize = FCalcRecordSize + (FCalcRecordSize + 1) % 2;
            }

            // Caches whether any field needs object or heap handling; InitRecord reads this to
            // decide whether to zero the buffer.
            CheckHasComplexFields();
            if (FOnFieldsChanged != null)
                FOnFieldsChanged();
        }

        public virtual void ExplicitInitFields()
        {
            InitFields();
        }

        /// <summary>
        /// Raises OnFieldsChanged right away, which is why InitFields detaches the handler around
        /// its own call.
        /// </summary>
        public virtual void ClearFields()
        {
            FFields.Clear();
            if (FOnFieldsChanged != null)
                FOnFieldsChanged();
        }

        /// <summary>
        /// Copies field FieldNo (1-based) from RecBuf into Dest and reports nullness through
        /// IsBlank. A zero Dest only queries IsBlank.
        /// </summary>
        public virtual void GetField(ushort FieldNo, IntPtr RecBuf, IntPtr Dest, ref bool IsBlank)
        {
            TFieldDesc FieldDesc;
            ushort FieldType;
            bool Trim;
            IntPtr Src;
            int Buff;
            int Offs;
            // FieldNo is 1-based; 0 or any value above FieldCount fails the assertion.
            if ((FieldNo > FieldCount) || (FieldNo <= 0))
                Elrevia.Delphi.Units.System.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Common\\Source\\MemData.pas", 2751);
            IsBlank = GetNull(FieldNo, RecBuf);
            FieldDesc = Fields[FieldNo - 1];
            FieldType = FieldDesc.DataType;
            if (Dest != IntPtr.Zero)
            {
                // Data is copied when the value is not null, and also for a null complex field
                // other than types 20, 26 and 23. Those slots hold a handle, such as a blob or
                // variant object, that the caller may still need.
                if ((!IsBlank) || ((Elrevia.Delphi.Units.System.GetMetaFromObject(this) as DataFactory).IsComplexFieldType(FieldType) && (FieldType != 20) && (FieldType != 26) && (FieldType != 23)))
                {
                    #region
                    bool DataAlloc = true;
                    // A top-level field is read in place at its offset. A child field is fetched
                    // through its root object, and the callee reports in DataAlloc whether Src
                    // points at storage it keeps or at a new allocation.
                    if (!FieldDesc.HasParent())
                    {
                        Offs = FieldDesc.Offset;
                        Src = ((IntPtr)((Int64)RecBuf + Offs));
                    }
                    else
                    {
                        Src = IntPtr.Zero;
                        GetChildField(FieldDesc, RecBuf, ref Src, ref IsBlank, ref DataAlloc);
                    }

                    try
                    {
                        if (Src != IntPtr.Zero)
                            GetFieldData(FieldDesc, Src, Dest);
                    }
                    finally
                    {
                        // When the child lookup returned a new allocation (DataAlloc false), it is
                        // freed here even if GetFieldData throws.
                        if (!DataAlloc)
                            Marshal.FreeHGlobal(Src);
                    }

                    if (!IsBlank)
                    {
                        // Trimming applies only to non-null types 1 and 25. Fixed-width fields
                        // follow TrimFixedChar, the others TrimVarChar.
                        if ((FieldType == 1) || (FieldType == 25))
                        {
                            if (FieldDesc.Fixed)
                            {
                                Trim = FTrimFixedChar;
                                if (FieldDesc.DataType == 1)
                                {
                                    // A fixed type 1 field passes its Length as the bound to
                                    // StrTrim; every other case passes -1.
                                    Buff = FieldDesc.Length;
                                }
                                else
                                {
                                    Buff = -1;
                                }
                            }
                            else
                            {
                                Trim = FTrimVarChar;
                                Buff = -1;
                            }

                            if (Trim)
                            {
                                if (FieldDesc.DataType == 1)
                                {
                                    MemUtils.StrTrim(Dest, Buff);
                                }
                                else
                                {
                                    MemUtils.StrTrimW(Dest, Buff);
                                }
                            }
                        }
                    }
                    #endregion
                }
            }

        }

        /// <summary>
        /// Converts a field's stored bytes into the caller-facing format in Dest. GetField and
        /// subclass code call it after locating the field's bytes.
        /// </summary>
        public virtual void GetFieldData(TFieldDesc Field, IntPtr FieldBuf, IntPtr Dest)
        {
            switch (Field.DataType)
            {
                // Type 24: 32 stored bits are widened without sign extension into an 8-byte Dest,
                // so a stored -1 becomes 4294967295.
                case 24:
                    Marshal.WriteInt64(Dest, (uint)Marshal.ReadInt32(FieldBuf));
                    break;

                // Types 6, 7 and 8 are stored as an 8-byte date-time double and converted into the
                // layout GetDateFromBuf makes for each format.
                case 8:
                    GetDateFromBuf(FieldBuf, Field, Dest, TDateFormat.dfMSecs);
                    break;

                case 6:
                    GetDateFromBuf(FieldBuf, Field, Dest, TDateFormat.dfDate);
                    break;

                case 7:
                    GetDateFromBuf(FieldBuf, Field, Dest, TDateFormat.dfTime);
                    break;

                case 19:
                    Elrevia.Delphi.Units.System.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Common\\Source\\MemData.pas", 2689);
                    break;

                // Type 28 copies a fixed 34-byte image, the same size GetFieldAsVariant passes to
                // TBcd.FromBytes.
                case 28:
                    MemUtils.CopyBuffer(FieldBuf, Dest, 34);
                    break;

                // The type 20 slot holds a pointer into StringHeap, which must be set. The string
                // is copied either through the CR-adding routine, when NeedConvertEOL is true, or
                // as a plain zero-terminated copy.
                case 20:
                    {
                        if (Marshal.ReadIntPtr(FieldBuf) == IntPtr.Zero)
                            Elrevia.Delphi.Units.System.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Common\\Source\\MemData.pas", 2700);
                        if (NeedConvertEOL())
                        {
                            MemData.AddCRString(Marshal.ReadIntPtr(FieldBuf), Dest, Field.Length);
                        }
                        else
                        {
                            MemUtils.StrCopy(Dest, Marshal.ReadIntPtr(FieldBuf));
                        }

                        break;
                    }

                // Type 26 follows the type 20 path with the UTF-16 versions of the copy routines.
                case 26:
                    {
                        if (Marshal.ReadIntPtr(FieldBuf) == IntPtr.Zero)
                            Elrevia.Delphi.Units.System.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Common\\Source\\MemData.pas", 2707);
                        if (NeedConvertEOL())
                        {
                            MemData.AddCRUnicode(Marshal.ReadIntPtr(FieldBuf), Dest, Field.Length);
                        }
                        else
                        {
                            MemUtils.StrCopyW(Dest, Marshal.ReadIntPtr(FieldBuf));
                        }

                        break;
                    }

                // The type 23 slot points to a buffer that starts with a 16-bit length. The length
                // prefix and the data are copied together, so a length of 5 copies 7 bytes.
                case 23:
                    {
                        IntPtr V = Marshal.ReadIntPtr(FieldBuf);
                        MemUtils.CopyBuffer(V, Dest, (ushort)Marshal.ReadInt16(V) + 2);
                        break;
                    }

                // Type 1 is held inline in the record and copied with a bound of Field.Length,
                // with the same optional end-of-line conversion as type 20.
                case 1:
                    {
                        if (NeedConvertEOL())
                        {
                            MemData.AddCRString(FieldBuf, Dest, Field.Length);
                        }
                        else
                        {
                            MemUtils.StrLCopy(Dest, FieldBuf, Field.Length);
                        }

                        break;
                    }

                case 25:
                    {
                        if (NeedConvertEOL())
                        {
                            MemData.AddCRUnicode(FieldBuf, Dest, Field.Length);
                        }
                        else
                        {
                            MemUtils.StrLCopyW(Dest, FieldBuf, Field.Length);
                        }

                        break;
                    }

                // Type 21 is copied as exactly Field.Length raw bytes; every other type copies its
                // whole Size.
                case 21:
                    MemUtils.CopyBuffer(FieldBuf, Dest, Field.Length);
                    break;

                default:
                    MemUtils.CopyBuffer(FieldBuf, Dest, Field.Size);
                    break;
            }
        }

        /// <summary>
        /// Returns a pointer to the field's value in a form suited to generic comparison, for
        /// example by filtering. Dates become a DateTime double, string-heap types are
        /// dereferenced, and blobs are copied into a temporary buffer. NativeBuffer comes back
        /// false when the caller owns the returned buffer and must free it.
        /// </summary>
        public IntPtr GetFieldBuf(IntPtr RecBuf, TFieldDesc FieldDesc, ref int DataType, ref bool IsBlank, ref bool NativeBuffer)
        {
            IntPtr ChildBuf = IntPtr.Zero;
            IntPtr Result;
            IntPtr TempBuf = IntPtr.Zero;
            int BlobSize;
            // A top-level field is addressed in place and its null state read from the indicator
            // byte. A child field is fetched through its root object, which also reports blankness
            // and ownership.
            if (FieldDesc.ParentField == null)
            {
                Result = ((IntPtr)((Int64)RecBuf + FieldDesc.Offset));
                IsBlank = GetNull(FieldDesc.FieldNo, RecBuf);
                NativeBuffer = true;
            }
            else
            {
                GetChildField(FieldDesc, RecBuf, ref ChildBuf, ref IsBlank, ref NativeBuffer);
                Result = ChildBuf;
            }

            try
            {
                if (!IsBlank)
                {
                    DataType = FieldDesc.DataType;
                    switch (DataType)
                    {
                        // Dates are read into an 8-byte temporary in dfDateTime form, so types 6,
                        // 7 and 8 compare the same way whatever their stored layout.
                        case 6:
                        case 7:
                        case 8:
                            TempBuf = Marshal.AllocHGlobal(8);
                            GetDateFromBuf(Result, FieldDesc, TempBuf, TDateFormat.dfDateTime);
                            Result = TempBuf;
                            break;

                        // Type 20 becomes its heap string pointer and is reported as type 1, so
                        // callers handle both string kinds the same way. Type 26 below does the
                        // same, reported as 25.
                        case 20:
                            Result = Marshal.ReadIntPtr(Result);
                            DataType = 1;
                            break;

                        // Builds a length-prefixed copy of a type 21 value: 2 bytes of Length,
                        // then the data. Example: Length 4 gives a 6-byte buffer that starts 04
                        // 00.
                        case 21:
                            TempBuf = Marshal.AllocHGlobal(FieldDesc.Length + 2);
                            Marshal.WriteInt16(TempBuf, (short)FieldDesc.Length);
                            MemUtils.CopyBuffer(Result, ((IntPtr)((Int64)TempBuf + 2)), FieldDesc.Length);
                            Result = TempBuf;
                            break;

                        case 23:
                            Result = Marshal.ReadIntPtr(Result);
                            break;

                        case 26:
                            Result = Marshal.ReadIntPtr(Result);
                            DataType = 25;
                            break;

                        // Type 27 stores an integer 10000 times the value. It is returned as a
                        // double in a temporary, so a stored 123456 becomes 12.3456.
                        case 27:
                            TempBuf = Marshal.AllocHGlobal(8);
                            Marshal.WriteInt64(TempBuf, BitConverter.DoubleToInt64Bits(CRFunctions.MathCheckDouble((double)Marshal.ReadInt64(Result) / 10000)));
                            Result = TempBuf;
                            break;

                        default:
                            // A blob is read in full into a temporary buffer with one extra byte
                            // for a terminating zero and reported as type 1. An empty blob yields
                            // just the terminator.
                            if ((Elrevia.Delphi.Units.System.GetMetaFromObject(this) as DataFactory).IsBlobFieldType((ushort)DataType))
                            {
                                BlobSize = (int)GetBlobSize(FieldDesc.FieldNo, RecBuf, false, false);
                                TempBuf = Marshal.AllocHGlobal(BlobSize + 1);
                                if (BlobSize > 0)
                                    ReadBlob(FieldDesc.FieldNo, RecBuf, 0, (uint)BlobSize, TempBuf, false, false);
                                Marshal.WriteByte(TempBuf, BlobSize, (byte)0);
                                DataType = 1;
                                Result = TempBuf;
                            }

                            break;
                    }
                }
            }
            finally
            {
                // When a temporary replaced a separately allocated child buffer, the child buffer
                // is no longer returned and is freed here.
                if (!NativeBuffer && (TempBuf != IntPtr.Zero))
                    Marshal.FreeHGlobal(ChildBuf);
                // The result is native only when no temporary was made. Otherwise the caller owns
                // and frees the returned buffer.
                NativeBuffer = NativeBuffer && (TempBuf == IntPtr.Zero);
            }

            return Result;
        }

        /// <summary>
        /// Renames clashing top-level field names by adding UniqueFieldIndexSeparator and a
        /// counter. Top-level fields are copied into a temporary list sorted with CompareAlias so
        /// equal names sit next to each other. Child fields are left out and keep their names.
        /// </summary>
        private static void MakeFieldNamesUnique([In] TData Self)
        {
            FieldListHolder L;
            L.AFields = new TDAList();
            try
            {
                L.AFields.Capacity = Self.FFields.Capacity;
                int K = 0;
                var _to_ = Self.FFields.Count - 1;
                int I;
                for (I = 0; I <= _to_; I++)
                {
                    if ((Self.FFields[I] != null) && (Self.FFields[I].ParentField == null))
                    {
                        L.AFields.Add(Self.FFields[I]);
                    }
                }

                L.AFields.Sort(MemData.CompareAlias);
                K = 0;
                var _to_1 = L.AFields.Count - 1;
                for (I = 0; I <= _to_1; I++)
                {
                    // Only fields with FReserved set or an empty name take the renaming branch. K
                    // counts how many entries in a row have taken it, and any other field resets
                    // the run.
                    if (((TFieldDesc)L.AFields[I]).FReserved || (Elrevia.Delphi.Units.System.CompareStr(((TFieldDesc)L.AFields[I]).Name, "") == 0))
                    {
                        // From the third entry of a run, the previous name already ends in the
                        // separator and K - 1. J is that suffix length; cutting it off gives the
                        // base name, and a different current name starts a new run.
                        if (K > 1)
                        {
                            string T = ((TFieldDesc)L.AFields[I - 1]).Name;
                            int J = (MemData.UniqueFieldIndexSeparator != null ? MemData.UniqueFieldIndexSeparator.Length : 0) + (Elrevia.Vcl.Units.SysUtils.IntToStr(K - 1)?.Length ?? 0);
                            int N = (T?.Length ?? 0) - J;
                            if (T == null)
                                T = string.Empty;
                            if (N > T.Length)
                                T = T.PadRight(N);
                            else
                                T = T.Substring(0, N);
                            if (!CRFunctions._SameText(T, ((TFieldDesc)L.AFields[I]).Name))
                                K = 0;
                        }

                        // The first entry of a run keeps its name unless it is empty. Later
                        // entries get the separator and K added. Example: two fields named ID in a
                        // run give ID and then ID, the separator, 1.
                        if ((K != 0) || (Elrevia.Delphi.Units.System.CompareStr(((TFieldDesc)L.AFields[I]).Name, "") == 0))
                        {
                            ((TFieldDesc)L.AFields[I]).Name = ((TFieldDesc)L.AFields[I]).Name + MemData.UniqueFieldIndexSeparator + Elrevia.Vcl.Units.SysUtils.IntToStr(K);
                            // The new name may now match a later field, so the rest of the sorted
                            // list is scanned for it and those matches are renamed too.
                            RenameDuplicateFields(ref L, ((TFieldDesc)L.AFields[I]).Name, I + 1);
                        }

                        K = K + 1;
                    }
                    else
                    {
                        K = 0;
                    }
                }
            }
            finally
            {
                L.AFields.Free();
            }
        }

        /// <summary>
        /// Scans the sorted list forward from StartInd, renaming every field whose name compares
        /// equal to StartName with the separator and a counter starting at 1. Each new name is
        /// checked again by recursion.
        /// </summary>
        private static void RenameDuplicateFields([In()] ref FieldListHolder a, string StartName, int StartInd)
        {
            int I;
            int K = 1;
            int N = StartInd;
            var _to_ = a.AFields.Count - 1;
            int J;
            for (J = N; J <= _to_; J++)
            {
                string T = ((TFieldDesc)a.AFields[J]).Name;
                // The scan stops at the first name that compares greater than StartName. It
                // depends on the list order, so it only works when the list is sorted in the order
                // CompareText uses.
                I = CRFunctions._CompareText(StartName, T);
                if (I < 0)
                    break;
                else if (I == 0)
                {
                    ((TFieldDesc)a.AFields[J]).Name = T + MemData.UniqueFieldIndexSeparator + Elrevia.Vcl.Units.SysUtils.IntToStr(K);
                    K = K + 1;
                    RenameDuplicateFields(ref a, ((TFieldDesc)a.AFields[J]).Name, J + 1);
                }
            }
        }

        /// <summary>
        /// The base class always answers false; subclasses may override it.
        /// </summary>
        public virtual bool FieldListDependsOnParams()
        {
            bool Result = false;
            return Result;

        }

        /// <summary>
        /// The buffer is not initialised and holds RecordSize bytes only, without the calculated
        /// area. Callers run InitRecord or GetRecord on it and free it with FreeRecBuf.
        /// </summary>
        public IntPtr AllocRecBuf(ref IntPtr RecBuf)
        {
            RecBuf = Marshal.AllocHGlobal(RecordSize);
            IntPtr Result = RecBuf;
            return Result;
        }

        public void FreeRecBuf(IntPtr RecBuf)
        {
            Marshal.FreeHGlobal(RecBuf);
        }

        /// <summary>
        /// Raised for every syntax error in the filter text, so callers see one message whatever
        /// the fault.
        /// </summary>
        internal void FilterError()
        {
            throw new System.Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(DAConsts), "Devart.Dac.DAConsts:SIllegalFilter"));
        }

        /// <summary>
        /// Each node is pushed onto FirstAlloc before any operand is parsed, so it is freed by
        /// FreeFilterExpression even if parsing throws later.
        /// </summary>
        internal TExpressionNode AllocNode()
        {
            TExpressionNode Result = new TExpressionNode();
            Result.NextAlloc = FirstAlloc;
            FirstAlloc = Result;
            Result.LeftOperand = null;
            Result.RightOperand = null;
            Result.NextOperand = null;
            return Result;
        }

        /// <summary>
        /// Lowest precedence level: parses AND-level expressions and chains them into left-nested
        /// ntOr nodes while the current token is 19. Example: a OR b OR c becomes Or(Or(a, b), c).
        /// </summary>
        internal TExpressionNode OrExpr()
        {
            TExpressionNode Result, Node;
            Result = AndExpr();
            while (Code == 19)
            {
                Code = Parser.GetNext(out StrLexem);
                Node = AllocNode();
                Node.NodeType = TExpressionType.ntOr;
                Node.LeftOperand = Result;
                Node.RightOperand = AndExpr();
                Result = Node;
            }

            return Result;
        }

        /// <summary>
        /// Middle precedence: conditions joined while the current token is 13 become left-nested
        /// ntAnd nodes, so AND binds tighter than the ntOr chain built above.
        /// </summary>
        internal TExpressionNode AndExpr()
        {
            TExpressionNode Result, Node;
            Result = Condition();
            while (Code == 13)
            {
                Code = Parser.GetNext(out StrLexem);
                Node = AllocNode();
                Node.NodeType = TExpressionType.ntAnd;
                Node.LeftOperand = Result;
                Node.RightOperand = Condition();
                Result = Node;
            }

            return Result;
        }

        /// <summary>
        /// Parses one condition: a comparison between two arguments, a negated condition, a literal
        /// true or false condition, or a parenthesised OR expression. Any other token is a syntax
        /// error.
        /// </summary>
        internal TExpressionNode Condition()
        {
            TExpressionNode Result = null;
            int C;
            // These are the tokens Argument accepts as a left operand: -103, -105, -106, and 9
            // through 12.
            if ((Code == -103) || (Code == -105) || (Code == -106) || ((Code >= 9) && (Code < 13)))
            {
                #region
                Result = AllocNode();
                // Argument consumes its token and leaves the operator as the current token. C
                // keeps the operator because the follow-up checks below need it after Code has
                // moved on.
                Result.LeftOperand = Argument();
                C = Code;
                // Codes 1 and 15 both start as ntEqual, and 17 as ntNot. Those last two are
                // refined by the checks after the advance.
                switch (Code)
                {
                    case 1:
                    case 15:
                        Result.NodeType = TExpressionType.ntEqual;
                        break;

                    case 2:
                        Result.NodeType = TExpressionType.ntMore;
                        break;

                    case 3:
                        Result.NodeType = TExpressionType.ntLess;
                        break;

                    case 4:
                        Result.NodeType = TExpressionType.ntMoreEqual;
                        break;

                    case 5:
                        Result.NodeType = TExpressionType.ntLessEqual;
                        break;

                    case 6:
                        Result.NodeType = TExpressionType.ntNoEqual;
                        break;

                    case 16:
                        Result.NodeType = TExpressionType.ntLike;
                        break;

                    case 17:
                        Result.NodeType = TExpressionType.ntNot;
                        break;

                    case 0:
                    default:
                        FilterError();
                        break;
                }


                // Operator 15 must be followed by token 18, optionally after 17, which turns the
                // node into ntNoEqual. Token 18 is left current, so the right-hand Argument reads
                // it as a Null value.
                Code = Parser.GetNext(out StrLexem);
                if (C == 15)
                {
                    if (Code == 17)
                    {
                        Code = Parser.GetNext(out StrLexem);
                        if (Code != 18)
                        {
                            FilterError();
                        }

                        Result.NodeType = TExpressionType.ntNoEqual;
                    }
                    else if (Code != 18)
                    {
                        FilterError();
                    }
                }
                else if (C == 17)
                {
                    // Operator 17 is accepted only directly before 16, which together give
                    // ntNotLike.
                    if (Code == 16)
                    {
                        Code = Parser.GetNext(out StrLexem);
                        Result.NodeType = TExpressionType.ntNotLike;
                    }
                    else
                    {
                        FilterError();
                    }
                }

                // Every comparison form ends with one right-hand argument, including the 15 form,
                // where it is always the Null value from token 18.
                Result.RightOperand = Argument();
                #endregion
            }
            else if (Code == 17)
            {
                // A leading 17 negates the condition that follows. It recurses into Condition, not
                // OrExpr, so it applies to one condition only unless that condition is
                // parenthesised.
                Code = Parser.GetNext(out StrLexem);
                Result = AllocNode();
                Result.NodeType = TExpressionType.ntNot;
                Result.LeftOperand = Condition();
            }
            else if (Code == 20)
            {
                // Tokens 20 and 14 on their own form constant-result nodes, ntTrue and ntFalse,
                // with no operands.
                Code = Parser.GetNext(out StrLexem);
                Result = AllocNode();
                Result.NodeType = TExpressionType.ntTrue;
            }
            else if (Code == 14)
            {
                Code = Parser.GetNext(out StrLexem);
                Result = AllocNode();
                Result.NodeType = TExpressionType.ntFalse;
            }
            else if (Code == 7)
            {
                // Token 7 opens a nested OR expression that must be closed by token 8, which is
                // then consumed.
                Code = Parser.GetNext(out StrLexem);
                Result = OrExpr();
                if (Code == 8)
                {
                    Code = Parser.GetNext(out StrLexem);
                }
                else
                {
                    FilterError();
                }
            }
            else
            {
                FilterError();
            }

            return Result;
        }

        /// <summary>
        /// Builds a dotted name from FirstPart by repeatedly taking a dot and then a -103 token.
        /// Example: A . B . C yields A.B.C. On return Code holds the first token after the name.
        /// </summary>
        private static string ReadDottedName([In] TData Self, string FirstPart)
        {
            string Result = FirstPart;
            Self.Code = Self.Parser.GetNext(out Self.StrLexem);
            if (Elrevia.Delphi.Units.System.CompareStr(Self.StrLexem, ".") == 0)
            {
                do
                {
                    Self.Code = Self.Parser.GetNext(out Self.StrLexem);
                    // A dot not followed by a -103 token ends the name. That token stays current
                    // for the caller to check.
                    if (Self.Code != -103)
                        break;
                    Result = Result + "." + Self.StrLexem;
                    Self.Code = Self.Parser.GetNext(out Self.StrLexem);
                }
                while (Elrevia.Delphi.Units.System.CompareStr(Self.StrLexem, ".") == 0);
            }

            return Result;
        }

        /// <summary>
        /// Whole-string match of St against Mask: '*' or '%' match any run of characters, including
        /// none, and '_' matches exactly one. Other characters must match exactly, case included.
        /// </summary>
        private static bool MatchesMask(string St, string Mask)
        {
            MaskedStringPair a;
            a.Mask = Mask;
            a.St = St;
            bool Result = MatchAt(ref a, 1, 1) == ModalOutcome.mrTrue;
            return Result;
        }

        /// <summary>
        /// Backtracking matcher with 1-based indices. mrEnd means St ran out while mask remained,
        /// which ends all backtracking at once. Example, "abc" against "a%c": 'a' matches; at '%'
        /// the sub-match of "bc" against "c" fails, so St advances; the sub-match of "c" against
        /// "c" returns mrTrue.
        /// </summary>
        private static ModalOutcome MatchAt([In()] ref MaskedStringPair a, int StIndex, int MaskIndex)
        {
            ModalOutcome Result;
            // Goes on while mask characters remain and either St has characters left or the mask
            // character is a wildcard, because a wildcard can still match nothing at the end of
            // St.
            while ((MaskIndex <= (a.Mask?.Length ?? 0)) && ((StIndex <= (a.St?.Length ?? 0)) || ((a.Mask[MaskIndex - 1] == '*') || (a.Mask[MaskIndex - 1] == '%'))))
            {
                if ((a.Mask[MaskIndex - 1] == '*') || (a.Mask[MaskIndex - 1] == '%'))
                {
                    // A wildcard as the last mask character matches the whole rest of St
                    // immediately.
                    if (MaskIndex == (a.Mask?.Length ?? 0))
                    {
                        Result = ModalOutcome.mrTrue;
                        return Result;
                    }

                    // Tries to match the rest of the mask at the current position. On mrFalse it
                    // lets the wildcard take one more character of St and retries, unless St is
                    // used up.
                    switch (MatchAt(ref a, StIndex, MaskIndex + 1))
                    {
                        case ModalOutcome.mrTrue:
                            Result = ModalOutcome.mrTrue;
                            return Result;

                        case ModalOutcome.mrFalse:
                            if (StIndex > (a.St?.Length ?? 0))
                            {
                                Result = ModalOutcome.mrEnd;
                                return Result;
                            }

                            StIndex = StIndex + 1;
                            break;

                        case ModalOutcome.mrEnd:
                            Result = ModalOutcome.mrEnd;
                            return Result;
                    }
                }
                else if ((a.St[StIndex - 1] == a.Mask[MaskIndex - 1]) || (a.Mask[MaskIndex - 1] == '_'))
                {
                    // Equal characters or '_' consume one character from each side.
                    StIndex = StIndex + 1;
                    MaskIndex = MaskIndex + 1;
                }
                else
                {
                    Result = ModalOutcome.mrFalse;
                    return Result;
                }
            }

            // A mismatch only ends in success when St and mask are both used up. St used up with
            // mask left gives mrEnd, and mask used up with St left gives mrFalse.
            if (StIndex > (a.St?.Length ?? 0))
            {
                if (MaskIndex > (a.Mask?.Length ?? 0))
                {
                    Result = ModalOutcome.mrTrue;
                }
                else
                {
                    Result = ModalOutcome.mrEnd;
                }
            }
            else
            {
                Result = ModalOutcome.mrFalse;
            }

            return Result;
        }

        /// <summary>
        /// Only string variants are converted; every other variant kind is left as it is.
        /// </summary>
        private static void NormalizeStringVariant([Variant()] ref object V)
        {
            if (Variants.VarIsStr(V))
            {
                V = VariantHelper.op_Implicit(VariantHelper.op_Implicit(V));
            }
        }

        /// <summary>
        /// Parses one operand into a node: a literal value (ntValue) or a field reference (ntField)
        /// resolved through FindField. It advances past the operand, so the next token is current
        /// on return.
        /// </summary>
        internal TExpressionNode Argument()
        {
            int Error = 0;
            TExpressionNode Result = AllocNode();
            TFieldDesc FieldDesc;
            long VInt64;
            string s, Sign;
            switch (Code)
            {
                // Token -106 becomes a string value. The lexeme is quoted and passed through
                // _DequotedStr, and an empty lexeme becomes an empty string.
                case -106:
                    Result.NodeType = TExpressionType.ntValue;
                    if (Elrevia.Delphi.Units.System.CompareStr(StrLexem, "") != 0)
                    {
                        Result.Value = VariantHelper.op_Implicit(CRFunctions._DequotedStr("'" + StrLexem + "'", '\''));
                    }
                    else
                        Result.Value = VariantHelper.op_Implicit("");
                    break;

                case -105:
                    Result.NodeType = TExpressionType.ntValue;
                    // A -105 token is parsed as Int64 first and, if that reports an error, as a
                    // float, so 42 is held as an integer and 4.2 as a floating-point value.
                    VInt64 = Elrevia.Delphi.Units.System.StrToInt64(StrLexem, ref Error);
                    if (Error == 0)
                    {
                        Result.Value = VariantHelper.op_Implicit(VInt64);
                    }
                    else
                    {
                        Result.Value = VariantHelper.op_Implicit(Elrevia.Vcl.Units.SysUtils.StrToFloat(StrLexem));
                    }

                    break;

                case -103:
                    #region
                    // An unknown field name throws the field-not-found message with the full
                    // dotted name, not the generic filter error.
                    s = ReadDottedName(this, StrLexem);
                    FieldDesc = FindField(s);
                    if (FieldDesc == null)
                    {
                        throw new System.Exception(Elrevia.Vcl.Units.SysUtils.Format(Elrevia.Delphi.Units.System.LoadResString(typeof(DAConsts), "Devart.Dac.DAConsts:SFieldNotFound"), new object[] { s }));
                    }

                    Result.NodeType = TExpressionType.ntField;
                    Result.FieldDesc = FieldDesc;
                    Result.Value = VariantHelper.op_Implicit(StrLexem);
                    #endregion
                    // Returns early because ReadDottedName has already advanced to the token after
                    // the name; the shared GetNext at the end would skip a token.
                    return Result;

                // Tokens 9 and 10 are a sign that must be followed by a -105 token. The two
                // lexemes are joined and parsed as a float, so a sign followed by 5 gives 5.0 with
                // that sign.
                case 9:
                case 10:
                    Result.NodeType = TExpressionType.ntValue;
                    Sign = StrLexem;
                    Code = Parser.GetNext(out StrLexem);
                    if (Code == -105)
                    {
                        Result.Value = VariantHelper.op_Implicit(Elrevia.Vcl.Units.SysUtils.StrToFloat(Sign + StrLexem));
                    }
                    else
                    {
                        FilterError();
                    }

                    break;

                case 11:
                    s = "";
                    // Inside a 11 … 12 bracketed name, blanks are kept, so every lexeme up to the
                    // closing token, spaces included, is joined into the field name.
                    Parser.OmitBlank = false;
                    Code = Parser.GetNext(out StrLexem);
                    while ((Code != 12) && (Code != 0))
                    {
                        s = s + StrLexem;
                        Code = Parser.GetNext(out StrLexem);
                    }

                    // Blank skipping is switched back on before the name is looked up, so a
                    // field-not-found exception does not leave the parser keeping blanks.
                    Parser.OmitBlank = true;
                    FieldDesc = FindField(s);
                    if (FieldDesc == null)
                    {
                        throw new System.Exception(Elrevia.Vcl.Units.SysUtils.Format(Elrevia.Delphi.Units.System.LoadResString(typeof(DAConsts), "Devart.Dac.DAConsts:SFieldNotFound"), new object[] { s }));
                    }

                    Result.NodeType = TExpressionType.ntField;
                    Result.FieldDesc = FieldDesc;
                    Result.Value = VariantHelper.op_Implicit(s);
                    break;

                // Token 18 gives a Null value. The 15 operator in Condition depends on this.
                case 18:
                    Result.NodeType = TExpressionType.ntValue;
                    Result.Value = Variants.Null();
                    break;

                case 20:
                    Result.NodeType = TExpressionType.ntValue;
                    Result.Value = VariantHelper.op_Implicit(true);
                    break;

                case 14:
                    Result.NodeType = TExpressionType.ntValue;
                    Result.Value = VariantHelper.op_Implicit(false);
                    break;

                default:
                    FilterError();
                    break;
            }


            // Every non-field case falls through to consume the operand's last token.
            Code = Parser.GetNext(out StrLexem);
            return Result;
        }

        /// <summary>
        /// Replaces the current filter tree with one parsed from Text. Empty or blank text leaves
        /// no filter at all.
        /// </summary>
        internal void CreateFilterExpression(string Text)
        {
            FreeFilterExpression();
            // The old tree is freed first, so a failed parse leaves no expression at all rather
            // than the previous one.
            if (Elrevia.Delphi.Units.System.CompareStr(Elrevia.Vcl.Units.SysUtils.Trim(Text), "") != 0)
            {
                #region
                Parser = new TBoolParser(Text);
                try
                {
                    Parser.ToBegin();
                    Code = Parser.GetNext(out StrLexem);
                    FilterExpression = OrExpr();
                    // The whole text must be consumed: any token left after the top-level
                    // expression other than 0 is a syntax error.
                    if (Code != 0)
                        FilterError();
                }
                catch (System.Exception _e1)
                {
                    object e = _e1 is RuntimeWrappedException ? ((RuntimeWrappedException)_e1).WrappedException : _e1;
                    Elrevia.Delphi.Units.System.ExceptObject = e;
                    // Nodes built before the error are freed through the FirstAlloc list, then the
                    // exception is rethrown.
                    FreeFilterExpression();
                    throw;
                }
                finally
                {
                    // The parser is freed on success and on failure alike; the tree keeps no
                    // reference to it.
                    Parser.Free();
                }
                #endregion
            }
        }

        /// <summary>
        /// Walks the allocation list, not the tree, so orphan nodes from an aborted parse are freed
        /// as well.
        /// </summary>
        internal void FreeFilterExpression()
        {
            TExpressionNode Node;
            while (FirstAlloc != null)
            {
                Node = FirstAlloc;
                FirstAlloc = FirstAlloc.NextAlloc;
                Node.Free();
            }

            FilterExpression = null;
        }

        internal ushort GetFieldCount()
        {
            ushort Result = (ushort)FFields.Count;
            return Result;
        }

        /// <summary>
        /// Switching cached updates off cancels any pending updates first. Switching them on resets
        /// the filter item types to unmodified, updated and appended items, so deleted ones are
        /// hidden.
        /// </summary>
        internal void SetCachedUpdates(bool Value)
        {
            if (Value != FCachedUpdates)
            {
                if (FCachedUpdates)
                    CancelUpdates();
                FCachedUpdates = Value;
                if (FCachedUpdates)
                    FFilterItemTypes = TItemTypes.isUnmodified | TItemTypes.isUpdated | TItemTypes.isAppended;
            }
        }

        /// <summary>
        /// The Internal hooks are empty in the base class; Open, Close, Prepare and UnPrepare call
        /// them at fixed points for subclasses to fill.
        /// </summary>
        protected internal virtual void InternalPrepare()
        {
        }

        protected internal virtual void InternalUnPrepare()
        {
        }

        protected internal virtual void InternalOpen(bool DisableInitFields = false)
        {
        }

        protected internal virtual void InternalClose()
        {
        }

        /// <summary>
        /// Puts the cursor before any record and zeroes the counters. Open calls it before
        /// InternalOpen, and FreeData reuses it.
        /// </summary>
        protected internal virtual void InitData()
        {
            FBOF = true;
            FEOF = true;
            FRecordCount = 0;
            FRecordNoOffset = 0;
        }

        protected internal virtual void FreeData()
        {
            InitData();
        }

        protected internal virtual void InternalInitFields()
        {
        }

        /// <summary>
        /// Adds one descriptor for each attribute of ObjectType under Parent, recursing into nested
        /// object or array attributes. The children are appended to FFields with consecutive field
        /// numbers after the existing ones.
        /// </summary>
        protected internal void InitObjectFields(TObjectType ObjectType, TFieldDesc Parent)
        {
            TFieldDesc Field;
            int I;
            int J;
            int ItemCount;
            // Types 15 and 18 yield one descriptor per attribute. Other types are treated as
            // arrays and repeat each attribute ItemCount times, capped at MaxArrayItem, or only
            // once with SparseArrays.
            if ((ObjectType.DataType == 15) || (ObjectType.DataType == 18) || FSparseArrays)
            {
                ItemCount = 1;
            }
            else
            {
                ItemCount = ObjectType.Size;
                if (ItemCount > MemData.MaxArrayItem)
                    ItemCount = MemData.MaxArrayItem;
            }

            var _to_ = ObjectType.AttributeCount - 1;
            for (I = 0; I <= _to_; I++)
            {
                for (J = 0; J <= ItemCount - 1; J++)
                {
                    // Descriptors come from the overridable GetFieldDescType factory, so
                    // subclasses get their own descriptor class for child fields too.
                    Field = GetFieldDescType().CreateInstance() as TFieldDesc;
                    Field.ParentField = Parent;
                    // Object attributes use the attribute name, and ActualName joins it to the
                    // parent's with a dot. Array items are named by GetArrayFieldName and added
                    // with no dot, so item 2 under ARR gives ARR[2].
                    if ((ObjectType.DataType == 15) || (ObjectType.DataType == 18))
                    {
                        Field.Name = ObjectType[I].Name;
                        if (Parent == null)
                            Field.ActualName = Field.Name;
                        else
                            Field.ActualName = Parent.ActualName + "." + Field.Name;
                    }
                    else
                    {
                        Field.Name = GetArrayFieldName(ObjectType, J);
                        if (Parent == null)
                            Field.ActualName = Field.Name;
                        else
                            Field.ActualName = Parent.ActualName + Field.Name;
                    }

                    Field.DataType = ObjectType[I].DataType;
                    Field.Size = ObjectType[I].Size;
                    Field.Fixed = ObjectType[I].Fixed;
                    Field.Length = ObjectType[I].Length;
                    // FieldNo is the 1-based position the descriptor takes in FFields. Calling Add
                    // right after keeps the two the same.
                    Field.FieldNo = (ushort)(FFields.Count + 1);
                    Field.ObjectType = ObjectType[I].ObjectType;
                    // Children inherit the parent's ReadOnly flag; top-level children keep their
                    // default.
                    if (Parent != null)
                        Field.ReadOnly = Parent.ReadOnly;
                    FFields.Add(Field);
                    // Nested type 15 and 17 attributes are expanded depth-first, so a child's own
                    // children follow it directly in FFields.
                    if ((Field.DataType == 15) || (Field.DataType == 17))
                        InitObjectFields(Field.ObjectType, Field);
                }
            }
        }

        /// <summary>
        /// Reads the field's slot through GetField into a pointer-sized temporary and resolves the
        /// stored GC handle to its TSharedObject. The result is null if the handle does not refer
        /// to one.
        /// </summary>
        protected internal TSharedObject InternalGetObject(ushort FieldNo, IntPtr RecBuf)
        {
            TSharedObject Result;
            bool IsBlank = false;
            IntPtr ObjBuf = Marshal.AllocHGlobal(IntPtr.Size);
            try
            {
                GetField(FieldNo, RecBuf, ObjBuf, ref IsBlank);
                Result = MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(ObjBuf)) as TSharedObject;
            }
            finally
            {
                Marshal.FreeHGlobal(ObjBuf);
            }

            return Result;
        }

        /// <summary>
        /// Array items are named by index in brackets, for example [0] for the first item.
        /// </summary>
        protected internal virtual string GetArrayFieldName(TObjectType ObjectType, int ItemIndex)
        {
            string Result = "[" + Elrevia.Vcl.Units.SysUtils.IntToStr(ItemIndex) + "]";
            return Result;
        }

        /// <summary>
        /// One indicator byte per field by default; this value directly affects RecordSize.
        /// </summary>
        protected internal virtual ushort GetIndicatorSize()
        {
            ushort Result = FieldCount;
            return Result;
        }

        /// <summary>
        /// Walks from a child field up to the root descriptor, building the attribute path used to
        /// address the value inside the root object. The root's own name is not included.
        /// </summary>
        protected internal void GetChildFieldInfo(TFieldDesc Field, ref TFieldDesc RootField, ref string AttrName)
        {
            AttrName = "";
            do
            {
                // The first name taken is the field's own. Each ancestor is then put in front,
                // with no dot after a type 17 ancestor. Example: CITY under ADDR under root OBJ
                // gives ADDR.CITY with root OBJ.
                if (Elrevia.Delphi.Units.System.CompareStr(AttrName, "") == 0)
                    AttrName = Field.Name;
                else if (Field.DataType == 17)
                    AttrName = Field.Name + AttrName;
                else
                    AttrName = Field.Name + "." + AttrName;
                Field = Field.ParentField;
            }
            while (Field.HasParent());

            RootField = Field;
        }

        protected internal void GetChildField(TFieldDesc Field, IntPtr RecBuf, ref IntPtr AttrBuf, ref bool IsBlank, ref bool NativeBuffer)
        {
            IntPtr Handle;
            string AttrName = null;
            GetChildFieldInfo(Field, ref Field, ref AttrName);
            // The root column's slot holds a GC handle to a TDBObject, and the attribute is read
            // from that object by path.
            Handle = Marshal.ReadIntPtr(RecBuf, Field.Offset);
            if (Handle != IntPtr.Zero)
            {
                (MemUtils.GetGCHandleTarget(Handle) as TDBObject).GetAttributeValue(AttrName, ref AttrBuf, ref IsBlank, ref NativeBuffer);
            }
            else
            {
                // A root with no object makes every child null. The reported buffer is native, so
                // callers have nothing to free.
                IsBlank = true;
                NativeBuffer = true;
            }
        }

        /// <summary>
        /// Null check for a child field. Like GetChildField, it treats a missing root object as
        /// null.
        /// </summary>
        protected internal bool GetChildFieldIsNull(TFieldDesc Field, IntPtr RecBuf)
        {
            bool Result;
            IntPtr Handle;
            string AttrName = null;
            GetChildFieldInfo(Field, ref Field, ref AttrName);
            Handle = Marshal.ReadIntPtr(RecBuf, Field.Offset);
            if (Handle != IntPtr.Zero)
                Result = (MemUtils.GetGCHandleTarget(Handle) as TDBObject).GetAttrIsNull(AttrName);
            else
                Result = true;
            return Result;
        }

        protected internal void PutChildField(TFieldDesc Field, IntPtr RecBuf, IntPtr Source)
        {
            IntPtr Handle;
            TFieldDesc RootField = null;
            string AttrName = null;
            GetChildFieldInfo(Field, ref RootField, ref AttrName);
            Handle = Marshal.ReadIntPtr(RecBuf, RootField.Offset);
            // Writing into a child of a missing root object does nothing; no object is created for
            // it.
            if (Handle != IntPtr.Zero)
                (MemUtils.GetGCHandleTarget(Handle) as TDBObject).SetAttributeValue(AttrName, Source);
        }

        /// <summary>
        /// When overridden to return true, GetFieldData copies string types 1, 20, 25 and 26
        /// through the CR-adding routines.
        /// </summary>
        protected internal virtual bool NeedConvertEOL()
        {
            bool Result = false;
            return Result;
        }

        protected internal virtual bool GetEOF()
        {
            bool Result = FEOF;
            return Result;
        }

        protected internal virtual bool GetBOF()
        {
            bool Result = FBOF;
            return Result;
        }

        /// <summary>
        /// Without an override, RecordCount and RecordNo both report -1. A bookmark taken with
        /// RecordNo -1 counts as invalid in BookmarkValid and is ignored by SetToBookmark.
        /// </summary>
        protected internal virtual int GetRecordCount()
        {
            int Result = -1;
            return Result;
        }

        protected internal virtual int GetRecordNo()
        {
            int Result = -1;
            return Result;
        }

        protected internal virtual void SetRecordNo(int Value)
        {
        }

        /// <summary>
        /// The base modification hooks only raise their matching callbacks; subclasses override
        /// them to do the real change.
        /// </summary>
        protected internal virtual void InternalAppend(IntPtr RecBuf)
        {
            if (FOnAppend != null)
                FOnAppend();
        }

        protected internal virtual void InternalDelete()
        {
            if (FOnDelete != null)
                FOnDelete();
        }

        protected internal virtual void InternalUpdate(IntPtr RecBuf)
        {
            if (FOnUpdate != null)
                FOnUpdate();
        }

        /// <summary>
        /// Read from the overridable GetIndicatorSize, so InitFields lays out the indicator area
        /// with the subclass's value.
        /// </summary>
        protected internal ushort IndicatorSize
        {
            get
            {
                ushort Result = GetIndicatorSize();
                return Result;
            }
        }

        /// <summary>
        /// True when any of the two delegate filters or a parsed text filter is present.
        /// </summary>
        protected internal bool Filtered()
        {
            bool Result = (FFilterFunc != null) || (FilterExpression != null) || (FFilterMDFunc != null);
            return Result;
        }

        /// <summary>
        /// Unchanged text is ignored. While active, the text is parsed before it is stored, so a
        /// syntax error keeps the old text; the old expression has already been freed by then.
        /// </summary>
        protected internal virtual void SetFilterText(string Value)
        {
            if (Elrevia.Delphi.Units.System.CompareStr(Value, FFilterText) != 0)
            {
                if (Active)
                    CreateFilterExpression(Value);
                FFilterText = Value;
            }
        }

        protected internal virtual void InternalCacheChanged()
        {
            if (FOnCacheChanged != null)
                FOnCacheChanged();
        }

        protected internal virtual void InternalCacheApplied()
        {
            if (FOnCacheApplied != null)
                FOnCacheApplied();
        }

        protected internal virtual void InternalCacheCanceled()
        {
            if (FOnCacheCanceled != null)
                FOnCacheCanceled();
        }

        /// <summary>
        /// The base class always answers false; subclasses that track changes override it.
        /// </summary>
        protected internal virtual bool GetUpdatesPending()
        {
            bool Result = false;
            return Result;
        }

        protected internal virtual void SetFilterItemTypes(TItemTypes Value)
        {
            FFilterItemTypes = Value;
        }

        /// <summary>
        /// Writes one value from Source into field FieldNo of RecBuf and clears its null flag. A
        /// zero Source, or an empty string when empty-string-to-null is on, marks the field null
        /// instead.
        /// </summary>
        public void PutField(ushort FieldNo, IntPtr RecBuf, IntPtr Source, bool IsDatabaseValue = false)
        {
            TFieldDesc FieldDesc;
            int I;
            IntPtr P;
            FieldDesc = Fields[FieldNo - 1];
            // A string counts as empty when its first byte is zero for types 1 and 20, or its
            // first 16-bit unit is zero for types 25 and 26.
            if ((Source == IntPtr.Zero) || ((FSetEmptyStrToNull || (FRequireEmptyStrToNull)) && (
                ((FieldDesc.DataType == 1 || FieldDesc.DataType == 20) && (Marshal.ReadByte(Source) == 0)) ||
                (((FieldDesc.DataType >= 25) && (FieldDesc.DataType < 27)) && (Marshal.ReadInt16(Source) == 0)))))
            {
                SetNull(FieldNo, RecBuf, true);
            }
            else
            {
                #region
                // Top-level fields are written in place and marked non-null. Child fields are
                // handed to the root object, which keeps its own null state.
                if (!FieldDesc.HasParent())
                {
                    I = FieldDesc.Offset;
                    P = ((IntPtr)((Int64)RecBuf + I));
                    PutFieldData(FieldDesc, P, Source, IsDatabaseValue);
                    SetNull(FieldNo, RecBuf, false);
                }
                else
                {
                    PutChildField(FieldDesc, RecBuf, Source);
                }
                #endregion
            }

        }

        /// <summary>
        /// Converts caller data in Source into the stored form of one field at FieldBuf. PutField
        /// calls it with the field's in-record address.
        /// </summary>
        public virtual void PutFieldData(TFieldDesc Field, IntPtr FieldBuf, IntPtr Source, bool IsDatabaseValue = false)
        {
            switch (Field.DataType)
            {
                // A type 5 value is rounded with SetScale to the field's Scale unless it comes
                // from the database, whose values are stored unchanged.
                case 5:
                    if (!IsDatabaseValue)
                    {
                        double V = BitConverter.ToDouble(BitConverter.GetBytes(Marshal.ReadInt64(Source)), 0);
                        V = MemData.SetScale(V, Field.Scale);
                        Marshal.WriteInt64(FieldBuf, BitConverter.ToInt64(BitConverter.GetBytes(V), 0));
                    }
                    else
                    {
                        Marshal.WriteInt64(FieldBuf, Marshal.ReadInt64(Source));
                    }

                    break;

                case 8:
                    PutDateToBuf(FieldBuf, Field, Source, TDateFormat.dfMSecs);
                    break;

                case 6:
                    PutDateToBuf(FieldBuf, Field, Source, TDateFormat.dfDate);
                    break;

                case 7:
                    PutDateToBuf(FieldBuf, Field, Source, TDateFormat.dfTime);
                    break;

                case 19:
                    Elrevia.Delphi.Units.System.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Common\\Source\\MemData.pas", 2903);
                    break;

                // Copies at most Size - 1 characters, leaving room for the terminator in a slot of
                // Size bytes.
                case 1:
                    MemUtils.StrLCopy(FieldBuf, Source, Field.Size - 1);
                    break;

                case 25:
                    MemUtils.StrLCopyW(FieldBuf, Source, Field.Length);
                    break;

                // The slot keeps only a heap pointer. The previous buffer is passed to DisposeBuf
                // before the pointer from AllocStr is stored, so a slot must hold either zero or a
                // valid heap pointer before any write.
                case 20:
                    StringHeap.DisposeBuf(Marshal.ReadIntPtr(FieldBuf));
                    Marshal.WriteIntPtr(FieldBuf, StringHeap.AllocStr(Source, false, -1));
                    break;

                case 26:
                    StringHeap.DisposeBuf(Marshal.ReadIntPtr(FieldBuf));
                    Marshal.WriteIntPtr(FieldBuf, StringHeap.AllocWideStr(Source, false, -1));
                    break;

                // Type 23 gets a new heap buffer sized from its 16-bit length prefix plus 2. A
                // zero Source leaves a zero pointer.
                case 23:
                    {
                        StringHeap.DisposeBuf(Marshal.ReadIntPtr(FieldBuf));
                        if (Source != IntPtr.Zero)
                        {
                            int Size = (ushort)Marshal.ReadInt16(Source) + 2;
                            IntPtr Buff = StringHeap.NewBuf(Size);
                            MemUtils.CopyBuffer(Source, Buff, Size);
                            Marshal.WriteIntPtr(FieldBuf, Buff);
                        }
                        else
                            Marshal.WriteIntPtr(FieldBuf, IntPtr.Zero);
                        break;
                    }

                case 21:
                    MemUtils.CopyBuffer(Source, FieldBuf, Field.Length);
                    break;

                default:
                    MemUtils.CopyBuffer(Source, FieldBuf, Field.Size);
                    break;
            }
        }

        /// <summary>
        /// Reads the field's indicator byte, or asks the root object for a child field. A value of
        /// 1 means null. For blob fields, a null flag is then rechecked against the blob's
        /// contents.
        /// </summary>
        public virtual bool GetNull(ushort FieldNo, IntPtr RecBuf)
        {
            bool Result;
            TFieldDesc Field;
            Field = Fields[FieldNo - 1];
            if (!Field.HasParent())
            {
                Result = Marshal.ReadByte(RecBuf, DataSize + FieldNo - 1) == (byte)1;
            }
            else
            {
                Result = GetChildFieldIsNull(Field, RecBuf);
            }

            // GetNullByBlob returns true for non-blob fields, so only blobs can turn null into
            // not-null here. When a blob has data it also clears the flag in RecBuf.
            if (Result)
                Result = GetNullByBlob(FieldNo, RecBuf);
            return Result;
        }

        /// <summary>
        /// Sets or clears the indicator byte of a top-level field. Setting a blob field null also
        /// clears its blob. For a child field only null can be written, by passing a zero value to
        /// the root object, and Value is not used.
        /// </summary>
        public virtual void SetNull(ushort FieldNo, IntPtr RecBuf, bool Value)
        {
            TFieldDesc Field;
            Field = Fields[FieldNo - 1];
            if (!Field.HasParent())
            {
                Marshal.WriteByte(RecBuf, DataSize + FieldNo - 1, Value ? (byte)1 : (byte)0);
                if (Value && (Elrevia.Delphi.Units.System.GetMetaFromObject(this) as DataFactory).IsBlobFieldType(Field.DataType))
                {
                    TBlob Blob = MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(RecBuf, Field.Offset)) as TBlob;
                    if (Blob != null)
                        Blob.Clear();
                }
            }
            else
            {
                PutChildField(Field, RecBuf, IntPtr.Zero);
            }

        }

        /// <summary>
        /// Returns false only for a blob field whose TBlob exists and has non-zero Size. In that
        /// case it also writes not-null into the indicator, so a blob filled through the object is
        /// reported correctly.
        /// </summary>
        public bool GetNullByBlob(ushort FieldNo, IntPtr RecBuf)
        {
            bool Result = true;
            TFieldDesc Field;
            IntPtr B = IntPtr.Zero;
            bool Blank = false;
            bool NativeBuffer = false;
            TBlob Blob;
            Field = Fields[FieldNo - 1];
            if ((Elrevia.Delphi.Units.System.GetMetaFromObject(this) as DataFactory).IsBlobFieldType(Field.DataType))
            {
                if (!Field.HasParent())
                {
                    B = ((IntPtr)((Int64)RecBuf + Field.Offset));
                    NativeBuffer = true;
                }
                else
                {
                    // A child blob's handle may come back in an allocated buffer; the handle is
                    // read out before that buffer is freed in the finally block.
                    GetChildField(Field, RecBuf, ref B, ref Blank, ref NativeBuffer);
                }

                try
                {
                    Blob = MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(B)) as TBlob;
                }
                finally
                {
                    if (!NativeBuffer)
                        Marshal.FreeHGlobal(B);
                }

                if ((Blob != null) && (Blob.Size != 0))
                {
                    Result = false;
                    SetNull(FieldNo, RecBuf, false);
                }
            }

            return Result;
        }

        /// <summary>
        /// Reads one field as a variant. Null fields give a Null variant, and each type decodes its
        /// slot, following heap pointers and GC handles where the slot holds one. An unsupported
        /// type throws EConvertError with the type number.
        /// </summary>
        public virtual void GetFieldAsVariant(ushort FieldNo, IntPtr RecBuf, [Variant()] ref object Value)
        {
            IntPtr f = IntPtr.Zero;
            bool c = false, FreeBuffer = false;
            long U = 0;
            byte[] B = default(byte[]);
            bool tmp;
            Elrevia.Delphi.TDateTime D;
            IntPtr Buffer;
            TBcd BCD = default(TBcd);
            TSQLTimeStamp TS;
            BCD.Initialize();
            if (GetNull(FieldNo, RecBuf))
            {
                Value = Variants.Null();
            }
            else
            {
                Value = Variants.Unassigned();
                TFieldDesc Field = Fields[FieldNo - 1];
                // FreeBuffer is true when f points into RecBuf. For child fields it takes the
                // child lookup's ownership flag, and f is freed at the end only when that flag is
                // false.
                if (!Field.HasParent())
                {
                    f = ((IntPtr)((Int64)RecBuf + Field.Offset));
                    FreeBuffer = true;
                }
                else
                {
                    GetChildField(Field, RecBuf, ref f, ref c, ref FreeBuffer);
                }

                try
                {
                    switch (Field.DataType)
                    {
                        #region
                        // Type 1 honours TrimFixedChar or TrimVarChar, but only trailing
                        // characters are removed, through TrimRight; type 25 below does the same.
                        case 1:
                            if (Field.Fixed)
                                tmp = FTrimFixedChar;
                            else
                                tmp = FTrimVarChar;
                            if (tmp)
                            {
                                Value = VariantHelper.op_Implicit(Elrevia.Vcl.Units.SysUtils.TrimRight(Marshal.PtrToStringAnsi(f)));
                            }
                            else
                            {
                                Value = VariantHelper.op_Implicit(Marshal.PtrToStringAnsi(f));
                            }

                            break;

                        // Type 2 reads one byte as signed, so a stored 0xFF gives -1.
                        case 2:
                            Value = VariantHelper.op_Implicit((SByte)Marshal.ReadByte(f));
                            break;

                        case 3:
                            Value = VariantHelper.op_Implicit(Marshal.ReadInt16(f));
                            break;

                        case 4:
                            Value = VariantHelper.op_Implicit(Marshal.ReadInt32(f));
                            break;

                        case 5:
                        case 12:
                            Value = VariantHelper.op_Implicit(BitConverter.ToDouble(BitConverter.GetBytes(Marshal.ReadInt64(f)), 0));
                            break;

                        // Dates are read through a temporary 8-byte buffer in dfDateTime form and
                        // returned as a TDateTime variant.
                        case 6:
                        case 7:
                        case 8:
                            Buffer = Marshal.AllocHGlobal(8);
                            Marshal.WriteInt64(Buffer, U);
                            try
                            {
                                GetDateFromBuf(f, Field, Buffer, TDateFormat.dfDateTime);
                            }
                            finally
                            {
                                U = Marshal.ReadInt64(Buffer);
                                Marshal.FreeHGlobal(Buffer);
                            }

                            D = (Elrevia.Delphi.TDateTime)BitConverter.Int64BitsToDouble(U);
                            Value = VariantHelper.op_Implicit(D);
                            break;

                        case 9:
                            Value = VariantHelper.op_Implicit((UInt16)Marshal.ReadInt16(f));
                            break;

                        // Type 10 reads 16 bits, and any non-zero value is true.
                        case 10:
                            Value = VariantHelper.op_Implicit((Marshal.ReadInt16(f) != 0 ? true : false));
                            break;

                        case 11:
                            Value = VariantHelper.op_Implicit(Marshal.ReadInt64(f));
                            break;

                        // Type 14 reads the blob through the GC handle in the slot; types 19 and
                        // 30 below do the same with a variant object and a blob read as
                        // AsWideString.
                        case 14:
                            Value = VariantHelper.op_Implicit(((TBlob)MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(f))).AsAnsiString);
                            break;

                        case 19:
                            Value = ((TVariantObject)MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(f))).Value;
                            break;

                        case 20:
                            Value = VariantHelper.op_Implicit(Marshal.PtrToStringAnsi(Marshal.ReadIntPtr(f)));
                            break;

                        // Types 21, 22 and 23 become byte arrays. Type 21 has a fixed Length, type
                        // 22 a 16-bit length prefix in place, and type 23 the same prefix in a
                        // heap buffer.
                        case 21:
                            B = new byte[Field.Length];
                            Marshal.Copy(f, B, 0, Field.Length);
                            Value = VariantHelper.op_Implicit(B);
                            break;

                        case 22:
                            B = new byte[(UInt16)Marshal.ReadInt16(f)];
                            Marshal.Copy(((IntPtr)((Int64)f + 2)), B, 0, B?.Length ?? 0);
                            Value = VariantHelper.op_Implicit(B);
                            break;

                        case 23:
                            B = new byte[(UInt16)Marshal.ReadInt16(Marshal.ReadIntPtr(f))];
                            Marshal.Copy(((IntPtr)((Int64)Marshal.ReadIntPtr(f) + 2)), B, 0, B?.Length ?? 0);
                            Value = VariantHelper.op_Implicit(B);
                            break;

                        case 24:
                            Value = VariantHelper.op_Implicit(((uint)(Marshal.ReadInt32(f))));
                            break;

                        case 25:
                            if (Field.Fixed)
                                tmp = FTrimFixedChar;
                            else
                                tmp = FTrimVarChar;
                            if (tmp)
                            {
                                Value = VariantHelper.op_Implicit(Elrevia.Vcl.Units.SysUtils.TrimRight(Marshal.PtrToStringUni(f)));
                            }
                            else
                            {
                                Value = VariantHelper.op_Implicit(Marshal.PtrToStringUni(f));
                            }

                            break;

                        case 26:
                            Value = VariantHelper.op_Implicit(Marshal.PtrToStringUni(Marshal.ReadIntPtr(f)));
                            break;

                        // Type 27 divides the stored integer by 10000, so 1234567 becomes
                        // 123.4567.
                        case 27:
                            U = Marshal.ReadInt64(f);
                            Value = VariantHelper.op_Implicit(CRFunctions.MathCheckDouble((double)U / 10000));
                            break;

                        // Type 28 decodes the 34-byte image into a TBcd, normalises it and wraps
                        // it as an FMTBcd variant.
                        case 28:
                            B = new byte[34];
                            Marshal.Copy(f, B, 0, 34);
                            BCD = TBcd.FromBytes(B);
                            BCD.Normalize();
                            Value = FMTBcd.VarFMTBcdCreate(BCD);
                            break;

                        case 29:
                            Value = VariantHelper.op_Implicit(Marshal.PtrToStringAnsi(f));
                            break;

                        case 30:
                            Value = VariantHelper.op_Implicit(((TBlob)MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(f))).AsWideString);
                            break;

                        // Type 31 copies the marshalled size of TSQLTimeStamp and converts it into
                        // a SQL timestamp variant.
                        case 31:
                            B = new byte[Marshal.SizeOf(typeof(TSQLTimeStamp))];
                            Marshal.Copy(f, B, 0, Marshal.SizeOf(typeof(TSQLTimeStamp)));
                            TS = TSQLTimeStamp.FromBytes(B);
                            Value = SqlTimSt.VarSQLTimeStampCreate(TS);
                            break;

                        default:
                            throw new EConvertError(Elrevia.Delphi.Units.System.LoadResString(typeof(DAConsts), "Devart.Dac.DAConsts:SCannotConvertType") + " " + Elrevia.Vcl.Units.SysUtils.IntToStr(Field.DataType));
                        #endregion
                    }
                }
                finally
                {
                    // Frees only a separately allocated child buffer, never RecBuf itself.
                    if (!FreeBuffer)
                        Marshal.FreeHGlobal(f);
                }
            }
        }

        /// <summary>
        /// Writes a variant into field FieldNo of RecBuf and marks it non-null. Null or Unassigned
        /// sets the field null. Only top-level fields are supported, and variant kinds a type does
        /// not accept throw EConvertError.
        /// </summary>
        public virtual void PutFieldAsVariant(ushort FieldNo, IntPtr RecBuf, [In()] [Variant()] object Value, bool IsDatabaseValue = false)
        {
            TFieldDesc Field;
            byte[] B = default(byte[]);
            int I;
            IntPtr P;
            IntPtr Temp;
            long U;
            TBcd BCD = default(TBcd);
            TSQLTimeStamp TS;
            BCD.Initialize();
            if ((Variants.VarIsNull(Value)) || (Variants.VarIsEmpty(Value)))
            {
                SetNull(FieldNo, RecBuf, true);
            }
            else
            {
                Field = Fields[FieldNo - 1];
                if (!Field.HasParent())
                {
                    I = Field.Offset;
                    P = ((IntPtr)((Int64)RecBuf + I));
                }
                else
                {
                    // A child field fails the assertion here; PutField is the route that reaches
                    // child values.
                    Elrevia.Delphi.Units.System.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Common\\Source\\MemData.pas", 3272);
                    P = IntPtr.Zero;
                }

                switch (Field.DataType)
                {
                    #region
                    // The string is cut to Size - 1 ANSI characters and a zero byte is written
                    // after it.
                    case 1:
                        {
                            AnsiString S = VariantHelper.op_Implicit(Value);
                            B = System.Text.Encoding.Default.GetBytes(Elrevia.Delphi.Units.System.AnsiToString(Elrevia.Delphi.Units.System.AnsiCopy(S.Data, 1, Field.Size - 1)));
                        }

                        Marshal.Copy(B, 0, P, B?.Length ?? 0);
                        Marshal.WriteByte(P, B?.Length ?? 0, (byte)0);
                        break;

                    case 2:
                        {
                            int x = VariantHelper.op_Implicit(Value);
                            // Type 2 writes 1 or 2 bytes according to the field's Size; any other
                            // Size fails the assertion.
                            switch (Field.Size)
                            {
                                case 1:
                                    Marshal.WriteByte(P, (byte)(x));
                                    break;

                                case 2:
                                    Marshal.WriteInt16(P, ((short)(x)));
                                    break;

                                default:
                                    Elrevia.Delphi.Units.System.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Common\\Source\\MemData.pas", 3307);
                                    break;
                            }

                            break;
                        }

                    case 3:
                        {
                            I = Variants.VarType(Value);
                            // The unsigned subtraction checks ranges in one comparison: (uint)(I -
                            // 2) < 2 accepts 2 or 3 and (uint)(I - 16) < 5 accepts 16 through 20.
                            // Type 4 below widens the first range to 2 through 5 and also parses
                            // strings.
                            if (((uint)(I - 2) < (uint)2) || ((uint)(I - 16) < (uint)5))
                                Marshal.WriteInt16(P, (short)VariantHelper.op_Implicit(Value));
                            else
                                throw new EConvertError(Elrevia.Delphi.Units.System.LoadResString(typeof(DAConsts), "Devart.Dac.DAConsts:SCannotConvertType"));
                            break;
                        }

                    case 4:
                        {
                            I = Variants.VarType(Value);
                            if (((uint)(I - 2) < (uint)4) || ((uint)(I - 16) < (uint)5))
                                Marshal.WriteInt32(P, Convert.ToInt32(Value));
                            else if (Variants.VarIsStr(Value))
                                Marshal.WriteInt32(P, Elrevia.Vcl.Units.SysUtils.StrToInt(VariantHelper.op_Implicit(Value)));
                            else
                                throw new EConvertError(Elrevia.Delphi.Units.System.LoadResString(typeof(DAConsts), "Devart.Dac.DAConsts:SCannotConvertType"));
                            break;
                        }

                    case 5:
                    case 12:
                        // Types 5 and 12 store a double. Integer kinds are stored unchanged, kinds
                        // 4 and 5 and strings are rounded with SetScale unless they come from the
                        // database, and other kinds throw.
                        I = Variants.VarType(Value);
                        if (((uint)(I - 2) < (uint)2) || ((uint)(I - 16) < (uint)5))
                        {
                            Marshal.WriteInt64(P, BitConverter.DoubleToInt64Bits(VariantHelper.op_Implicit(Value)));
                        }
                        else if ((uint)(I - 4) < (uint)2)
                        {
                            if (!IsDatabaseValue)
                            {
                                Marshal.WriteInt64(P, BitConverter.DoubleToInt64Bits(MemData.SetScale(VariantHelper.op_Implicit(Value), Field.Scale)));
                            }
                            else
                            {
                                Marshal.WriteInt64(P, BitConverter.DoubleToInt64Bits(VariantHelper.op_Implicit(Value)));
                            }
                        }
                        else if (Variants.VarIsStr(Value))
                        {
                            if (!IsDatabaseValue)
                            {
                                Marshal.WriteInt64(P, BitConverter.ToInt64(BitConverter.GetBytes(MemData.SetScale(Elrevia.Vcl.Units.SysUtils.StrToFloat(VariantHelper.op_Implicit(Value)), Field.Scale)), 0));
                            }
                            else
                            {
                                Marshal.WriteInt64(P, BitConverter.ToInt64(BitConverter.GetBytes(Elrevia.Vcl.Units.SysUtils.StrToFloat(VariantHelper.op_Implicit(Value))), 0));
                            }
                        }
                        else
                            throw new EConvertError(Elrevia.Delphi.Units.System.LoadResString(typeof(DAConsts), "Devart.Dac.DAConsts:SCannotConvertType"));
                        break;

                    case 6:
                    case 7:
                    case 8:
                        {
                            // Any date type is converted from the variant's double through
                            // dfDateTime, so PutDateToBuf handles the per-type layout.
                            U = BitConverter.DoubleToInt64Bits(VariantHelper.op_Implicit(Value));
                            Temp = Marshal.AllocHGlobal(8);
                            Marshal.WriteInt64(Temp, U);
                            try
                            {
                                PutDateToBuf(P, Field, Temp, TDateFormat.dfDateTime);
                            }
                            finally
                            {
                                Marshal.FreeHGlobal(Temp);
                            }

                            break;

                        }
                    case 9:
                        {
                            I = Variants.VarType(Value);
                            if (((uint)(I - 2) < (uint)2) || ((uint)(I - 16) < (uint)5))
                            {
                                I = VariantHelper.op_Implicit(Value);
                                Marshal.WriteInt16(P, unchecked((short)I));
                            }
                            else
                                throw new EConvertError(Elrevia.Delphi.Units.System.LoadResString(typeof(DAConsts), "Devart.Dac.DAConsts:SCannotConvertType"));
                            break;
                        }

                    case 10:
                        {
                            I = Variants.VarType(Value);
                            // Type 10 accepts only variant kind 11 and type 11 only kind 20; type
                            // 24 below accepts only kind 19.
                            if (I == 11)
                                Marshal.WriteInt16(P, VariantHelper.op_Implicit(Value) ? (short)1 : (short)0);
                            else
                                throw new EConvertError(Elrevia.Delphi.Units.System.LoadResString(typeof(DAConsts), "Devart.Dac.DAConsts:SCannotConvertType"));
                            break;
                        }

                    case 11:
                        {
                            I = Variants.VarType(Value);
                            if (I == 20)
                            {
                                U = VariantHelper.op_Implicit(Value);
                                Marshal.WriteInt64(P, U);
                            }
                            else
                                throw new EConvertError(Elrevia.Delphi.Units.System.LoadResString(typeof(DAConsts), "Devart.Dac.DAConsts:SCannotConvertType"));
                            break;
                        }

                    case 13:
                    case 14:
                        {
                            // Memo and blob types replace the contents of the existing blob object
                            // through AsAnsiString. The object must already be in the slot, as
                            // CreateComplexField sets up.
                            TBlob Blob = MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(P)) as TBlob;
                            AnsiString S;
                            S.Data = Elrevia.Delphi.Units.System.StringToAnsi(Variants.VarToStr(Value));
                            Blob.AsAnsiString = S;
                        }
                        break;

                    case 19:
                        ((TVariantObject)MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(P))).Value = Value;
                        break;

                    case 20:
                        {
                            // The old heap buffer is passed to DisposeBuf, then the ANSI text is
                            // marshalled into a temporary that is freed once AllocStr returns.
                            StringHeap.DisposeBuf(Marshal.ReadIntPtr(P));
                            AnsiString S = VariantHelper.op_Implicit(Value);
                            Temp = Marshal.StringToHGlobalAnsi(Elrevia.Delphi.Units.System.AnsiToString(S.Data));
                            try
                            {
                                Marshal.WriteIntPtr(P, StringHeap.AllocStr(Temp, false, -1));
                            }
                            finally
                            {
                                Marshal.FreeHGlobal(Temp);
                            }

                            break;

                        }
                    case 21:
                        {
                            I = Variants.VarType(Value);
                            // Byte types expect variant kind 8209 and fail the assertion
                            // otherwise. Type 21 copies items from index 0 up to the high bound,
                            // so an array of 3 bytes writes 3 bytes.
                            if (I != 8209)
                                Elrevia.Delphi.Units.System.Assert("Invalid VType", "D:\\Projects\\Delphi\\Dac\\Common\\Source\\MemData.pas", 3429);
                            B = new byte[global::System.Math.Max(Variants.VarArrayHighBound(Value, 1) + 1, 0)];
                            int __to1 = ((B?.Length ?? 0) - 1);
                            for (I = 0; I <= __to1; I++)
                            {
                                B[I] = ((byte)(VariantHelper.op_Implicit(Variants.VarArrayGet(Value, new int[] { I }))));
                            }

                            Marshal.Copy(B, 0, P, B?.Length ?? 0);
                            break;
                        }

                    case 22:
                        {
                            I = Variants.VarType(Value);
                            if (I != 8209)
                                Elrevia.Delphi.Units.System.Assert("Invalid VType", "D:\\Projects\\Delphi\\Dac\\Common\\Source\\MemData.pas", 3441);
                            B = new byte[global::System.Math.Max(Variants.VarArrayHighBound(Value, 1) + 1, 0)];
                            int __to2 = ((B?.Length ?? 0) - 1);
                            for (I = 0; I <= __to2; I++)
                            {
                                B[I] = ((byte)(VariantHelper.op_Implicit(Variants.VarArrayGet(Value, new int[] { I }))));
                            }

                            // Type 22 writes the item count as a 16-bit prefix, then the bytes.
                            Marshal.WriteInt16(P, ((short)((B?.Length ?? 0))));
                            Temp = ((IntPtr)((Int64)P + 2));
                            Marshal.Copy(B, 0, Temp, B?.Length ?? 0);
                            break;
                        }

                    case 23:
                        {
                            I = Variants.VarType(Value);
                            if (I != 8209)
                                Elrevia.Delphi.Units.System.Assert("Invalid VType", "D:\\Projects\\Delphi\\Dac\\Common\\Source\\MemData.pas", 3456);
                            StringHeap.DisposeBuf(Marshal.ReadIntPtr(P));
                            // Type 23 sizes a new heap buffer as count + 2 and writes the count
                            // first. The count is taken from both bounds and cast to 16 bits.
                            ushort Size = (ushort)(Variants.VarArrayHighBound(Value, 1) - Variants.VarArrayLowBound(Value, 1) + 1);
                            Marshal.WriteIntPtr(P, StringHeap.NewBuf(Size + 2));
                            Marshal.WriteInt16(Marshal.ReadIntPtr(P), ((short)Size));
                            int LowBound = Variants.VarArrayLowBound(Value, 1);
                            int HighBound = Variants.VarArrayHighBound(Value, 1);
                            for (I = LowBound; I <= HighBound; I++)
                            {
                                // Each item is stored at its index minus the low bound, so an
                                // array with bounds 1 to 3 fills offsets 2, 3 and 4 of the buffer.
                                Temp = ((IntPtr)((Int64)Marshal.ReadIntPtr(P) + 2 + I - Variants.VarArrayLowBound(Value, 1)));
                                Marshal.WriteByte(Temp, (byte)VariantHelper.op_Implicit(VariantHelper.get_Items(Value, new int[] { I })));
                            }

                            break;
                        }

                    case 24:
                        {
                            I = Variants.VarType(Value);
                            if (I == 19)
                            {
                                U = VariantHelper.op_Implicit(Value);
                                unchecked
                                {
                                    uint M = (uint)U;
                                    I = (int)M;
                                }

                                Marshal.WriteInt32(P, I);
                            }
                            else
                                throw new EConvertError(Elrevia.Delphi.Units.System.LoadResString(typeof(DAConsts), "Devart.Dac.DAConsts:SCannotConvertType"));
                            break;
                        }

                    case 25:
                        {
                            string s = VariantHelper.op_Implicit(Value);
                            // Type 25 can hold Size / 2 - 1 UTF-16 characters plus a 16-bit
                            // terminator, so Size 22 gives 10 characters and longer strings are
                            // cut.
                            int len = Field.Size / 2 - 1;
                            if (((s?.Length ?? 0) > len))
                            {
                                if (s == null)
                                    s = string.Empty;
                                if (len > s.Length)
                                    s = s.PadRight(len);
                                else
                                    s = s.Substring(0, len);
                            }

                            B = System.Text.Encoding.Unicode.GetBytes(s);
                            Marshal.Copy(B, 0, P, B?.Length ?? 0);
                            Marshal.WriteInt16(P, B?.Length ?? 0, (short)0);
                            break;
                        }

                    case 26:
                        {
                            StringHeap.DisposeBuf(Marshal.ReadIntPtr(P));
                            string S = VariantHelper.op_Implicit(Value);
                            Temp = Marshal.StringToHGlobalUni(S);
                            try
                            {
                                Marshal.WriteIntPtr(P, StringHeap.AllocWideStr(Temp, false, -1));
                            }
                            finally
                            {
                                Marshal.FreeHGlobal(Temp);
                            }

                            break;

                        }
                    case 27:
                        {
                            double x = VariantHelper.op_Implicit(Value);
                            // Type 27 scales by 10000 and rounds to an integer; a result outside
                            // Int64 range throws from the checked cast. Example: 12.34567 becomes
                            // 123456.7 and is stored as 123457.
                            x = CRFunctions.MathCheckDouble(x * 10000);
                            Marshal.WriteInt64(P, checked((Int64)global::System.Math.Round(x)));
                            break;
                        }

                    case 28:
                        {
                            // The variant is converted to TBcd, normalised and written as its
                            // 34-byte image, matching what GetFieldAsVariant reads.
                            BCD = TBcd.op_Implicit(Value);
                            BCD.Normalize();
                            B = TBcd.ToBytes(BCD);
                            Marshal.Copy(B, 0, P, 34);
                            break;
                        }

                    case 29:
                        {
                            AnsiString s;
                            s.Data = Elrevia.Delphi.Units.System.StringToAnsi(Variants.VarToStr(Value));
                            Temp = Marshal.StringToHGlobalAnsi(Elrevia.Delphi.Units.System.AnsiToString(s.Data));
                            try
                            {
                                // Type 29 copies at most Size - 1 characters from the marshalled
                                // ANSI copy.
                                MemUtils.StrLCopy(P, Temp, Field.Size - 1);
                            }
                            finally
                            {
                                Marshal.FreeHGlobal(Temp);
                            }

                            break;

                        }
                    case 30:
                        ((TBlob)MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(P))).AsWideString = Variants.VarToWideStr(Value);
                        break;

                    case 31:
                        {
                            TS = TSQLTimeStamp.op_Implicit(Value);
                            B = TSQLTimeStamp.ToBytes(TS);
                            Marshal.Copy(B, 0, P, Marshal.SizeOf(typeof(TSQLTimeStamp)));
                            break;
                        }

                    default:
                        throw new EConvertError(Elrevia.Delphi.Units.System.LoadResString(typeof(DAConsts), "Devart.Dac.DAConsts:SCannotConvertType"));
                        #endregion
                }

                // Reached only when no case threw, so the null flag is cleared only after a
                // successful write.
                SetNull(FieldNo, RecBuf, false);
            }
        }

        /// <summary>
        /// Reads the stored 8-byte DateTime double at Buf and writes it to Date in the requested
        /// form: milliseconds as a double, the unchanged DateTime, or the Time or Date part of a
        /// TTimeStamp as 32 bits.
        /// </summary>
        public virtual void GetDateFromBuf(IntPtr Buf, TFieldDesc Field, IntPtr Date, TDateFormat Format)
        {
            double D;
            Elrevia.Vcl.TTimeStamp ts;
            D = BitConverter.ToDouble(BitConverter.GetBytes(Marshal.ReadInt64(Buf)), 0);
            switch (Format)
            {
                case TDateFormat.dfMSecs:
                    // dfMSecs converts through TTimeStamp to a total millisecond count, passed
                    // through MathCheckDouble before it is stored as a double.
                    D = CRFunctions.MathCheckDouble((double)(Elrevia.Vcl.Units.SysUtils.TimeStampToMSecs(Elrevia.Vcl.Units.SysUtils.DateTimeToTimeStamp((Elrevia.Delphi.TDateTime)(D)))));
                    Marshal.WriteInt64(Date, BitConverter.ToInt64(BitConverter.GetBytes(D), 0));
                    break;

                case TDateFormat.dfDateTime:
                    Marshal.WriteInt64(Date, BitConverter.ToInt64(BitConverter.GetBytes(D), 0));
                    break;

                case TDateFormat.dfTime:
                    Marshal.WriteInt32(Date, Elrevia.Vcl.Units.SysUtils.DateTimeToTimeStamp((Elrevia.Delphi.TDateTime)(D)).Time);
                    break;

                case TDateFormat.dfDate:
                    ts = Elrevia.Vcl.Units.SysUtils.DateTimeToTimeStamp((Elrevia.Delphi.TDateTime)(D));
                    Marshal.WriteInt32(Date, ts.Date);
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Inverse of GetDateFromBuf: reads Date in the given form and always stores an 8-byte
        /// DateTime double at Buf. An unknown format stores the default TDateTime.
        /// </summary>
        public virtual void PutDateToBuf(IntPtr Buf, TFieldDesc Field, IntPtr Date, TDateFormat Format)
        {
            Elrevia.Vcl.TTimeStamp ts;
            Elrevia.Delphi.TDateTime dt = default(Elrevia.Delphi.TDateTime);
            switch (Format)
            {
                case TDateFormat.dfMSecs:
                    // The millisecond double is rounded to an integer before conversion, so
                    // fractions of a millisecond are lost.
                    dt = MemUtils.TimeStampToDateTime(Elrevia.Vcl.Units.SysUtils.MSecsToTimeStamp(Elrevia.Delphi.Units.System.Round(BitConverter.ToDouble(BitConverter.GetBytes(Marshal.ReadInt64(Date)), 0))));
                    break;

                case TDateFormat.dfDateTime:
                    dt = (Elrevia.Delphi.TDateTime)BitConverter.ToDouble(BitConverter.GetBytes(Marshal.ReadInt64(Date)), 0);
                    break;

                case TDateFormat.dfDate:
                    ts.Date = Marshal.ReadInt32(Date);
                    ts.Time = 0;
                    dt = MemUtils.TimeStampToDateTime(ts);
                    break;

                case TDateFormat.dfTime:
                    // A time alone is combined with a fixed Date value before being turned into a
                    // DateTime.
                    ts.Date = 693594;
                    ts.Time = Marshal.ReadInt32(Date);
                    dt = MemUtils.TimeStampToDateTime(ts);
                    break;

                default:
                    break;
            }

            Marshal.WriteInt64(Buf, BitConverter.ToInt64(BitConverter.GetBytes((double)dt), 0));
        }

        /// <summary>
        /// The four lookups below pass straight to the TFieldDescs collection and return what it
        /// returns.
        /// </summary>
        public TFieldDesc FindField(string Name)
        {
            TFieldDesc Result = FFields.FindField(Name);
            return Result;
        }

        public TFieldDesc FindFieldByName(string Name)
        {
            TFieldDesc Result = FFields.FindFieldByName(Name);
            return Result;
        }

        public TFieldDesc FindFieldByActualName(string ActualName)
        {
            TFieldDesc Result = FFields.FindFieldByActualName(ActualName);
            return Result;
        }

        public TFieldDesc FieldByName(string Name)
        {
            TFieldDesc Result = FFields.FieldByName(Name);
            return Result;
        }

        /// <summary>
        /// Stops at the first field whose DataType is in the FieldTypes set and returns whether it
        /// found one.
        /// </summary>
        public bool HasFields(byte[] FieldTypes)
        {
            int I;
            I = 0;
            while ((I < FieldCount) && (!Elrevia.Delphi.Units.System.InSet(FieldTypes, Fields[I].DataType, 32)))
                I = I + 1;
            bool Result = I < FieldCount;
            return Result;
        }

        public bool HasBlobFields()
        {
            int I;
            I = 0;
            while ((I < FieldCount) && (!(Elrevia.Delphi.Units.System.GetMetaFromObject(this) as DataFactory).IsBlobFieldType(Fields[I].DataType)))
                I = I + 1;
            bool Result = I < FieldCount;
            return Result;
        }

        /// <summary>
        /// Like HasBlobFields, but it also stores the answer in FHasComplexFields for InitRecord.
        /// </summary>
        public bool CheckHasComplexFields()
        {
            int I;
            I = 0;
            while ((I < FieldCount) && (!(Elrevia.Delphi.Units.System.GetMetaFromObject(this) as DataFactory).IsComplexFieldType(Fields[I].DataType)))
                I = I + 1;
            bool Result = I < FieldCount;
            FHasComplexFields = Result;
            return Result;
        }

        /// <summary>
        /// With complex fields present, the record is first zeroed so handle and heap-pointer slots
        /// start empty. Without them the data bytes keep their contents and only the null flags are
        /// set.
        /// </summary>
        public void InitRecord(IntPtr RecBuf)
        {
            int I;
            if (HasComplexFields)
            {
                MemUtils.FillChar(RecBuf, RecordSize, 0);
            }

            var _to_ = FieldCount;
            for (I = 1; I <= _to_; I++)
                SetNull((UInt16)I, RecBuf, true);
        }

        /// <summary>
        /// The temporary buffer is always freed, so AppendRecord must take its own copy of whatever
        /// it keeps.
        /// </summary>
        public void AppendBlankRecord()
        {
            IntPtr RecBuf = default(IntPtr);
            AllocRecBuf(ref RecBuf);
            try
            {
                InitRecord(RecBuf);
                AppendRecord(RecBuf);
            }
            finally
            {
                FreeRecBuf(RecBuf);
            }
        }

        /// <summary>
        /// Loads the current record into a new buffer and gives it fresh complex fields. It then
        /// copies RecBuf's heap strings and variant value into that buffer before PutRecord.
        /// CreateComplexFields must come first, because CopyComplexFields writes into the variant
        /// object it makes.
        /// </summary>
        public void EditRecord(IntPtr RecBuf)
        {
            IntPtr NewBuf = default(IntPtr);
            AllocRecBuf(ref NewBuf);
            try
            {
                GetRecord(NewBuf);
                CreateComplexFields(NewBuf, false);
                CopyComplexFields(RecBuf, NewBuf, false);
                PutRecord(NewBuf);
            }
            finally
            {
                FreeRecBuf(NewBuf);
            }
        }

        /// <summary>
        /// Saves the current stored record, writes RecBuf over it with UpdateRecord, commits every
        /// blob in RecBuf, and then frees the saved copy's non-blob complex fields.
        /// </summary>
        public void PostRecord(IntPtr RecBuf)
        {
            int I;
            TBlob Blob;
            IntPtr OldBuf = default(IntPtr);
            AllocRecBuf(ref OldBuf);
            try
            {
                GetRecord(OldBuf);
                UpdateRecord(RecBuf);
                if (HasBlobFields())
                {
                    var _to_ = FieldCount - 1;
                    for (I = 0; I <= _to_; I++)
                        if ((Elrevia.Delphi.Units.System.GetMetaFromObject(this) as DataFactory).IsBlobFieldType(Fields[I].DataType))
                        {
                            Blob = InternalGetObject(Fields[I].FieldNo, RecBuf) as TBlob;
                            if (Blob != null)
                                Blob.Commit();
                        }
                }

                FreeComplexFields(OldBuf, false);
            }
            finally
            {
                FreeRecBuf(OldBuf);
            }
        }

        /// <summary>
        /// Undoes blob edits through Cancel on each blob object in RecBuf, then frees the record's
        /// non-blob complex fields.
        /// </summary>
        public virtual void CancelRecord(IntPtr RecBuf)
        {
            int I;
            TBlob Blob;
            if (HasBlobFields())
            {
                var _to_ = FieldCount - 1;
                for (I = 0; I <= _to_; I++)
                    if ((Elrevia.Delphi.Units.System.GetMetaFromObject(this) as DataFactory).IsBlobFieldType(Fields[I].DataType))
                    {
                        Blob = InternalGetObject(Fields[I].FieldNo, RecBuf) as TBlob;
                        if (Blob != null)
                            Blob.Cancel();
                    }
            }

            FreeComplexFields(RecBuf, false);
        }

        public virtual void CreateComplexFields(IntPtr RecBuf, bool WithBlob)
        {
            int I;
            TFieldDesc Field;
            var _to_ = FieldCount - 1;
            for (I = 0; I <= _to_; I++)
            {
                Field = Fields[I];
                if (!Field.HasParent())
                {
                    CreateComplexField(RecBuf, I, WithBlob);
                }
            }

        }

        /// <summary>
        /// Prepares one top-level, stored field's slot for use. Calculated and child fields are
        /// skipped.
        /// </summary>
        public virtual void CreateComplexField(IntPtr RecBuf, int FieldIndex, bool WithBlob)
        {
            TFieldDesc Field;
            TSharedObject Obj;
            Field = Fields[FieldIndex];
            if ((!Field.HasParent()) && (Field.FieldDescKind != TFieldDescKind.fdkCalculated))
            {
                int __caseval1 = Field.DataType;
                switch (__caseval1)
                {
                    case 13:
                    case 14:
                    case 30:
                        // A new blob object is made only when WithBlob is true, with rollback
                        // enabled so later edits can be committed or cancelled. Type 30 is marked
                        // Unicode.
                        if (WithBlob)
                        {
                            Obj = new TCompressedBlob(false);
                            if (Field.DataType == 30)
                                ((TBlob)Obj).IsUnicode = true;
                            ((TBlob)Obj).EnableRollback();
                            SetObject((UInt16)(FieldIndex + 1), RecBuf, Obj);
                        }

                        break;

                    // A variant field always gets a new TVariantObject whose GC handle goes into
                    // the slot.
                    case 19:
                        Obj = new TVariantObject();
                        Marshal.WriteIntPtr(RecBuf, Field.Offset, Obj.GCHandle);
                        break;

                    // String-heap slots start at zero, so the first write finds nothing to
                    // dispose.
                    case 20:
                    case 23:
                    case 26:
                        Marshal.WriteIntPtr(RecBuf, Field.Offset, IntPtr.Zero);
                        break;

                    default:
                        break;
                }
            }

        }

        /// <summary>
        /// Releases what CreateComplexField set up. Blobs are released only with WithBlob; variant
        /// objects and heap strings are always released.
        /// </summary>
        public virtual void FreeComplexFields(IntPtr RecBuf, bool WithBlob)
        {
            int I;
            bool C;
            TFieldDesc Field;
            TSharedObject Obj;
            var _to_ = FieldCount - 1;
            for (I = 0; I <= _to_; I++)
            {
                Field = Fields[I];
                if ((!Field.HasParent()) && (Field.FieldDescKind != TFieldDescKind.fdkCalculated))
                {
                    IntPtr P;
                    int __caseval1 = Field.DataType;
                    switch (__caseval1)
                    {
                        case 13:
                        case 14:
                        case 30:
                            if (WithBlob)
                            {
                                P = Marshal.ReadIntPtr(RecBuf, Field.Offset);
                                Obj = MemUtils.GetGCHandleTarget(P) as TSharedObject;
                                // The slot is cleared only when the object's RefCount was 1 before
                                // Free. A shared blob keeps its handle for the records that still
                                // reference it.
                                C = (Obj == null ? false : Obj.RefCount == 1);
                                Obj?.Free();
                                if (C)
                                    Marshal.WriteIntPtr(RecBuf, Field.Offset, IntPtr.Zero);
                            }

                            break;

                        case 19:
                            P = Marshal.ReadIntPtr(RecBuf, Field.Offset);
                            ((TVariantObject)MemUtils.GetGCHandleTarget(P)).Free();
                            break;

                        case 20:
                        case 23:
                        case 26:
                            // Nothing happens while the string heap is empty. Otherwise the slot's
                            // buffer is passed to DisposeBuf, and the slot is then rewritten from
                            // P, which becomes zero only when the 16-bit value just before the
                            // buffer equals 101.
                            if (!StringHeap.Empty)
                            {
                                P = Marshal.ReadIntPtr(RecBuf, Field.Offset);
                                if (P != IntPtr.Zero)
                                {
                                    if (Marshal.ReadInt16(((IntPtr)((Int64)P + -2))) == 101)
                                        P = IntPtr.Zero;
                                }

                                StringHeap.DisposeBuf(Marshal.ReadIntPtr(RecBuf, Field.Offset));
                                Marshal.WriteIntPtr(RecBuf, Field.Offset, P);
                            }

                            break;

                        default:
                            break;
                    }
                }
            }

        }

        /// <summary>
        /// Duplicates Source's heap strings, type 23 buffers and variant values into Dest. Blobs
        /// cannot be copied here; WithBlob true fails the assertion.
        /// </summary>
        public virtual void CopyComplexFields(IntPtr Source, IntPtr Dest, bool WithBlob)
        {
            int I;
            TFieldDesc Field;
            IntPtr S = default(IntPtr);
            int Size;
            if (WithBlob)
                Elrevia.Delphi.Units.System.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Common\\Source\\MemData.pas", 3710);
            var _to_ = FieldCount - 1;
            for (I = 0; I <= _to_; I++)
            {
                Field = Fields[I];
                if ((!Field.HasParent()) && (Field.FieldDescKind != TFieldDescKind.fdkCalculated))
                {
                    int __caseval1 = Fields[I].DataType;
                    switch (__caseval1)
                    {
                        case 20:
                            S = Marshal.ReadIntPtr(Source, Field.Offset);
                            Marshal.WriteIntPtr(Dest, Field.Offset, StringHeap.AllocStr(S, false, -1));
                            break;

                        case 26:
                            S = Marshal.ReadIntPtr(Source, Field.Offset);
                            Marshal.WriteIntPtr(Dest, Field.Offset, StringHeap.AllocWideStr(S, false, -1));
                            break;

                        // A zero type 23 pointer is copied as zero. Otherwise length + 2 bytes go
                        // into a new heap buffer, so a 5-byte value needs 7.
                        case 23:
                            {
                                S = Marshal.ReadIntPtr(Source, Field.Offset);
                                IntPtr RecBuf = ((IntPtr)((Int64)Dest + Field.Offset));
                                if (S == IntPtr.Zero)
                                {
                                    Marshal.WriteIntPtr(RecBuf, IntPtr.Zero);
                                }
                                else
                                {
                                    Size = (ushort)Marshal.ReadInt16(S) + 2;
                                    Marshal.WriteIntPtr(RecBuf, StringHeap.NewBuf(Size));
                                    MemUtils.CopyBuffer(S, Marshal.ReadIntPtr(RecBuf), Size);
                                }

                                break;
                            }

                        // Copies only the value; Dest must already hold its own variant object, or
                        // the cast fails on the empty slot.
                        case 19:
                            ((TVariantObject)MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(Dest, Field.Offset))).Value = ((TVariantObject)MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(Source, Field.Offset))).Value;
                            break;

                        default:
                            break;
                    }
                }

            }

        }

        /// <summary>
        /// Adds one reference to every heap string and shared object in RecBuf, so another record
        /// buffer can point to the same storage.
        /// </summary>
        public virtual void AddRefComplexFields(IntPtr RecBuf)
        {
            int I;
            TFieldDesc Field;
            var _to_ = FieldCount - 1;
            for (I = 0; I <= _to_; I++)
            {
                Field = Fields[I];
                if ((!Field.HasParent()) && (Field.FieldDescKind != TFieldDescKind.fdkCalculated))
                {
                    int __caseval1 = Field.DataType;
                    switch (__caseval1)
                    {
                        case 20:
                        case 23:
                        case 26:
                            StringHeap.AddRef(Marshal.ReadIntPtr(RecBuf, Field.Offset));
                            break;

                        default:
                            if ((Elrevia.Delphi.Units.System.GetMetaFromObject(this) as DataFactory).IsComplexFieldType(Field.DataType))
                            {
                                TSharedObject Obj = MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(RecBuf, Field.Offset)) as TSharedObject;
                                if (Obj == null)
                                    Elrevia.Delphi.Units.System.Assert("Shared object for " + Field.Name + "=nil", "D:\\Projects\\Delphi\\Dac\\Common\\Source\\MemData.pas", 3657);
                                Obj.AddRef();
                            }

                            break;
                    }
                }
            }

        }

        /// <summary>
        /// Puts the cursor before the first record (BOF) or after the last (EOF), clearing the
        /// opposite flag.
        /// </summary>
        public virtual void SetToBegin()
        {
            FBOF = true;
            FEOF = false;
        }

        public virtual void SetToEnd()
        {
            FEOF = true;
            FBOF = false;
        }

        /// <summary>
        /// A bookmark is just the record number, so it is -1 unless RecordNo is overridden.
        /// </summary>
        public virtual void GetBookmark(PRecBookmark Bookmark)
        {
            Bookmark.Order = RecordNo;
        }

        /// <summary>
        /// A bookmark with Order -1 leaves the cursor where it is.
        /// </summary>
        public virtual void SetToBookmark(PRecBookmark Bookmark)
        {
            if (Bookmark.Order != -1)
                RecordNo = Bookmark.Order;
        }

        public virtual bool BookmarkValid(PRecBookmark Bookmark)
        {
            bool Result;
            if ((IntPtr)Bookmark != IntPtr.Zero)
            {
                Result = !(Bookmark.Order == -1);
            }
            else
                Result = false;
            return Result;
        }

        /// <summary>
        /// The table entry is chosen by which bookmarks are zero pointers. A result of 2, both
        /// present, falls through to comparing Order values, giving -1, 0 or 1.
        /// </summary>
        public virtual int CompareBookmarks(PRecBookmark Bookmark1, PRecBookmark Bookmark2)
        {
            int Result = BookmarkCompareTable.RetCodes[(IntPtr)Bookmark1 == IntPtr.Zero ? 1 : 0, (IntPtr)Bookmark2 == IntPtr.Zero ? 1 : 0];
            if (Result == 2)
            {
                if (Bookmark1.Order >= Bookmark2.Order)
                {
                    if (Bookmark1.Order == Bookmark2.Order)
                    {
                        Result = 0;
                    }
                    else
                    {
                        Result = 1;
                    }
                }
                else
                {
                    Result = -1;
                }
            }

            return Result;
        }

        public virtual bool NeedGetRecordAfterGotoBookmark()
        {
            bool Result = false;
            return Result;

        }

        /// <summary>
        /// With no update cache in the base class, every record reports unmodified and no update
        /// action.
        /// </summary>
        public virtual TItemStatus GetUpdateStatus()
        {
            TItemStatus Result = TItemStatus.isUnmodified;
            return Result;

        }

        public virtual TUpdateRecAction GetUpdateResult()
        {
            TUpdateRecAction Result = TUpdateRecAction.urNone;
            return Result;

        }

        public virtual bool HasUpdatedOrDeletedRecords()
        {
            bool Result = false;
            return Result;

        }

        /// <summary>
        /// The cache methods below are empty in the base class; subclasses that cache updates
        /// override them.
        /// </summary>
        public virtual void SetCacheRecBuf(IntPtr NewBuf, IntPtr OldBuf)
        {
        }

        public virtual void ApplyUpdates([In()] TUpdateRecKinds UpdateRecKinds)
        {
        }

        public virtual void CommitUpdates()
        {
        }

        public virtual void CancelUpdates()
        {
        }

        public virtual void RestoreUpdates()
        {
        }

        public virtual void RevertRecord()
        {
        }

        /// <summary>
        /// Passes the update kind and the action to the handler, which may change Action through
        /// the ref parameter.
        /// </summary>
        public virtual void ApplyRecord(TUpdateRecKind UpdateKind, ref TUpdateRecAction Action, bool LastItem)
        {
            if (FOnApplyRecord != null)
                FOnApplyRecord(UpdateKind, ref Action, LastItem);
        }

        public virtual void GetOldRecord(IntPtr RecBuf)
        {
        }

        public virtual void FilterUpdated()
        {
        }

        /// <summary>
        /// Accepts only blob types and throws otherwise. A missing object fails the assertion, with
        /// the field name and number in the message.
        /// </summary>
        public TSharedObject GetObject(ushort FieldNo, IntPtr RecBuf)
        {
            if (!(Elrevia.Delphi.Units.System.GetMetaFromObject(this) as DataFactory).IsBlobFieldType(Fields[FieldNo - 1].DataType))
            {
                throw new System.Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(DAConsts), "Devart.Dac.DAConsts:SNeedBlobType"));
            }

            TSharedObject Result = InternalGetObject(FieldNo, RecBuf);
            if (Result == null)
            {
                Elrevia.Delphi.Units.System.Assert("Object for field " + Fields[FieldNo - 1].Name + "(" + Elrevia.Vcl.Units.SysUtils.IntToStr(FieldNo) + ") = nil", "D:\\Projects\\Delphi\\Dac\\Common\\Source\\MemData.pas", 4500);
            }

            return Result;
        }

        /// <summary>
        /// Stores only the object's GC handle in the slot; the object itself is not referenced from
        /// the record.
        /// </summary>
        public void SetObject(ushort FieldNo, IntPtr RecBuf, TSharedObject Obj)
        {
            if (!(Elrevia.Delphi.Units.System.GetMetaFromObject(this) as DataFactory).IsBlobFieldType(Fields[FieldNo - 1].DataType))
            {
                throw new System.Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(DAConsts), "Devart.Dac.DAConsts:SNeedBlobType"));
            }

            Marshal.WriteIntPtr(RecBuf, Fields[FieldNo - 1].Offset, Obj.GCHandle);
        }

        /// <summary>
        /// Reads Count bytes from Position into Dest and returns the count read. With FromRollback
        /// it reads the rollback copy, and the flag is reset in the finally block.
        /// </summary>
        public uint ReadBlob(ushort FieldNo, IntPtr RecBuf, uint Position, uint Count, IntPtr Dest, bool FromRollback = false, bool TrueUnicode = false)
        {
            uint Result;
            IntPtr P;
            TBlob Blob;
            Blob = GetObject(FieldNo, RecBuf) as TBlob;
            Blob.UseRollback = FromRollback;
            try
            {
                // Non-Unicode blobs, or callers asking for raw Unicode, read bytes directly. Other
                // Unicode blobs are read as UTF-16 and handed back as ANSI, with ANSI positions
                // and counts.
                if ((!Blob.FIsUnicode) | TrueUnicode)
                {
                    Result = Blob.Read(Position, Count, Dest);
                }
                else
                {
                    #region
                    uint Buf;
                    uint Temp;
                    Temp = Blob.TranslatePosition(Position);
                    // Count 0 reads from the translated position to the end of the blob.
                    if (Count == 0)
                    {
                        Buf = Blob.Size - Temp;
                    }
                    else
                        Buf = Blob.TranslatePosition(Count);
                    P = Marshal.AllocHGlobal((int)Buf);
                    IntPtr Temp2 = IntPtr.Zero;
                    try
                    {
                        Result = Blob.Read(Temp, Buf, P);
                        AnsiString V;
                        // Result >> 1 turns the byte count into UTF-16 characters. The return
                        // value becomes the ANSI length, so 10 bytes read give 5 ANSI bytes
                        // copied.
                        V.Data = Elrevia.Delphi.Units.System.StringToAnsi(Marshal.PtrToStringUni(P, (int)(Result >> 1)));
                        Result = (uint)(V.Data != null ? V.Data.Length : 0);
                        Temp2 = Marshal.StringToHGlobalAnsi(Elrevia.Delphi.Units.System.AnsiToString(V.Data));
                        MemUtils.CopyBuffer(Temp2, Dest, (int)(Result));
                    }
                    finally
                    {
                        Marshal.FreeHGlobal(P);
                        if (Temp2 != IntPtr.Zero)
                            Marshal.FreeHGlobal(Temp2);
                    }

                    #endregion
                }
            }
            finally
            {
                Blob.UseRollback = false;
            }

            return Result;
        }

        /// <summary>
        /// Enables rollback before writing, so the change can later be committed or cancelled, and
        /// marks the field non-null afterwards.
        /// </summary>
        public void WriteBlob(ushort FieldNo, IntPtr RecBuf, uint Position, uint Count, IntPtr Source, bool TrueUnicode = false)
        {
            TBlob Blob;
            Blob = GetObject(FieldNo, RecBuf) as TBlob;
            Blob.EnableRollback();
            if ((!Blob.FIsUnicode) | TrueUnicode)
            {
                Blob.Write(Position, Count, Source);
            }
            else
            {
                #region
                IntPtr Buf;
                AnsiString V;
                // For a Unicode blob, Count ANSI bytes are converted to UTF-16. The byte count is
                // doubled and the position translated, so 5 ANSI characters are written as 10
                // bytes.
                V.Data = Elrevia.Delphi.Units.System.StringToAnsi(Marshal.PtrToStringAnsi(Source, (int)Count));
                string S = Elrevia.Delphi.Units.System.AnsiToString(V.Data);
                Count = (uint)(((S != null ? S.Length : 0) << 1));
                Position = Blob.TranslatePosition(Position);
                Buf = Marshal.StringToHGlobalUni(S);
                try
                {
                    Blob.Write(Position, Count, Buf);
                }
                finally
                {
                    Marshal.FreeHGlobal(Buf);
                }

                #endregion
            }

            SetNull(FieldNo, RecBuf, false);
        }

        /// <summary>
        /// A Unicode blob's size is translated from ANSI units unless TrueUnicode. Truncating to 0
        /// also marks the field null.
        /// </summary>
        public void TruncateBlob(ushort FieldNo, IntPtr RecBuf, uint Size, bool TrueUnicode = false)
        {
            TBlob Blob;
            Blob = GetObject(FieldNo, RecBuf) as TBlob;
            Blob.EnableRollback();
            if ((Blob.FIsUnicode) && (!TrueUnicode))
                Size = Blob.TranslatePosition(Size);
            Blob.Truncate(Size);
            if (Size == 0)
                SetNull(FieldNo, RecBuf, true);
        }

        /// <summary>
        /// A null field reports 0 without looking at the blob. A Unicode blob otherwise reports its
        /// ANSI size unless TrueUnicode.
        /// </summary>
        public uint GetBlobSize(ushort FieldNo, IntPtr RecBuf, bool FromRollback = false, bool TrueUnicode = false)
        {
            uint Result;
            TBlob Blob;
            if (GetNull(FieldNo, RecBuf))
            {
                Result = 0;
            }
            else
            {
                Blob = GetObject(FieldNo, RecBuf) as TBlob;
                Blob.UseRollback = FromRollback;
                try
                {
                    if ((!Blob.FIsUnicode) | TrueUnicode)
                    {
                        Result = Blob.Size;
                    }
                    else
                    {
                        Result = Blob.GetSizeAnsi();
                    }
                }
                finally
                {
                    Blob.UseRollback = false;
                }
            }

            return Result;
        }

        /// <summary>
        /// Marks the field non-null before resizing, so GetNull sees the field as set even when
        /// NewSize is 0.
        /// </summary>
        public void SetBlobSize(ushort FieldNo, IntPtr RecBuf, uint NewSize, bool FromRollback = false, bool TrueUnicode = false)
        {
            TBlob Blob;
            SetNull(FieldNo, RecBuf, false);
            Blob = GetObject(FieldNo, RecBuf) as TBlob;
            Blob.UseRollback = FromRollback;
            try
            {
                if ((Blob.FIsUnicode) && (!TrueUnicode))
                {
                    #region
                    uint Old;
                    Old = Blob.GetSizeAnsi();
                    // Growing a Unicode blob adds 2 bytes for each added ANSI character, so ANSI
                    // size 10 grown to 15 adds 10 bytes. Shrinking translates the ANSI size into a
                    // byte position.
                    if (NewSize > Old)
                    {
                        Blob.Size = (Blob.Size + (NewSize - Old << 1));
                    }
                    else
                    {
                        Blob.Size = Blob.TranslatePosition(NewSize);
                    }

                    #endregion
                }
                else
                {
                    Blob.Size = NewSize;
                }
            }
            finally
            {
                Blob.UseRollback = false;
            }
        }

        /// <summary>
        /// The record and calculated-area sizes are fixed by InitFields and only valid after it has
        /// run.
        /// </summary>
        [Browsable(false)]
        public int RecordSize
        {
            get
            {
                int Result = FRecordSize;
                return Result;
            }
        }

        [Browsable(false)]
        public int CalcRecordSize
        {
            get
            {
                int Result = FCalcRecordSize;
                return Result;
            }
        }

        /// <summary>
        /// Read from the descriptor list each time, so it follows ClearFields and InitObjectFields
        /// at once.
        /// </summary>
        [Browsable(false)]
        public ushort FieldCount
        {
            get
            {
                ushort Result = GetFieldCount();
                return Result;
            }
        }

        [Browsable(false)]
        public TFieldDescs Fields
        {
            get
            {
                TFieldDescs Result = FFields;
                return Result;
            }
        }

        [Browsable(false)]
        public bool Bof
        {
            get
            {
                bool Result = GetBOF();
                return Result;
            }
        }

        [Browsable(false)]
        public bool Eof
        {
            get
            {
                bool Result = GetEOF();
                return Result;
            }
        }

        [Browsable(false)]
        public int RecordCount
        {
            get
            {
                int Result = GetRecordCount();
                return Result;
            }
        }

        /// <summary>
        /// Reads and writes go to the overridable GetRecordNo and SetRecordNo; the base class
        /// reports -1 and ignores writes.
        /// </summary>
        [Browsable(false)]
        public int RecordNo
        {
            get
            {
                int Result = GetRecordNo();
                return Result;
            }

            set
            {
                SetRecordNo(value);
            }
        }

        /// <summary>
        /// Setting goes through SetCachedUpdates, which may cancel pending updates and reset
        /// FilterItemTypes.
        /// </summary>
        [Browsable(false)]
        public bool CachedUpdates
        {
            get
            {
                bool Result = FCachedUpdates;
                return Result;
            }

            set
            {
                SetCachedUpdates(value);
            }
        }

        [Browsable(false)]
        public bool LocalUpdate
        {
            get
            {
                bool Result = FLocalUpdate;
                return Result;
            }

            set
            {
                FLocalUpdate = value;
            }
        }

        [Browsable(false)]
        public bool UpdatesPending
        {
            get
            {
                bool Result = GetUpdatesPending();
                return Result;
            }
        }

        /// <summary>
        /// The accessors lock the instance; the event below uses them so the delegate is read and
        /// written under the same lock.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TFilterFunc get_FilterFunc()
        {
            TFilterFunc Result = FFilterFunc;
            return Result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_FilterFunc(TFilterFunc Value)
        {
            FFilterFunc = Value;
        }

        /// <summary>
        /// Holds a single handler, not a multicast list: adding replaces any existing delegate.
        /// </summary>
        [Browsable(false)]
        public event TFilterFunc FilterFunc
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                set_FilterFunc(value);
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                // Removal clears the field only when the given delegate is the one stored; any
                // other delegate leaves it unchanged.
                if ((object)get_FilterFunc() == (object)value)
                    set_FilterFunc(null);
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TFilterFunc get_FilterMDFunc()
        {
            TFilterFunc Result = FFilterMDFunc;
            return Result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_FilterMDFunc(TFilterFunc Value)
        {
            FFilterMDFunc = Value;
        }

        [Browsable(false)]
        public event TFilterFunc FilterMDFunc
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                set_FilterMDFunc(value);
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if ((object)get_FilterMDFunc() == (object)value)
                    set_FilterMDFunc(null);
            }
        }

        /// <summary>
        /// Setting goes through SetFilterText, which reparses at once while active.
        /// </summary>
        [Browsable(false)]
        public string FilterText
        {
            get
            {
                string Result = FFilterText;
                return Result;
            }

            set
            {
                SetFilterText(value);
            }
        }

        [Browsable(false)]
        public bool FilterCaseInsensitive
        {
            get
            {
                bool Result = FFilterCaseInsensitive;
                return Result;
            }

            set
            {
                FFilterCaseInsensitive = value;
            }
        }

        /// <summary>
        /// Both filter flags are stored here; this class never reads them and leaves them to
        /// subclass or filter code.
        /// </summary>
        [Browsable(false)]
        public bool FilterNoPartialCompare
        {
            get
            {
                bool Result = FFilterNoPartialCompare;
                return Result;
            }

            set
            {
                FFilterNoPartialCompare = value;
            }
        }

        /// <summary>
        /// Setting goes through the overridable SetFilterItemTypes, which in the base class stores
        /// the value.
        /// </summary>
        [Browsable(false)]
        public TItemTypes FilterItemTypes
        {
            get
            {
                TItemTypes Result = FFilterItemTypes;
                return Result;
            }

            set
            {
                SetFilterItemTypes(value);
            }
        }

        [Browsable(false)]
        public bool AutoInitFields
        {
            get
            {
                bool Result = FAutoInitFields;
                return Result;
            }

            set
            {
                FAutoInitFields = value;
            }
        }

        [Browsable(false)]
        public bool TrimFixedChar
        {
            get
            {
                bool Result = FTrimFixedChar;
                return Result;
            }

            set
            {
                FTrimFixedChar = value;
            }
        }

        [Browsable(false)]
        public bool TrimVarChar
        {
            get
            {
                bool Result = FTrimVarChar;
                return Result;
            }

            set
            {
                FTrimVarChar = value;
            }
        }

        [Browsable(false)]
        public bool SetEmptyStrToNull
        {
            get
            {
                bool Result = FSetEmptyStrToNull;
                return Result;
            }

            set
            {
                FSetEmptyStrToNull = value;
            }
        }

        [Browsable(false)]
        public bool SparseArrays
        {
            get
            {
                bool Result = FSparseArrays;
                return Result;
            }

            set
            {
                FSparseArrays = value;
            }
        }

        /// <summary>
        /// The setter overrides the value CheckHasComplexFields computed; InitFields recomputes it
        /// again.
        /// </summary>
        [Browsable(false)]
        public bool HasComplexFields
        {
            get
            {
                bool Result = FHasComplexFields;
                return Result;
            }

            set
            {
                FHasComplexFields = value;
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TOnModifyRecord get_OnAppend()
        {
            TOnModifyRecord Result = FOnAppend;
            return Result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnAppend(TOnModifyRecord Value)
        {
            FOnAppend = Value;
        }

        /// <summary>
        /// Same single-handler pattern as FilterFunc: each add replaces the previous OnAppend
        /// handler.
        /// </summary>
        [Browsable(false)]
        public event TOnModifyRecord OnAppend
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                set_OnAppend(value);
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if ((object)get_OnAppend() == (object)value)
                    set_OnAppend(null);
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TOnModifyRecord get_OnDelete()
        {
            TOnModifyRecord Result = FOnDelete;
            return Result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnDelete(TOnModifyRecord Value)
        {
            FOnDelete = Value;
        }

        [Browsable(false)]
        public event TOnModifyRecord OnDelete
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                set_OnDelete(value);
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if ((object)get_OnDelete() == (object)value)
                    set_OnDelete(null);
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TOnModifyRecord get_OnUpdate()
        {
            TOnModifyRecord Result = FOnUpdate;
            return Result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnUpdate(TOnModifyRecord Value)
        {
            FOnUpdate = Value;
        }

        [Browsable(false)]
        public event TOnModifyRecord OnUpdate
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                set_OnUpdate(value);
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if ((object)get_OnUpdate() == (object)value)
                    set_OnUpdate(null);
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TOnApplyRecord get_OnApplyRecord()
        {
            TOnApplyRecord Result = FOnApplyRecord;
            return Result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnApplyRecord(TOnApplyRecord Value)
        {
            FOnApplyRecord = Value;
        }

        /// <summary>
        /// The handler receives the update kind, the action by reference and whether this is the
        /// last item, as ApplyRecord passes them.
        /// </summary>
        [Browsable(false)]
        public event TOnApplyRecord OnApplyRecord
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                set_OnApplyRecord(value);
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if ((object)get_OnApplyRecord() == (object)value)
                    set_OnApplyRecord(null);
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TOnModifyRecord get_OnCacheChanged()
        {
            TOnModifyRecord Result = FOnCacheChanged;
            return Result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnCacheChanged(TOnModifyRecord Value)
        {
            FOnCacheChanged = Value;
        }

        [Browsable(false)]
        public event TOnModifyRecord OnCacheChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                set_OnCacheChanged(value);
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if ((object)get_OnCacheChanged() == (object)value)
                    set_OnCacheChanged(null);
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TOnModifyRecord get_OnCacheApplied()
        {
            TOnModifyRecord Result = FOnCacheApplied;
            return Result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnCacheApplied(TOnModifyRecord Value)
        {
            FOnCacheApplied = Value;
        }

        [Browsable(false)]
        public event TOnModifyRecord OnCacheApplied
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                set_OnCacheApplied(value);
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if ((object)get_OnCacheApplied() == (object)value)
                    set_OnCacheApplied(null);
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TOnModifyRecord get_OnCacheCanceled()
        {
            TOnModifyRecord Result = FOnCacheCanceled;
            return Result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnCacheCanceled(TOnModifyRecord Value)
        {
            FOnCacheCanceled = Value;
        }

        [Browsable(false)]
        public event TOnModifyRecord OnCacheCanceled
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                set_OnCacheCanceled(value);
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if ((object)get_OnCacheCanceled() == (object)value)
                    set_OnCacheCanceled(null);
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TOnGetCachedFields get_OnGetCachedFields()
        {
            TOnGetCachedFields Result = FOnGetCachedFields;
            return Result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnGetCachedFields(TOnGetCachedFields Value)
        {
            FOnGetCachedFields = Value;
        }

        /// <summary>
        /// InitFields calls this handler after InternalInitFields, so it can add fields before
        /// names are made unique and offsets computed.
        /// </summary>
        [Browsable(false)]
        public event TOnGetCachedFields OnGetCachedFields
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                set_OnGetCachedFields(value);
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if ((object)get_OnGetCachedFields() == (object)value)
                    set_OnGetCachedFields(null);
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TOnGetCachedBuffer get_OnGetCachedBuffer()
        {
            TOnGetCachedBuffer Result = FOnGetCachedBuffer;
            return Result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnGetCachedBuffer(TOnGetCachedBuffer Value)
        {
            FOnGetCachedBuffer = Value;
        }

        [Browsable(false)]
        public event TOnGetCachedBuffer OnGetCachedBuffer
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                set_OnGetCachedBuffer(value);
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if ((object)get_OnGetCachedBuffer() == (object)value)
                    set_OnGetCachedBuffer(null);
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TOnFieldsChanged get_OnFieldsChanged()
        {
            TOnFieldsChanged Result = FOnFieldsChanged;
            return Result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnFieldsChanged(TOnFieldsChanged Value)
        {
            FOnFieldsChanged = Value;
        }

        /// <summary>
        /// Raised by ClearFields and at the end of InitFields. InitFields detaches it around its
        /// own ClearFields call.
        /// </summary>
        [Browsable(false)]
        public event TOnFieldsChanged OnFieldsChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                set_OnFieldsChanged(value);
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if ((object)get_OnFieldsChanged() == (object)value)
                    set_OnFieldsChanged(null);
            }
        }

        /// <summary>
        /// Free and the other helpers below forward to TObjectHelper.
        /// </summary>
        public void Free()
        {
            TObjectHelper.Free(this);
        }

        [return: TAliasType(typeof(ClassReference))]
        public ClassReference ClassType()
        {
            return TObjectHelper.ClassType(this);
        }

        /// <summary>
        /// These static members take the class reference, a DataFactory, instead of an instance.
        /// </summary>
        [TMethod(0x4)]
        public static string ClassName(DataFactory Self)
        {
            return TObjectHelper.ClassName(Self);
        }

        [TMethod(0x4)]
        public static bool ClassNameIs(DataFactory Self, [In()] string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }

        [TMethod(0x4)]
        [return: TAliasType(typeof(ClassReference))]
        public static ClassReference ClassParent(DataFactory Self)
        {
            return TObjectHelper.ClassParent(Self);
        }

        [TMethod(0x4)]
        public static Type ClassInfo(DataFactory Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }

        [TMethod(0x4)]
        public static bool InheritsFrom(DataFactory Self, ClassReference AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }

        [TMethod(0x4)]
        public static System.Reflection.MemberInfo MethodAddress(DataFactory Self, [In()] string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }

        [TMethod(0x4)]
        public static string MethodName(DataFactory Self, System.Reflection.MemberInfo ACode)
        {
            return TObjectHelper.MethodName(Self, ACode);
        }

        public object FieldAddress([In()] string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }

        public void Dispatch(ref System.Object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }

        /// <summary>
        /// Runs the MemData class constructor before TData is used, so the shared constants it
        /// reads, such as UniqueFieldIndexSeparator and MaxArrayItem, are set.
        /// </summary>
        static TData()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.MemData).TypeHandle);
        }

        /// <summary>
        /// Class reference for TData. GetMetaFromObject returns it, and its overridable type checks
        /// decide which field types count as blob or complex here.
        /// </summary>
        [global::System.CLSCompliant(false), global::System.Runtime.InteropServices.ComVisible(false)]
        public class DataFactory : Elrevia.Delphi.ClassReference
        {
            public static DataFactory Instance;
            public DataFactory()
            {
                FInstanceTypeHandle = typeof(TData).TypeHandle;
            }
            /// <summary>
            /// Creates the single Instance and then makes sure TData's own static constructor has
            /// run.
            /// </summary>
            static DataFactory()
            {
                Instance = new DataFactory();
                global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TData).TypeHandle);
            }

            /// <summary>Blob and memo types, whose values are TBlob objects.</summary>
            public virtual bool IsBlobFieldType(ushort DataType)
            {
                return (DataType == MemData.dtBlob) || (DataType == MemData.dtMemo) || (DataType == MemData.dtWideMemo);
            }

            /// <summary>Types whose record slot holds a handle or heap pointer instead of the value.</summary>
            public virtual bool IsComplexFieldType(ushort DataType)
            {
                return IsBlobFieldType(DataType) || (DataType == MemData.dtVariant) || (DataType == MemData.dtExtString)
                    || (DataType == MemData.dtExtVarBytes) || (DataType == MemData.dtExtWideString);
            }
        }
    }
}
