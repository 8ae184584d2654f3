/*
 * Implements a blob value whose bytes live in a piece-based TCRBlobData held in FData. The text,
 * byte, stream and file accessors all reduce to Read and Write on that store. An optional rollback
 * mode copies FData into FRollback once, before the first change; Commit drops that copy and
 * Cancel brings it back. UseRollback swaps FData and the snapshot temporarily, keeping the live
 * data in FStoredData. The constructor sets a marker that CheckValid tests on every Read and
 * Write, and Dispose clears it, so calls made after disposal fail.
 */
namespace Devart.Dac
{
    [Elrevia.Delphi.TUnitNameAttribute("Devart.Dac.MemData")]
    public partial class TBlob : Devart.Dac.TSharedObject
    {
        /// <summary>
        /// The live content store. Piece operations, Read, Write, Clear and the size accessors all
        /// act on whatever object this holds, which UseRollback, Cancel and SetData can replace.
        /// </summary>
        protected internal Devart.Dac.TCRBlobData FData;
        /// <summary>
        /// When true, text is stored as two bytes per character, so Size counts bytes rather than
        /// characters.
        /// </summary>
        protected internal bool FIsUnicode;
        /// <summary>
        /// Turns on snapshotting: while true and FRollback is null, the first mutating call copies
        /// FData into FRollback.
        /// </summary>
        protected internal bool FNeedRollback;
        /// <summary>
        /// The snapshot taken by SaveToRollback. It stays null until the first change after
        /// rollback is enabled, and Commit or Cancel set it back to null.
        /// </summary>
        protected internal Devart.Dac.TCRBlobData FRollback;
        /// <summary>
        /// Holds the live FData while UseRollback has swapped the snapshot into FData. A non-null
        /// value is exactly what GetUseRollback reports.
        /// </summary>
        protected internal Devart.Dac.TCRBlobData FStoredData;
        /// <summary>
        /// Validity marker. The constructor sets it, Dispose zeroes it, and CheckValid throws when
        /// it differs from the constructor's value.
        /// </summary>
        public byte Test;
        /// <summary>
        /// AsString always goes through the wide-string path, so any conversion from an ANSI-stored
        /// blob happens inside GetAsWideString.
        /// </summary>
        protected internal System.String GetAsString()
        {
            System.String Result = default(System.String);
            Result = this.AsWideString;
            return Result;
        }
        
        protected internal void SetAsString([System.Runtime.InteropServices.InAttribute()] System.String Value)
        {
            this.AsWideString = Value;
        }
        
        /// <summary>
        /// For a Unicode blob the text is read and converted to ANSI. Otherwise the raw stored
        /// bytes are copied into a pinned array of Size bytes.
        /// </summary>
        protected internal Elrevia.Delphi.AnsiString GetAsAnsiString()
        {
            Elrevia.Delphi.AnsiString Result = default(Elrevia.Delphi.AnsiString);
            byte[] Bytes = default(byte[]);
            if (this.FIsUnicode)
            {
                Result.Data = Elrevia.Delphi.Units.System.UnicodeToAnsi(this.GetAsWideString());
            }
            else
            {
                Bytes = new byte[this.Size];
                // The array is pinned so that its address stays fixed while Read copies into it
                // through an IntPtr, and the finally block unpins it even if Read throws.
                System.IntPtr Handle0 = Devart.Dac.Units.MemUtils.AllocGCHandle(Bytes, true);
                try
                {
                    this.Read(0, 0, Devart.Dac.Units.MemUtils.GetAddrOfPinnedObject(Handle0));
                }
                finally
                {
                    Devart.Dac.Units.MemUtils.FreeGCHandle(Handle0);
                }
                Result.Data = Bytes;
            }
            return Result;
        }
        
