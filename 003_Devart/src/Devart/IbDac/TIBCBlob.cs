/*
 * Wraps one server-side BLOB for a connection and transaction, keeping its ID, handle, status
 * vector and database and transaction handles in unmanaged cells that the GDS client calls read
 * and write. Content normally lives in the inherited piece cache: ReadBlob fills it by opening the
 * BLOB by ID and pulling segments, and WriteBlob creates a new BLOB and pushes the cache out,
 * which gives the BLOB a new ID. Loading can be deferred with FNeedReadBlob, and the size, value
 * and truncate overrides load on demand. With caching off, Read goes to the server directly,
 * seeking first when the BLOB is streamed. Subtype, charset and streamed settings become a
 * parameter block, rebuilt only when FParamsChanged is set, just before the next open or create.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Devart.Dac;
using Devart.Dac.Units;
using Devart.IbDac.Units;

namespace Devart.IbDac
{
// BLOBs

#region TIBCBlob
/// <summary>
/// The TIBCBlob class help to r/w BLOB fields.
/// </summary>
[Elrevia.Delphi.TUnitNameAttribute("Devart.IbDac.IBCClassesUni")]
public partial class TIBCBlob : TCompressedBlob 
{

  /// <summary>
  /// Unmanaged 8-byte cell holding the BLOB ID; zero means no BLOB, and the server writes the new
  /// ID here on create.
  /// </summary>
  internal nint FID;                                            // pointer to the BLOB ID
  internal nint FHandle;                                        // pointer to the BLOB handle
  /// <summary>
  /// Buffer the client library fills on each call; Check and the segment loops read error codes
  /// from it.
  /// </summary>
  internal nint FStatusVector;                                  // pointer to the status vector
  /// <summary>
  /// FDbHandle and FTrHandle are unmanaged cells whose addresses are passed to open and create, so
  /// the values live outside managed memory.
  /// </summary>
  internal nint FDbHandle;
  internal nint FTrHandle;
  internal TGDSConnection FConnection;
  internal TGDSTransaction FTransaction;
  /// <summary>
  /// Set once GetBlobInfo has filled the length and segment fields for the current handle;
  /// CloseBlob and SetStreamed clear it.
  /// </summary>
  internal bool FInfoReaded;
  internal uint FBlobLength;
  internal uint FNumSegments;
  internal ushort FMaxSegmentSize;
  /// <summary>
  /// True when the handle was opened or created here, so CloseBlob must close it on the server; a
  /// handle assigned through SetHandle is only dropped.
  /// </summary>
  internal bool FNativeHandle;
  /// <summary>
  /// When true, Read serves bytes from the inherited piece cache instead of the server.
  /// </summary>
  internal bool FCached;

  /// <summary>
  /// Parameter block passed to open and create; only the first FBPBLength bytes count.
  /// </summary>
  internal byte[] FBPB;
  internal int FBPBLength;
  /// <summary>
  /// Set by every setting change so AllocBlob rebuilds FBPB before the next open or create.
  /// </summary>
  internal bool FParamsChanged;

// Extended OPEN parameters
  internal bool FStreamed;
  /// <summary>
  /// SubType has no "unset" value, so this flag decides whether it goes into the block; charset IDs
  /// use -1 instead.
  /// </summary>
  internal bool FSubTypeChanged;
  internal bool FConversionSubTypeChanged;
  internal int FSubType;
  internal int FCharsetID;
  internal int FConversionSubType;
  internal int FConversionCharsetID;
  
  /// <summary>
  /// True while the cached content is stale and must be loaded by ReadBlob before it is used.
  /// </summary>
  protected internal bool FNeedReadBlob;
  
  internal long GetID() {
    long Result ;
      Result = Marshal.ReadInt64(FID);
      return Result;
    }
  
  internal unsafe nint GetHandle() {
    nint Result ;
      Result = Marshal.ReadIntPtr(FHandle);
      return Result;
    }
  
  internal unsafe nint GetDbHandle() {
    nint Result ;
      Result = Marshal.ReadIntPtr(FDbHandle);
      return Result;
    }
  
  internal unsafe nint GetTrHandle() {
    nint Result ;
      Result = Marshal.ReadIntPtr(FTrHandle);
      return Result;
    }
  
  /// <summary>
  /// FreeBlob runs first so a handle opened for the old ID is closed before the ID changes.
  /// </summary>
  internal unsafe void SetID([In] long Value) {
      FreeBlob();
      Marshal.WriteInt64(FID, Value);
    }
  
  /// <summary>
  /// Closes and forgets the current BLOB, then adopts an outside handle.
  /// </summary>
  internal unsafe void SetHandle(nint Value) {
      this.FreeBlob();
      Marshal.WriteIntPtr(this.FHandle, Value);
      // A foreign handle is not closed by CloseBlob, because FNativeHandle stays false.
      if (Marshal.ReadIntPtr(FHandle) != System.IntPtr.Zero)
        FNativeHandle = false;
    }
  
  internal unsafe void SetDbHandle(nint Value) {
      Marshal.WriteIntPtr(FDbHandle, Value);
    }
  
  internal unsafe void SetTrHandle(nint Value) {
      Marshal.WriteIntPtr(FTrHandle, Value);
    }
  
  /// <summary>
  /// Copies the connection's database handle into the unmanaged cell; a null connection leaves the
  /// old handle value in place.
  /// </summary>
  internal unsafe void SetConnection(TGDSConnection Value) {
    if (Value != null) 
      SetDbHandle(Value.GetDatabaseHandle());
    this.FConnection = Value;
  }
  
  internal unsafe void SetTransaction(TGDSTransaction Value) {
    if (Value != null) 
      SetTrHandle(Value.GetTransactionHandle());
    this.FTransaction = Value;
  }
  
  /// <summary>
  /// Each setter only records the value and marks the parameters dirty; the change reaches the
  /// server on the next AllocBlob that opens or creates.
  /// </summary>
  internal void SetSubType(int Value) {
    this.FSubTypeChanged = true;
    this.FParamsChanged = true;
    this.FSubType = Value;
  }
  
  internal void SetCharsetID(int Value) {
    this.FParamsChanged = true;
    this.FCharsetID = Value;
  }
  
  internal void SetConversionSubType(int Value) {
    this.FConversionSubTypeChanged = true;
    this.FParamsChanged = true;
    this.FConversionSubType = Value;
  }
  
  internal void SetConversionCharsetID(int Value) {
    this.FParamsChanged = true;
    this.FConversionCharsetID = Value;
  }
  
  /// <summary>
  /// Switching back to non-streamed is refused while a handle is open, because the handle was
  /// opened with the old parameter block.
  /// </summary>
  internal void SetStreamed(bool Value) {
    if (this.FStreamed != Value) {
      if (!Value && this.GetHandle() != System.IntPtr.Zero) {
        IBCErrorUni.RaiseError(Elrevia.Delphi.Units.System.LoadResString(typeof(IBCConstsUni), "Devart.IbDac.IBCConstsUni:SCannotChangeStreamed")) 
          ;
      }
      this.FStreamed = Value;
      this.FParamsChanged = true;
      this.FInfoReaded = false;
    }
  }
  
  /// <summary>
  /// Turning the cache on loads the whole BLOB with ReadBlob first.
  /// </summary>
  internal void SetCached([In] bool Value) {
    if (this.FCached != Value) {
      // The cache can be turned off only while it holds no pieces, so cached data is never
      // silently dropped.
      if (!Value) {
        if ((nint)this.FirstPiece() != System.IntPtr.Zero)
          IBCErrorUni.RaiseError(Elrevia.Delphi.Units.System.LoadResString(typeof(IBCConstsUni), "Devart.IbDac.IBCConstsUni:SCannotDisableBlobCache")) 
            ;
      }
      else
        ReadBlob();
      this.FCached = Value;
    }
  }

  /// <summary>
  /// Uses the connection's client library; without a connection it asks IBCCallUni.GDSList for one.
  /// </summary>
  internal unsafe TGDS GetGDS() {
    TGDS Result ;
      if (FConnection != null)
        Result = FConnection.FGDS;
      else Result = IBCCallUni.GDSList.GetGDS("");
      return Result;
  }
  
// Internal methods
  protected internal unsafe void Init(nint DbHandle, nint TrHandle) {
    // Every pointer field is allocated here and freed in Dispose, so Init must run once per
    // instance before any other call.
    FID = Marshal.AllocHGlobal(sizeof(long));
    Marshal.WriteInt64(FID, 0);
    FHandle = Marshal.AllocHGlobal(sizeof(nint));
    Marshal.WriteIntPtr(FHandle, System.IntPtr.Zero);
    // Fixed 80-byte buffer passed as the status vector to every client call.
    FStatusVector = Marshal.AllocHGlobal(80);
    FDbHandle = Marshal.AllocHGlobal(sizeof(nint));
    FTrHandle = Marshal.AllocHGlobal(sizeof(nint));
    Marshal.WriteIntPtr(FDbHandle, DbHandle);
    Marshal.WriteIntPtr(FTrHandle, TrHandle);
    // -1 marks the charset IDs as unset, which keeps them out of the parameter block built by
    // CreateBPB.
    FCharsetID = -1;
    FConversionCharsetID = -1;
    // New blobs start cached, and FParamsChanged forces the parameter block to be built on first
    // use.
    FCached = true;
    FParamsChanged = true;
  }

  protected internal unsafe nint GetIDPtr() {
    nint Result = FID;
    return Result;
  }
  
  /// <summary>
  /// Zero and negative statuses pass; a positive status is turned into an EIBCError carrying the
  /// SQL code and message text from the status vector.
  /// </summary>
  protected internal void Check(int Status) {
    if (Status > 0) {
      int SqlCode;
      string ErrBuff = default(string);
      string SqlMessageBuff = default(string);
      int ErrCode = default(int);

      // isc_sqlcode runs inside Busy/Release like the other client calls.
      GDS.Busy();
      SqlCode = GDS.isc_sqlcode(FStatusVector);
      GDS.Release();
      GDS.GetIBError(SqlCode, false, ref ErrCode, ref FStatusVector, ref ErrBuff, ref SqlMessageBuff);
      
      throw new EIBCError(SqlCode, ErrCode, ErrBuff, SqlMessageBuff);
    }
  }

  /// <summary>
  /// Asks the server for segment count, largest segment, total length and streamed type, and stores
  /// them in the matching fields.
  /// </summary>
  protected internal unsafe void GetBlobInfo() {
    int i, Length;
    byte Request;
    const int MaxItems = 32;
    nint Info;
    nint Request_;
    int RequestSize;
    
    // The reply is at most 32 bytes.
    Info = Marshal.AllocHGlobal(MaxItems);
    RequestSize = 4;
    Request_ = Marshal.AllocHGlobal(RequestSize);
    try {
      Marshal.WriteByte(Request_, 0, (byte)4);  // isc_info_blob_num_segments
      Marshal.WriteByte(Request_, 1, (byte)5);  // isc_info_blob_max_segment
      Marshal.WriteByte(Request_, 2, (byte)6);  // isc_info_blob_total_length
      Marshal.WriteByte(Request_, 3, (byte)7);  // isc_info_blob_type
      
      GDS.Busy();
      int _Status = GDS.isc_blob_info(
        FStatusVector, 
        FHandle, 
        (short) RequestSize,
        Request_,
        MaxItems,
        Info);
      GDS.Release();
      
      Check(_Status);

      i = 0;
      // Each reply item is a tag byte, a 2-byte length and a value; the loop stops at the end tag
      // or the buffer end.
      while ((i < MaxItems) && (Marshal.ReadByte(Info, i) != 1)) {  // isc_info_end
        Request = Marshal.ReadByte(Info, i);
        // For example, bytes 6, 4, 0, then a 4-byte value give the total length and move i forward
        // by 7.
        Length = Marshal.ReadInt16(Info, i + 1);
        switch (Request) 
        {
          case 4 :
            this.FNumSegments = (uint)(ReadInfoInteger(Info, i + 3, Length));
            break;
          case 5 :
            this.FMaxSegmentSize = (ushort)(ReadInfoInteger(Info, i + 3, Length));
            break;
          case 6 :
            this.FBlobLength = (uint)(ReadInfoInteger(Info, i + 3, Length));
            break;
          case 7 :
            FStreamed = ReadInfoInteger(Info, i + 3, Length) == 1;
            break;
        }
        i = i + 3 + Length;
      }
    } finally {
      Marshal.FreeHGlobal(Info);
      Marshal.FreeHGlobal(Request_);
    }
    FInfoReaded = true;
  }
  
  /// <summary>
  /// Loads pending content so callers of the inherited value see real data.
  /// </summary>
  protected internal override void CheckValue() {
    if (this.FNeedReadBlob)
      ReadBlob();
  }

  /// <summary>
  /// A pending Unicode BLOB is loaded first, since its server length counts UTF-8 bytes while the
  /// cache holds UTF-16.
  /// </summary>
  protected internal override uint GetSize() {
    if (FNeedReadBlob && this.FIsUnicode)
      ReadBlob();
    uint Result;
    // A pending non-Unicode BLOB reports the server length without loading the content.
    if (FNeedReadBlob)
      Result = (uint)(LengthBlob());
    else Result = base.GetSize();
    return Result;
  }
  
  /// <summary>
  /// Valid only for Unicode blobs; the content is loaded before the base counts it.
  /// </summary>
  protected internal override uint GetSizeAnsi() {
    if (!this.FIsUnicode) Elrevia.Delphi.Units.System.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\InterBase\\Source\\IBCClasses.pas", 9239);
    if (FNeedReadBlob)
      ReadBlob();
    uint Result = base.GetSizeAnsi();
    return Result;
  }

  /// <summary>
  /// Raises an error unless a handle is open; the uncached Read path needs one.
  /// </summary>
  protected internal unsafe void CheckAlloc() {
    if (Marshal.ReadIntPtr(FHandle) == System.IntPtr.Zero)
      IBCErrorUni.RaiseError(Elrevia.Delphi.Units.System.LoadResString(typeof(IBCConstsUni), "Devart.IbDac.IBCConstsUni:SBlobNotAllocatted")) 
        ;
  }
  
  protected internal unsafe void CheckDatabase() {
    if (FDbHandle == System.IntPtr.Zero)
      IBCErrorUni.RaiseError(Elrevia.Delphi.Units.System.LoadResString(typeof(Devart.Dac.Units.DAConsts), "Devart.Dac.DAConsts:SConnectionNotDefined")) 
        ;
  }
  
  protected internal unsafe void CheckTransaction() {
    if (FTrHandle == System.IntPtr.Zero)
      IBCErrorUni.RaiseError(Elrevia.Delphi.Units.System.LoadResString(typeof(Devart.Dac.Units.DAConsts), "Devart.Dac.DAConsts:STransactionNotAssigned")) 
        ;
  }

  /// <summary>
  /// Bytes per character in the cache: 2 when Unicode, else 1.
  /// </summary>
  protected internal byte CharSize() {
    byte Result = 1;
    if (this.FIsUnicode) {
      Result = 2;
    }
    return Result;
  }
  
  /// <summary>
  /// Opening for read also fetches the info, and this fills FBlobLength and the segment fields.
  /// </summary>
  protected internal unsafe void CheckInfo() {
    if (!this.FInfoReaded)
      AllocBlob(true);
  }
  
  /// <summary>
  /// Builds the parameter block from the current settings; with nothing set it stays empty and open
  /// or create gets length zero.
  /// </summary>
  protected internal void CreateBPB() {
    int BPBSize = 128;
    // The array is kept at 128 bytes or more, while FBPBLength marks how much is used.
    Array.Resize(ref FBPB, BPBSize);
    FBPBLength = 0;
    if (FSubTypeChanged || FCharsetID >= 0 || FConversionSubTypeChanged || FConversionCharsetID >= 0 || FStreamed) {
      // The block starts with a version byte, followed by three-byte entries: tag, length 1,
      // value.
      FBPBLength = 1;
      FBPB[0] = 1;
      try {
        // At most 1 + 5 × 3 = 16 bytes are written, so asking for FBPBLength + 19 = 20 never grows
        // past the first 128.
        EnsureBpbCapacity(this, FBPBLength + 19, ref BPBSize);
        if (FSubTypeChanged) {
          FBPB[FBPBLength] = 1;
          FBPB[FBPBLength + 1] = 1;
          // Only the low byte of each value is stored; for example subtype 1 plus charset 3 gives
          // 1, 1,1,1, 4,1,3 with length 7.
          FBPB[FBPBLength + 2] = (byte)FSubType;
          FBPBLength = FBPBLength + 3;
        }
        if (FConversionSubTypeChanged) {
          FBPB[FBPBLength] = 2;
          FBPB[FBPBLength + 1] = 1;
          FBPB[FBPBLength + 2] = (byte)FConversionSubType;
          FBPBLength = FBPBLength + 3;
        }
        if (FCharsetID >= 0) {
          FBPB[FBPBLength] = 4;
          FBPB[FBPBLength + 1] = 1;
          FBPB[FBPBLength + 2] = (byte)FCharsetID;
          FBPBLength = FBPBLength + 3;
        }
        if (FConversionCharsetID >= 0) {
          FBPB[FBPBLength] = 5;
          FBPB[FBPBLength + 1] = 1;
          FBPB[FBPBLength + 2] = (byte)FConversionCharsetID;
          FBPBLength = FBPBLength + 3;
        }
        if (FStreamed) {
          FBPB[FBPBLength] = 3;
          FBPB[FBPBLength + 1] = 1;
          FBPB[FBPBLength + 2] = 1;
          FBPBLength = FBPBLength + 3;
        }
      }
      catch {
        // A failure leaves an empty block rather than a half-built one.
        FBPB = new byte[0];
        FBPBLength = 0;
        throw;
      }
    }
  }

// Public methods

  public TIBCBlob([DefaultParameterValue(false)] bool IsUnicode) :
    base(IsUnicode)
  {
  }

  /// <summary>
  /// Handles passed in are copied into the unmanaged cells by Init.
  /// </summary>
  public TIBCBlob(nint DbHandle, nint TrHandle) :
    this(false)
  {
    this.Init(DbHandle, TrHandle);
  }
  
  public TIBCBlob(TGDSConnection Connection, TGDSTransaction Transaction) :
    this(false)
  {

    FConnection = Connection;
    FTransaction = Transaction;
    // If either the connection or the transaction is missing, both handle cells start at zero.
    if (FConnection != null && FTransaction != null) {
      Init(FConnection.GetDatabaseHandle(), FTransaction.GetTransactionHandle());
    } else
      Init(System.IntPtr.Zero, System.IntPtr.Zero);
  }

  /// <summary>
  /// FreeBlob runs before the cells are freed, because it reads FHandle and writes FID.
  /// </summary>
  public override void Dispose() {
    if (!Disposed_) {
      FreeBlob();
      Marshal.FreeHGlobal(FID);
      Marshal.FreeHGlobal(FHandle);
      Marshal.FreeHGlobal(FStatusVector);
      Marshal.FreeHGlobal(FDbHandle);
      Marshal.FreeHGlobal(FTrHandle);
      base.Dispose();
      Disposed_ = true;
    }
  }

  /// <summary>
  /// With Read true it opens the BLOB named by FID; with Read false it creates a new one and
  /// receives its ID. An already open handle is reused as is.
  /// </summary>
  public unsafe void AllocBlob([DefaultParameterValue(true)] bool Read) {
    if (Marshal.ReadIntPtr(FHandle) == System.IntPtr.Zero) {
      CheckDatabase();
      CheckTransaction();
      // The block is rebuilt only after a setting change, and before the call that sends it.
      if (FParamsChanged) {
        CreateBPB();
        FParamsChanged = false;
      }
      GDS.Busy();
      try {
        if (Read) {
          // A zero ID means there is nothing to open, so reading raises an error.
          if (Marshal.ReadInt64(FID) != 0) {
            Check(GDS.isc_open_blob2(FStatusVector, FDbHandle, FTrHandle, FHandle, FID, 
              (short)FBPBLength, FBPB));
          } else {
            IBCErrorUni.RaiseError(Elrevia.Delphi.Units.System.LoadResString(typeof(IBCConstsUni), "Devart.IbDac.IBCConstsUni:SCantReadEmptyBlobID")) 
              ;
          }
        }
        else {
          // The ID is cleared before create; the server writes the new ID into the same cell.
          Marshal.WriteInt64(FID, 0);
          Check(GDS.isc_create_blob2(FStatusVector, FDbHandle, FTrHandle, FHandle, FID,
            (short)FBPBLength, FBPB));
        }
        // The handle came from this object, so CloseBlob will close it on the server.
        FNativeHandle = true;
      } finally {
        GDS.Release();
      }
    }
    // Info is also fetched when a handle was already open but its info was not yet read.
    if (Read && !FInfoReaded)
      GetBlobInfo();
  }
  
  /// <summary>
  /// Closes a handle it opened itself, then clears the handle and info flags in every case; a zero
  /// handle does nothing.
  /// </summary>
  public unsafe void CloseBlob() {
    if (Marshal.ReadIntPtr(FHandle) != System.IntPtr.Zero) {
      GDS.Busy();
      try {
        if (FNativeHandle)
          Check(GDS.isc_close_blob(FStatusVector, FHandle));
        Marshal.WriteIntPtr(FHandle, System.IntPtr.Zero);
        FInfoReaded = false;
        FNativeHandle = false;
      } finally {
        GDS.Release();
      }
    }
  }

  /// <summary>
  /// Loads the whole blob from the server into the cache, segment by segment, replacing what the
  /// cache held. A Unicode blob arrives as UTF-8 and is kept as UTF-16.
  /// </summary>
  public unsafe void ReadBlob() {
    // The flag is cleared first, so an empty ID also ends with an up-to-date, empty cache.
    FNeedReadBlob = false;
    base.Clear();
    if (!this.IsInit())
      return;
    System.IO.MemoryStream Data = new System.IO.MemoryStream();
    AllocBlob(true);
    try {
      // Each get-segment call reads at most PieceSize bytes into this buffer.
      nint Segment = Marshal.AllocHGlobal(this.PieceSize);
      nint SegmentLength = Marshal.AllocHGlobal(2);
      try {
        GDS.Busy();
        try {
          while (true) {
            int LibResult = GDS.isc_get_segment(FStatusVector, FHandle, SegmentLength, (ushort)this.PieceSize, Segment);
            int Len = (ushort)Marshal.ReadInt16(SegmentLength);
            // 335544367 (isc_segstr_eof) ends the blob; 335544366 (isc_segment) is a segment
            // only partly returned, the rest follows.
            if (LibResult != 0 && Marshal.ReadInt32(FStatusVector, 4) == 335544367)
              break;
            // Any other non-zero result goes through Check and is raised as an error.
            if (LibResult != 0 && Marshal.ReadInt32(FStatusVector, 4) != 335544366)
              Check(LibResult);
            byte[] Bytes = new byte[Len];
            Marshal.Copy(Segment, Bytes, 0, Len);
            Data.Write(Bytes, 0, Len);
          }
        } finally {
          GDS.Release();
        }
      } finally {
        Marshal.FreeHGlobal(Segment);
        Marshal.FreeHGlobal(SegmentLength);
      }
    } finally {
      CloseBlob();
    }
    byte[] Content = Data.ToArray();
    // UTF-8 from the server is stored as UTF-16; for example 3 bytes for one CJK character become
    // 2 bytes.
    if (this.FIsUnicode)
      Content = System.Text.Encoding.Unicode.GetBytes(System.Text.Encoding.UTF8.GetString(Content));
    if (Content.Length > 0) {
      nint Buf = Marshal.AllocHGlobal(Content.Length);
      try {
        Marshal.Copy(Content, 0, Buf, Content.Length);
        // base.Write is used because this class's Write sets Cached, which would start ReadBlob
        // again while the cache is off.
        base.Write(0, (uint)Content.Length, Buf);
      } finally {
        Marshal.FreeHGlobal(Buf);
      }
    }
  }

  /// <summary>
  /// Closes the handle and clears the ID, so IsInit turns false.
  /// </summary>
  public override void FreeBlob() {
    CloseBlob();
    Marshal.WriteInt64(FID, 0);
  }

  public override void Disconnect() {
    this.FreeBlob();
  }
  
  /// <summary>
  /// A BLOB exists only when its ID cell is non-zero.
  /// </summary>
  public bool IsInit() {
    bool Result = Marshal.ReadInt64(FID) != 0;
    return Result;
  }

  /// <summary>
  /// Gives the server's total length, fetching info when needed; a zero ID or zero length also
  /// marks the content as loaded, since there is nothing to read.
  /// </summary>
  public int LengthBlob() {
    CheckDatabase();
    CheckTransaction();
    int Result;
    if (this.IsInit()) {
      CheckInfo();
      Result = (int)FBlobLength;
      if (Result == 0)
        FNeedReadBlob = false;
    }
    else
    {
      Result = 0;
      FNeedReadBlob = false;
    }
    return Result;
  }
  
  /// <summary>
  /// Writes the cache to a newly created BLOB, so FID holds a new ID afterwards and the old BLOB is
  /// no longer referenced here.
  /// </summary>
  unsafe public void WriteBlob() {
    CheckDatabase();
    CheckTransaction();
    // Any open read handle is closed so AllocBlob(false) creates instead of reusing it.
    CloseBlob();
    AllocBlob(false);
    try {
      int Len;
      ushort SegmentSize;
      int i, Piece;
      PPieceHeader CachPtr;
      nint Buf = System.IntPtr.Zero;
      // Unicode needs a bounce buffer for the UTF-8 bytes of each segment.
      if (this.FIsUnicode)
        Buf = Marshal.AllocHGlobal(this.PieceSize + 1);
      CachPtr = this.FirstPiece();
      try {
        GDS.Busy();
        try {
          // Walks every cache piece and sends its Used bytes in one or more segments.
          for(; (nint)CachPtr != System.IntPtr.Zero ; CachPtr = CachPtr.Next) {
            Len = CachPtr.Used;
            i = 0;
            SegmentSize = 0;
            if (Len > 0)
              do {
                if (this.FIsUnicode) {
                  // A single odd byte cannot form a UTF-16 character and is skipped.
                  if (Len == 1)
                    break;
                  // A UTF-16 character takes at most 3 UTF-8 bytes, so Piece is capped at
                  // PieceSize / 3; with PieceSize 3000, 1000 chars send up to 3000 bytes.
                  if (Len / 2 > this.PieceSize / 3)
                    Piece = this.PieceSize / 3;
                  else Piece = Len / 2;
                  // SegmentSize counts the UTF-16 bytes used from the cache, here 2 × Piece, not
                  // the UTF-8 bytes sent.
                  SegmentSize = (ushort)(Piece << 1);
                  Check(GDS.isc_put_segment(FStatusVector, FHandle,
                    (ushort)System.Text.Encoding.UTF8.GetBytes((char*)MemUtils.PtrOffset((nint)CachPtr, sizeof(TPieceHeader) + i), Piece, (byte*)Buf, this.PieceSize), Buf));
                }
                else {
                  // Plain data is sent in segments of at most PieceSize bytes.
                  if (Len > this.PieceSize)
                    SegmentSize = (ushort)this.PieceSize;
                  else SegmentSize = (ushort)Len;
                  Check(GDS.isc_put_segment(FStatusVector, FHandle, 
                    SegmentSize, MemUtils.PtrOffset((nint)CachPtr, sizeof(TPieceHeader) + i)));
                }
                Len -= SegmentSize;
                i += SegmentSize;
              }
              while (Len > 0);
          }
        } finally {
          GDS.Release();
        }
        // FBlobLength is then set to the cached size.
        CheckInfo();
        FBlobLength = Size;
      } finally {
        if (this.FIsUnicode)
          Marshal.FreeHGlobal(Buf);
      }
    } finally {
      CloseBlob();
    }
  }

  /// <summary>
  /// Cached blobs read from the inherited cache; uncached blobs read from the open server handle
  /// and return the bytes read, 0 when there is no ID.
  /// </summary>
  unsafe public override uint Read(uint Position, uint Count, System.IntPtr Dest) {
    uint Result;
    int LibResult;
    uint BytesRead = 0;
    ushort SegmentSize = default(ushort);
    nint Segment;
    nint SegmentLength;
    if (!this.FCached) {
      // Needs an open handle, a connection and a transaction.
      CheckAlloc();
      CheckDatabase();
      CheckTransaction();
      if (this.IsInit()) {
        if (!this.FStreamed) {
          // read by pieces
          ReadBlob();
          // A non-streamed BLOB cannot seek, so it is loaded whole and caching is switched on; the
          // recursive call then takes the cached branch.
          FCached = true;
          BytesRead = Read(Position, Count, Dest); // Recursive call
        } else {
          // read by segments
          Segment = Marshal.AllocHGlobal(2);
          SegmentLength = Marshal.AllocHGlobal(4);
          try {
            GDS.Busy();
            // Seeks from the start (mode 0) to Position; the server returns the position it
            // reached, which must match.
            LibResult = GDS.isc_seek_blob(FStatusVector, FHandle, 0, (int)Position, 
              SegmentLength);
            GDS.Release();
            Check(LibResult);
            if (Marshal.ReadInt32(SegmentLength) != (int)Position)
              IBCErrorUni.RaiseError(Elrevia.Delphi.Units.System.LoadResString(typeof(IBCConstsUni), "Devart.IbDac.IBCConstsUni:SCantSetReadPosition")) 
                ;
            GDS.Busy();
            try {
              // Reads up to PieceSize per call straight into Dest at offset BytesRead until Count
              // bytes have arrived.
              while (Count - BytesRead > 0) {
                if (Count - BytesRead > this.PieceSize)
                  SegmentSize = (ushort)this.PieceSize;
                else SegmentSize = (ushort)(Count - BytesRead);
                LibResult = GDS.isc_get_segment(FStatusVector, FHandle, Segment,
                  SegmentSize, MemUtils.PtrOffset(Dest, (long)(ulong)BytesRead));
                // The returned length is added even when the call signals a partial segment, so
                // the next call picks up the rest.
                BytesRead += (ushort)Marshal.ReadInt16(Segment);
                if (LibResult != 0 && Marshal.ReadInt32(FStatusVector, 4) != 335544366)  // isc_segment
                  Check(LibResult);
              }
            } finally {
              GDS.Release();
            }
          } finally {
            Marshal.FreeHGlobal(Segment);
            Marshal.FreeHGlobal(SegmentLength);
          }
        }
      }
      Result = BytesRead;
    } else
      Result = base.Read(Position, Count, Dest);
    return Result;
  }
  
  /// <summary>
  /// Writing enables caching first, which loads the BLOB when it was uncached, so the write changes
  /// the loaded content.
  /// </summary>
  public override void Write(uint Position, uint Count, System.IntPtr Source) {
    Cached = true;
    base.Write(Position, Count, Source);
  }
  
  /// <summary>
  /// Clearing also drops a pending load, so the emptied cache is not replaced by server content
  /// later.
  /// </summary>
  public override void Clear() {
    FNeedReadBlob = false;
    base.Clear();
  }
  
  /// <summary>
  /// Truncating to zero needs no load; any other size loads pending content first so the kept
  /// prefix is real data.
  /// </summary>
  public override void Truncate(uint NewSize) {
    if (NewSize == 0)
      FNeedReadBlob = false;
    else
      CheckValue();
    base.Truncate(NewSize);
  }

// Properties

  [Browsable(false)]
  public long ID {
    get {
      long Result = GetID();
      return Result;
    } 
    // Setting the ID closes and forgets any open handle first.
    set {
      SetID(value);
    }
  }

  [Browsable(false)]
  public nint Handle {
    get {
      nint Result = GetHandle();
      return Result;
    } 
    // A non-zero foreign handle is not closed by CloseBlob.
    set {
      SetHandle(value);
    }
  }

  [Browsable(false)]
  public nint DbHandle {
    get {
      nint Result = GetDbHandle();
      return Result;
    } 
    set {
      SetDbHandle(value);
    }
  }

  [Browsable(false)]
  public nint TrHandle {
    get {
      nint Result = GetTrHandle();
      return Result;
    } 
    set {
      SetTrHandle(value);
    }
  }
  
  [Browsable(false)]
  public TGDSConnection Connection {
    get {
      TGDSConnection Result = FConnection;
      return Result;
    } 
    set {
      SetConnection(value);
    }
  }

  [Browsable(false)]
  public TGDSTransaction Transaction {
    get {
      TGDSTransaction Result = FTransaction;
      return Result;
    } 
    set {
      SetTransaction(value);
    }
  }
  
  /// <summary>
  /// Client library used for every call; see GetGDS.
  /// </summary>
  [Browsable(false)]
  public TGDS GDS {
    get {
      TGDS Result = GetGDS();
      return Result;
    }
  }

  /// <summary>
  /// Setting SubType, CharsetID and the conversion pair takes effect on the next open or create.
  /// </summary>
  [Browsable(false)]
  public int SubType {
    get {
      int Result = FSubType;
      return Result;
    } 
    set {
      SetSubType(value);
    }
  }

  [Browsable(false)]
  public int CharsetID {
    get {
      int Result = FCharsetID;
      return Result;
    } 
    set {
      SetCharsetID(value);
    }
  }

  [Browsable(false)]
  public int ConversionSubType {
    get {
      int Result = FConversionSubType;
      return Result;
    } 
    set {
      SetConversionSubType(value);
    }
  }

  [Browsable(false)]
  public int ConversionCharsetID {
    get {
      int Result = FConversionCharsetID;
      return Result;
    } 
    set {
      SetConversionCharsetID(value);
    }
  }

  /// <summary>
  /// NumSegments and MaxSegmentSize hold what the last GetBlobInfo read and are not refreshed by
  /// these getters.
  /// </summary>
  [Browsable(false)]
  public uint NumSegments {
    get {
      uint Result = FNumSegments;
      return Result;
    }
  }
  
  [Browsable(false)]
  public ushort MaxSegmentSize {
    get {
      ushort Result = FMaxSegmentSize;
      return Result;
    }
  }

  [Browsable(false)]
  public bool Streamed {
    get {
      bool Result = FStreamed;
      return Result;
    } 
    set {
      SetStreamed(value);
    }
  }

  /// <summary>
  /// Hides the base Cached; turning it on loads the BLOB, turning it off needs an empty cache.
  /// </summary>
  [Browsable(false)]
  public new bool Cached {
    get {
      return FCached;
    } 
    [param: In]
    set {
      SetCached(value);
    }
  }

  #region Implementation
  /// <summary>
  /// Grows the array to the next multiple of 128 above NeededSize; for example 130 gives ((130 /
  /// 128) + 1) × 128 = 256.
  /// </summary>
  private static void EnsureBpbCapacity([In] TIBCBlob Self, int NeededSize, ref int BPBSize) {
    if (BPBSize < NeededSize) {
      BPBSize = ((NeededSize / 128) + 1) * 128;
      Array.Resize(ref Self.FBPB, BPBSize);
    }
  }

  /// <summary>
  /// Reads a little-endian integer of 1, 2 or 4 bytes from the info reply.
  /// </summary>
  unsafe private static int ReadInfoInteger(nint Info, int OffSet, int Size) {
    int Result;
    switch (Size) {
      case 1: 
      {
        Result = Marshal.ReadByte(Info, OffSet);
      } break;
      case 2:
      {
        Result = Marshal.ReadInt16(Info, OffSet);
      } break;
      case 4:
      {
        Result = Marshal.ReadInt32(Info, OffSet);
      } break;
      // Other sizes are read as 8 bytes and cut to int.
      default:
      {
        Result = (int)Marshal.ReadInt64(Info, OffSet);
      } break;
    }
    return Result;
  }

  #endregion
}
#endregion
}