        /// <summary>
        /// A Unicode blob converts the text and stores it through SetAsWideString. An ANSI blob is
        /// cleared and rewritten from an unmanaged copy that is freed in the finally block.
        /// </summary>
        protected internal void SetAsAnsiString([System.Runtime.InteropServices.InAttribute()] Elrevia.Delphi.AnsiString Value)
        {
            if (this.FIsUnicode)
            {
                this.SetAsWideString(Elrevia.Delphi.Units.System.AnsiToUnicode(Value.Data));
            }
            else
            {
                this.Clear();
                uint Size0 = 0;
                System.IntPtr P = default(System.IntPtr);
                System.IntPtr Handle0 = default(System.IntPtr);
                // The byte count comes from the AnsiString's own data; a null Data gives zero
                // bytes.
                Size0 = (uint)(Value.Data != null ? Value.Data.Length : 0);
                P = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Elrevia.Delphi.Units.System.AnsiToUnicode(Value.Data));
                try
                {
                    this.Write(0, Size0, P);
                }
                finally
                {
                    Handle0 = P;
                    System.Runtime.InteropServices.Marshal.FreeHGlobal(Handle0);
                }
            }
        }
        
        /// <summary>
        /// A Unicode blob is read straight into a string sized to half the byte count. An ANSI blob
        /// is read as ANSI and converted.
        /// </summary>
        protected internal System.String GetAsWideString()
        {
            System.String Result = default(System.String);
            System.IntPtr Handle1 = default(System.IntPtr);
            if (this.FIsUnicode)
            {
                System.Int32 Len = 0;
                // Size is in bytes and each UTF-16 character takes two, so a 10-byte blob gives
                // Len 5.
                Len = (System.Int32)(this.Size >> 1);
                if (Result == null)
                {
                    Result = System.String.Empty;
                }
                if (Len > Result.Length)
                {
                    Result = Result.PadRight(Len);
                }
                else
                {
                    Result = Result.Substring(0, Len);
                }
                // The string is pinned so that Read can copy the stored UTF-16 bytes into its
                // buffer through a fixed address.
                Handle1 = Devart.Dac.Units.MemUtils.AllocGCHandle(Result, true);
                try
                {
                    this.Read(0, 0, Devart.Dac.Units.MemUtils.GetAddrOfPinnedObject(Handle1));
                }
                finally
                {
                    Devart.Dac.Units.MemUtils.FreeGCHandle(Handle1);
                }
            }
            else
            {
                Result = Elrevia.Delphi.Units.System.AnsiToUnicode(this.GetAsAnsiString().Data);
            }
            return Result;
        }
        
        /// <summary>
        /// Stores text as UTF-16 when the blob is Unicode; otherwise it converts the text to ANSI
        /// and goes through SetAsAnsiString.
        /// </summary>
        protected internal void SetAsWideString([System.Runtime.InteropServices.InAttribute()] System.String Value)
        {
            if (this.FIsUnicode)
            {
                this.Clear();
                uint Size1 = 0;
                // The byte count is twice the character count: "hello" gives 10 bytes, and null
                // gives 0.
                Size1 = (uint)(((Value != null ? Value.Length : 0)) << 1);
                // The string is copied into unmanaged memory so that Write can read it through an
                // IntPtr. The finally block frees that copy even if Write throws.
                System.IntPtr P = System.Runtime.InteropServices.Marshal.StringToHGlobalUni(Value);
                try
                {
                    this.Write(0, Size1, P);
                }
                finally
                {
                    System.IntPtr Handle2 = default(System.IntPtr);
                    Handle2 = P;
                    System.Runtime.InteropServices.Marshal.FreeHGlobal(Handle2);
                }
            }
            else
            {
                Elrevia.Delphi.AnsiString TempStr = new Elrevia.Delphi.AnsiString();
                TempStr.Data = Elrevia.Delphi.Units.System.UnicodeToAnsi(Value);
                this.SetAsAnsiString(TempStr);
            }
        }
        
        /// <summary>
        /// Returns the raw stored bytes whatever the IsUnicode setting, in a new array of exactly
        /// Size bytes.
        /// </summary>
        protected internal byte[] GetAsBytes()
        {
            byte[] Result = default(byte[]);
            System.IntPtr Handle2 = default(System.IntPtr);
            Result = new byte[this.Size];
            Handle2 = Devart.Dac.Units.MemUtils.AllocGCHandle(Result, true);
            try
            {
                this.Read(0, 0, Devart.Dac.Units.MemUtils.GetAddrOfPinnedObject(Handle2));
            }
            finally
            {
                Devart.Dac.Units.MemUtils.FreeGCHandle(Handle2);
            }
            return Result;
        }
        
        /// <summary>
        /// Replaces the content with the given bytes. Clear runs first so that no old bytes remain
        /// past the new length, and null gives an empty blob.
        /// </summary>
        protected internal void SetAsBytes([System.Runtime.InteropServices.InAttribute()] byte[] Value)
        {
            uint Size2 = 0;
            System.IntPtr Handle3 = default(System.IntPtr);
            this.Clear();
            Size2 = (uint)(Value != null ? Value.Length : 0);
            Handle3 = Devart.Dac.Units.MemUtils.AllocGCHandle(Value, true);
            try
            {
                this.Write(0, Size2, Devart.Dac.Units.MemUtils.GetAddrOfPinnedObject(Handle3));
            }
            finally
            {
                Devart.Dac.Units.MemUtils.FreeGCHandle(Handle3);
            }
        }
        
        /// <summary>
        /// The piece size lives on the data object, so it follows FData when UseRollback, Cancel or
        /// SetData swap it.
        /// </summary>
        protected internal int GetPieceSize()
        {
            int Result = default(int);
            Result = this.FData.FPieceSize;
            return Result;
        }
        
        protected internal void SetPieceSize(int Value)
        {
            this.FData.FPieceSize = Value;
        }
        
        protected internal bool GetUseRollback()
        {
            bool Result = default(bool);
            Result = this.FStoredData != null;
            return Result;
        }
        
        /// <summary>
        /// Setting true swaps the rollback snapshot into FData, but only when a snapshot exists and
        /// no swap is already active. Setting false restores the saved live data. Repeating either
        /// value does nothing.
        /// </summary>
        protected internal void SetUseRollback(bool Value)
        {
            if (Value)
            {
                if ((this.FStoredData == null) && (this.FRollback != null))
                {
                    this.FStoredData = this.FData;
                    this.FData = this.FRollback;
                }
            }
            else
            {
                if (this.FStoredData != null)
                {
                    this.FData = this.FStoredData;
                    this.FStoredData = null;
                }
            }
        }
        
        /// <summary>
        /// Factory for the data store used by the constructor and SaveToRollback, so a descendant
        /// that overrides it gets its own store type in both places.
        /// </summary>
        protected internal virtual Devart.Dac.TCRBlobData CreateBlobData()
        {
            Devart.Dac.TCRBlobData Result = default(Devart.Dac.TCRBlobData);
            Result = new Devart.Dac.TCRBlobData();
            return Result;
        }
        
        protected internal void CheckValid()
        {
            if (this.Test != 221)
            {
                throw new System.Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(Devart.Dac.Units.DAConsts), "Devart.Dac.DAConsts:SInvalidBlob"));
            }
        }
        
        /// <summary>
        /// Guards SaveToRollback, which may only run while rollback is enabled.
        /// </summary>
        protected internal void CheckCached()
        {
            if (!this.FNeedRollback)
            {
                throw new System.Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(Devart.Dac.Units.DAConsts), "Devart.Dac.DAConsts:SBlobMustBeCached"));
            }
        }
        
        /// <summary>
        /// Called before reads and CR conversions; the base version does nothing.
        /// </summary>
        protected internal virtual void CheckValue()
        {
        }
        
        /// <summary>
        /// Takes the snapshot as a separate copy, so later writes to FData leave FRollback
        /// unchanged.
        /// </summary>
        protected internal virtual void SaveToRollback()
        {
            this.CheckCached();
            this.FRollback = this.CreateBlobData();
            this.FData.CopyTo(this.FRollback);
        }
        
        protected internal virtual uint GetSize()
        {
            uint Result = default(uint);
            Result = this.FData.GetSize();
            return Result;
        }
        
        protected internal virtual void SetSize(uint Value)
        {
            this.FData.SetSize(Value);
        }
        
        /// <summary>
        /// The flag may only change while the blob is empty. With data present it reports
        /// SCannotChangeIsUnicode through DataError, because the stored bytes would otherwise be
        /// read in the wrong encoding.
        /// </summary>
        protected internal virtual void SetIsUnicode(bool Value)
        {
            if (Value != this.IsUnicode)
            {
                if (this.Size > 0)
                {
                    Devart.Dac.Units.MemData.DataError(Elrevia.Delphi.Units.System.LoadResString(typeof(Devart.Dac.Units.DAConsts), "Devart.Dac.DAConsts:SCannotChangeIsUnicode"));
                }
                this.FIsUnicode = Value;
            }
        }
        
        /// <summary>
        /// Only valid for Unicode blobs; the assert fires when FIsUnicode is false. The mapping
        /// itself comes from FData.TranslatePosition.
        /// </summary>
        protected internal uint TranslatePosition(uint Position)
        {
            if (!this.FIsUnicode)
            {
                Elrevia.Delphi.Units.System.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Common\\Source\\MemData.pas", 9305);
            }
            uint Result = default(uint);
            Result = this.FData.TranslatePosition(Position);
            return Result;
        }
        
        /// <summary>
        /// Also asserts a Unicode blob and returns FData's ANSI-length figure for the stored text.
        /// </summary>
        protected internal virtual uint GetSizeAnsi()
        {
            uint Result = default(uint);
            if (!this.FIsUnicode)
            {
                Elrevia.Delphi.Units.System.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Common\\Source\\MemData.pas", 9311);
            }
            Result = this.FData.GetSizeAnsi();
            return Result;
        }
        
        /// <summary>
        /// The marker is set before FData is created, so CheckValid passes from the first Read or
        /// Write on.
        /// </summary>
        public TBlob([System.Runtime.InteropServices.DefaultParameterValueAttribute(false)] bool IsUnicode) : 
                base()
        {
            this.FIsUnicode = IsUnicode;
            this.Test = 221;
            this.FData = this.CreateBlobData();
        }
        
        /// <summary>
        /// The Disposed_ flag makes a second call do nothing. CheckValid runs first and throws if
        /// the marker has already been cleared. Zeroing the marker makes any later Read or Write on
        /// this object fail.
        /// </summary>
        public override void Dispose()
        {
            if (!this.Disposed_)
            {
                this.CheckValid();
                this.Test = 0;
                this.FData?.Free();
                this.FRollback?.Free();
                base.Dispose();
                this.Disposed_ = true;
            }
        }
        
        public virtual void FreeBlob()
        {
        }
        
        /// <summary>
        /// Delegates to TCRBlobData.AllocPiece using that class's shared factory instance, so a
        /// piece can be allocated without a blob instance or its FData.
        /// </summary>
        [Elrevia.Delphi.TMethodAttribute(4)]
        public static void AllocPiece(Devart.Dac.TBlob.BlobFactory Self, ref Devart.Dac.PPieceHeader Piece, int Size)
        {
            Devart.Dac.TCRBlobData.AllocPiece(Devart.Dac.TCRBlobData.BlobDataFactory.Instance, ref Piece, Size);
        }
        
        /// <summary>
        /// The piece methods below pass straight to the current FData and take no rollback
        /// snapshot.
        /// </summary>
        public void ReallocPiece(ref Devart.Dac.PPieceHeader Piece, int Size)
        {
            this.FData.ReallocPiece(ref Piece, Size);
        }
        
        public void FreePiece(Devart.Dac.PPieceHeader Piece)
        {
            this.FData.FreePiece(Piece);
        }
        
        public void AppendPiece(Devart.Dac.PPieceHeader Piece)
        {
            this.FData.AppendPiece(Piece);
        }
        
        public void DeletePiece(Devart.Dac.PPieceHeader Piece)
        {
            this.FData.DeletePiece(Piece);
        }
        
        public void CompressPiece(ref Devart.Dac.PPieceHeader Piece)
        {
            this.FData.CompressPiece(ref Piece);
        }
        
        public Devart.Dac.PPieceHeader FirstPiece()
        {
            Devart.Dac.PPieceHeader Result = default(Devart.Dac.PPieceHeader);
            Result = this.FData.FFirstPiece;
            return Result;
        }
        
        /// <summary>
        /// Every read checks the validity marker and runs the CheckValue hook before reaching
        /// FData. The result is the value FData.Read returns.
        /// </summary>
        public virtual uint Read(uint Position, uint Count, System.IntPtr Dest)
        {
            uint Result = default(uint);
            this.CheckValid();
            this.CheckValue();
            Result = this.FData.Read(Position, Count, Dest);
            return Result;
        }
        
        /// <summary>
        /// The snapshot is taken here, before the first write after rollback is enabled, so that
        /// Cancel can restore the prior content.
        /// </summary>
        public virtual void Write(uint Position, uint Count, System.IntPtr Source)
        {
            this.CheckValid();
            if (this.FNeedRollback && (this.FRollback == null))
            {
                this.SaveToRollback();
            }
            this.FData.Write(Position, Count, Source);
        }
        
        /// <summary>
        /// An empty blob returns at once, so clearing it takes no snapshot.
        /// </summary>
        public virtual void Clear()
        {
            if (!this.IsEmpty())
            {
                if (this.FNeedRollback && (this.FRollback == null))
                {
                    this.SaveToRollback();
                }
                this.FData.Clear();
            }
        }
        
        /// <summary>
        /// Snapshots before cutting the data to NewSize, in the same way as Write.
        /// </summary>
        public virtual void Truncate(uint NewSize)
        {
            if (this.FNeedRollback && (this.FRollback == null))
            {
                this.SaveToRollback();
            }
            this.FData.Truncate(NewSize);
        }
        
        public virtual bool IsEmpty()
        {
            bool Result = default(bool);
            Result = this.FData.IsEmpty();
            return Result;
        }
        
        public void Compress()
        {
            this.FData.Compress();
        }
        
        public virtual void Defrag()
        {
            this.FData.Defrag();
        }
        
        /// <summary>
        /// The snapshot is taken before conversion, and the Unicode flag picks the character width
        /// the line-break conversion works on.
        /// </summary>
        public void AddCR()
        {
            this.CheckValid();
            this.CheckValue();
            if (this.FNeedRollback && (this.FRollback == null))
            {
                this.SaveToRollback();
            }
            if (this.FIsUnicode)
            {
                this.FData.AddCRUnicode();
            }
            else
            {
                this.FData.AddCRString();
            }
        }
        
        public void RemoveCR()
        {
            this.CheckValid();
            this.CheckValue();
            if (this.FNeedRollback && (this.FRollback == null))
            {
                this.SaveToRollback();
            }
            if (this.FIsUnicode)
            {
                this.FData.RemoveCRUnicode();
            }
            else
            {
                this.FData.RemoveCRString();
            }
        }
        
        /// <summary>
        /// Clears the blob, then copies the whole stream from its start in chunks of at most
        /// PieceSize bytes. With a 10000-byte stream and a PieceSize of 4096, the writes are 4096
        /// bytes at 0, 4096 at 4096 and 1808 at 8192.
        /// </summary>
        public virtual void LoadFromStream(Elrevia.Vcl.TStream Stream)
        {
            int ReadSize = 0;
            int Offset = 0;
            int Count1 = 0;
            int Size3 = default(int);
            byte[] Buffer = default(byte[]);
            System.IntPtr P = default(System.IntPtr);
            System.IntPtr Handle3 = default(System.IntPtr);
            this.Clear();
            Size3 = (int)(Stream.Size);
            if (Size3 != 0)
            {
                Stream.Seek(0, Elrevia.Vcl.TSeekOrigin.soBeginning);
                Offset = 0;
                Count1 = Size3;
                // One buffer of PieceSize bytes is pinned once for the whole loop, and each Write
                // reads from its fixed address.
                Buffer = new byte[this.PieceSize];
                Handle3 = Devart.Dac.Units.MemUtils.AllocGCHandle(Buffer, true);
                P = Devart.Dac.Units.MemUtils.GetAddrOfPinnedObject(Handle3);
                try
                {
                    if (Count1 > 0)
                    {
                        do
                        {
                            if (Count1 > this.PieceSize)
                            {
                                ReadSize = this.PieceSize;
                            }
                            else
                            {
                                ReadSize = Count1;
                            }
                            // Each chunk is written at the running Offset, which advances by
                            // ReadSize until Count1 reaches zero.
                            Stream.Read(ref Buffer, ReadSize);
                            this.Write((uint)Offset, (uint)ReadSize, P);
                            Offset = Offset + ReadSize;
                            Count1 = Count1 - ReadSize;
                        }
                        while (!(Count1 <= 0));
                    }
                }
                finally
                {
                    Devart.Dac.Units.MemUtils.FreeGCHandle(Handle3);
                }
            }
        }
        
        /// <summary>
        /// Truncates the stream, then writes the blob into it in chunks of at most PieceSize bytes,
        /// reusing one pinned buffer that each Read fills before Stream.Write copies it out.
        /// </summary>
        public virtual void SaveToStream(Elrevia.Vcl.TStream Stream)
        {
            int ReadSize = 0;
            int Offset = 0;
            int Count1 = 0;
            int Size3 = default(int);
            byte[] Buffer = default(byte[]);
            System.IntPtr P = default(System.IntPtr);
            System.IntPtr Handle3 = default(System.IntPtr);
            // The stream is emptied first so that no bytes from earlier content remain after the
            // blob's data.
            Stream.Size = 0;
            Size3 = (int)(this.GetSize());
            if (Size3 != 0)
            {
                Offset = 0;
                Count1 = Size3;
                Buffer = new byte[this.PieceSize];
                Handle3 = Devart.Dac.Units.MemUtils.AllocGCHandle(Buffer, true);
                P = Devart.Dac.Units.MemUtils.GetAddrOfPinnedObject(Handle3);
                try
                {
                    if (Count1 > 0)
                    {
                        do
                        {
                            if (Count1 > this.PieceSize)
                            {
                                ReadSize = this.PieceSize;
                            }
                            else
                            {
                                ReadSize = Count1;
                            }
                            this.Read((uint)Offset, (uint)ReadSize, P);
                            Stream.Write(Buffer, ReadSize);
                            Offset = Offset + ReadSize;
                            Count1 = Count1 - ReadSize;
                        }
                        while (!(Count1 <= 0));
                    }
                }
                finally
                {
                    Devart.Dac.Units.MemUtils.FreeGCHandle(Handle3);
                }
            }
        }
        
        /// <summary>
        /// Opens the named file and loads it through LoadFromStream. The stream is freed in the
        /// finally block even if loading fails.
        /// </summary>
        public void LoadFromFile([System.Runtime.InteropServices.InAttribute()] System.String FileName)
        {
            Elrevia.Vcl.TStream Stream = new Elrevia.Vcl.TFileStream(FileName, ((ushort)(32)));
            try
            {
                this.LoadFromStream(Stream);
            }
            finally
            {
                Stream.Free();
            }
        }
        
        /// <summary>
        /// Opens the named file and writes the blob to it through SaveToStream, freeing the stream
        /// in the finally block.
        /// </summary>
        public void SaveToFile([System.Runtime.InteropServices.InAttribute()] System.String FileName)
        {
            Elrevia.Vcl.TStream Stream = new Elrevia.Vcl.TFileStream(FileName, ((ushort)(65535)));
            try
            {
                this.SaveToStream(Stream);
            }
            finally
            {
                Stream.Free();
            }
        }
        
        /// <summary>
        /// Copies another blob's content and encoding. Clear must run before IsUnicode is set,
        /// because SetIsUnicode refuses to change the flag while data is present.
        /// </summary>
        public void Assign(Devart.Dac.TBlob Source)
        {
            uint Size3 = 0;
            uint Position1 = 0;
            System.IntPtr P = default(System.IntPtr);
            this.Clear();
            this.IsUnicode = Source.IsUnicode;
            Position1 = 0;
            // Copies through a 64 KiB unmanaged buffer. Each Read returns how many bytes it
            // copied, Write stores that many at the same position, and the loop ends when a Read
            // returns 0. A 150000-byte source takes reads of 65536, 65536, 18928 and then 0.
            P = System.Runtime.InteropServices.Marshal.AllocHGlobal(65536);
            try
            {
                do
                {
                    Size3 = Source.Read(Position1, 65536, P);
                    if (Size3 > 0)
                    {
                        this.Write(Position1, Size3, P);
                        Position1 = Position1 + Size3;
                    }
                }
                while (!(Size3 == 0));
            }
            finally
            {
                System.Runtime.InteropServices.Marshal.FreeHGlobal(P);
            }
        }
        
        public Devart.Dac.TCRBlobData GetData()
        {
            Devart.Dac.TCRBlobData Result = default(Devart.Dac.TCRBlobData);
            Result = this.FData;
            return Result;
        }
        
        /// <summary>
        /// Swaps in a different data store. The asserts require that UseRollback is off and that
        /// Value is non-null. The old store is released with Free, and AddRef records this blob's
        /// reference on the new one.
        /// </summary>
        public void SetData(Devart.Dac.TCRBlobData Value)
        {
            if (!object.Equals(Value, this.FData))
            {
                if (this.UseRollback)
                {
                    Elrevia.Delphi.Units.System.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Common\\Source\\MemData.pas", 9224);
                }
                if (Value == null)
                {
                    Elrevia.Delphi.Units.System.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Common\\Source\\MemData.pas", 9225);
                }
                this.FData.Free();
                this.FData = Value;
                Value.AddRef();
            }
        }
        
        /// <summary>
        /// Only turns the flag on; no snapshot exists until the next mutating call.
        /// </summary>
        public void EnableRollback()
        {
            this.FNeedRollback = true;
        }
        
        /// <summary>
        /// Keeps the current content and drops the snapshot, so the next change after this takes a
        /// fresh one while rollback stays enabled.
        /// </summary>
        public virtual void Commit()
        {
            if (this.FRollback != null)
            {
                this.FRollback.Free();
                this.FRollback = null;
            }
        }
        
        /// <summary>
        /// Frees the changed data and restores the snapshot as FData; with no snapshot it does
        /// nothing.
        /// </summary>
        public virtual void Cancel()
        {
            if (this.FRollback != null)
            {
                this.FData.Free();
                this.FData = this.FRollback;
                this.FRollback = null;
            }
        }
        
        public bool CanRollback()
        {
            bool Result = default(bool);
            Result = this.FRollback != null;
            return Result;
        }
        
        /// <summary>
        /// BrowsableAttribute(false) hides these properties from design-time property grids. Each
        /// one just forwards to its getter or setter method.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(false)]
        public uint Size
        {
            get
            {
                uint Result = default(uint);
                Result = this.GetSize();
                return Result;
            }
            set
            {
                this.SetSize(value);
            }
        }
        
        [System.ComponentModel.BrowsableAttribute(false)]
        public System.String AsString
        {
            get
            {
                System.String Result = default(System.String);
                Result = this.GetAsString();
                return Result;
            }
            [param: System.Runtime.InteropServices.InAttribute()]
            set
            {
                this.SetAsString(value);
            }
        }
        
        [System.ComponentModel.BrowsableAttribute(false)]
        public Elrevia.Delphi.AnsiString AsAnsiString
        {
            get
            {
                Elrevia.Delphi.AnsiString Result = default(Elrevia.Delphi.AnsiString);
                Result = this.GetAsAnsiString();
                return Result;
            }
            [param: System.Runtime.InteropServices.InAttribute()]
            set
            {
                this.SetAsAnsiString(value);
            }
        }
        
        [System.ComponentModel.BrowsableAttribute(false)]
        public System.String AsWideString
        {
            get
            {
                System.String Result = default(System.String);
                Result = this.GetAsWideString();
                return Result;
            }
            [param: System.Runtime.InteropServices.InAttribute()]
            set
            {
                this.SetAsWideString(value);
            }
        }
        
        [System.ComponentModel.BrowsableAttribute(false)]
        public byte[] AsBytes
        {
            get
            {
                byte[] Result = default(byte[]);
                Result = this.GetAsBytes();
                return Result;
            }
            [param: System.Runtime.InteropServices.InAttribute()]
            set
            {
                this.SetAsBytes(value);
            }
        }
        
        [System.ComponentModel.BrowsableAttribute(false)]
        public bool IsUnicode
        {
            get
            {
                bool Result = default(bool);
                Result = this.FIsUnicode;
                return Result;
            }
            set
            {
                this.SetIsUnicode(value);
            }
        }
        
        [System.ComponentModel.BrowsableAttribute(false)]
        public int PieceSize
        {
            get
            {
                int Result = default(int);
                Result = this.GetPieceSize();
                return Result;
            }
            set
            {
                this.SetPieceSize(value);
            }
        }
        
        [System.ComponentModel.BrowsableAttribute(false)]
        public bool RollbackEnabled
        {
            get
            {
                bool Result = default(bool);
                Result = this.FNeedRollback;
                return Result;
            }
            set
            {
                this.FNeedRollback = value;
            }
        }
        
        [System.ComponentModel.BrowsableAttribute(false)]
        public bool UseRollback
        {
            get
            {
                bool Result = default(bool);
                Result = this.GetUseRollback();
                return Result;
            }
            set
            {
                this.SetUseRollback(value);
            }
        }
        
        /// <summary>
        /// Forces the MemData unit's class constructor to run before TBlob is first used, so that
        /// unit's initialization has happened by then.
        /// </summary>
        static TBlob()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.MemData).TypeHandle);
        }
    }
}
