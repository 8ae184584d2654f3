/*
 * Holds one database LOB in memory as a chain of pieces and links it to a native LOB locator, a
 * service context and an environment handle. The locator sits in an unmanaged pointer cell that
 * the constructor allocates and Dispose releases, so native calls can be given the cell's address.
 * SetOCISvcCtx must run before any server call, because it fills hOCIEnv and FUnicodeEnv. Loading
 * is lazy: FNeedReadLob marks data still on the server, and CheckValue, GetSize or Truncate pull
 * it in through ReadLob. WriteLob empties the server LOB and then writes every cached piece back
 * in order.
 */
using Elrevia.Delphi;
using System.Runtime.InteropServices;
using System;
using Elrevia.Delphi.Units;
using System.ComponentModel;
using MemUtils = Devart.Dac.Units.MemUtils;
using OraCall = Devart.Odac.Units.OraCall;
using OraError = Devart.Odac.Units.OraError;
using OraConsts = Devart.Odac.Units.OraConsts;
using System.Runtime.CompilerServices;
#pragma warning disable 168, 219, 109, 162
namespace Devart.Odac
{
  public partial class OraCompressedBlob : Devart.Dac.TCompressedBlob
  {
    
    /// <summary>
    /// FNativeHandle is true only when this object allocated the descriptor, and only then do
    /// FreeBlob and FreeTemporary release it on the server side.
    /// </summary>
    internal OraConnection FConnection;
    internal IntPtr FSvcCtx;
    internal IntPtr phLobLocator;
    internal IntPtr hOCIEnv;
    internal bool FUnicodeEnv;
    /// <summary>
    /// FCharsetForm 0 means "not yet asked"; CheckCharSetForm fills it from the locator the first
    /// time it is needed.
    /// </summary>
    internal bool FNativeHandle;
    internal bool FCached;
    internal int FCharsetForm;
    internal LobKind FLobType;
    internal byte FCharLength;
    protected internal bool FNeedReadLob;
    
    static OraCompressedBlob()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Devart.Odac.Units.OraClasses).TypeHandle);
    }
    
    /// <summary>
    /// Allocates a descriptor on first access, so reading the property never returns zero unless
    /// AllocLob fails.
    /// </summary>
    internal IntPtr GetOCILobLocator()
    {
      IntPtr result = (IntPtr) 0;
      if (hLobLocator == IntPtr.Zero)
        AllocLob();
      result = hLobLocator;
      return result;
    }
    
    internal IntPtr GethOCILobLocator()
    {
      IntPtr result = (IntPtr) 0;
      result = Marshal.ReadIntPtr(phLobLocator);
      return result;
    }
    
    internal void SethOCILobLocator(IntPtr Value)
    {
      Marshal.WriteIntPtr(phLobLocator, Value);
    }
    
    /// <summary>
    /// Drops any locator held before. A non-zero locator set from outside is marked as not owned,
    /// so FreeBlob will not release a descriptor this object did not allocate.
    /// </summary>
    internal void SetOCILobLocator(IntPtr Value)
    {
      FreeLob();
      hLobLocator = Value;
      if (hLobLocator != IntPtr.Zero)
        FNativeHandle = false;
    }
    
    internal IntPtr GetOCILobLocatorPtr()
    {
      IntPtr result = (IntPtr) 0;
      if (hLobLocator == IntPtr.Zero)
        AllocLob();
      result = phLobLocator;
      return result;
    }
    
    /// <summary>
    /// Turning caching off while pieces are loaded throws them away and sets FNeedReadLob, so the
    /// next CheckValue loads them again from the server.
    /// </summary>
    internal void SetCached([In] bool Value)
    {
      if (FCached != Value)
      {
        if (!Value && FirstPiece() != IntPtr.Zero)
        {
          FData.Clear();
          FNeedReadLob = true;
        }
        FCached = Value;
      }
    }
    
    /// <summary>
    /// Clears FConnection, so SetConnection has to store its connection after calling this.
    /// </summary>
    internal void SetOCISvcCtx([In] IntPtr Value)
    {
      FConnection = null;
      FSvcCtx = Value;
      FUnicodeEnv = false;
      if (FSvcCtx != IntPtr.Zero)
      {
        {
          // The environment handle is read through a temporary pointer, and the finally block
          // copies the value back into hOCIEnv even when the attribute call fails.
          IntPtr envPtr = MemUtils.OrdinalToPtr(ref hOCIEnv);
          try
          {
            Check(OraCall.OCIAttrGet1(FSvcCtx, 3, envPtr, (IntPtr) 0, 5, OraCall.hOCIError));
          }
          
          finally
          {
            MemUtils.PtrToOrdinal(envPtr, ref hOCIEnv);
          }
        }
        // FUnicodeEnv decides how Check reports errors and whether WriteLob accepts non-Unicode
        // character data.
        FUnicodeEnv = OraCall.IsUnicodeEnv(hOCIEnv, OraCall.hOCIError);
      }
    }
    
    internal void SetConnection([In] OraConnection Value)
    {
      // The service context is set first because SetOCISvcCtx nulls FConnection, which is then
      // assigned on the next line.
      if (Value != null)
        SetOCISvcCtx(Value.hSvcCtx);
      FConnection = Value;
    }
    
    /// <summary>
    /// The property reads and writes through the unmanaged cell rather than a field, so a value
    /// stored there by native code through OCILobLocatorPtr shows up here.
    /// </summary>
    internal IntPtr hLobLocator
    {
      get
      {
        return GethOCILobLocator();
      }
      
      set
      {
        SethOCILobLocator(value);
      }
    }
    
    /// <summary>
    /// Zero means success; any other status goes to OraCall.OraError together with the shared error
    /// handle.
    /// </summary>
    protected internal void Check(int Status)
    {
      if (Status != 0)
        OraCall.OraError(Status, FUnicodeEnv, OraCall.hOCIError);
    }
    
    protected internal override void CheckValue()
    {
      if (FNeedReadLob)
        ReadLob();
    }
    
    protected internal override uint GetSize()
    {
      uint result = 0;
      // When FCharLength is above 1 and the data is not Unicode, the LOB is read first, so the
      // size comes from the loaded pieces instead of LengthLob times CharSize.
      if (FNeedReadLob && FCharLength > 1 && !FIsUnicode)
        ReadLob();
      if (FNeedReadLob)
        result = LengthLob() * CharSize();
      else
        result = base.GetSize();
      return result;
    }
    
    protected internal void CheckAlloc()
    {
      if (hLobLocator == IntPtr.Zero)
        OraError.RaiseError(Elrevia.Delphi.Units.System.LoadResString(typeof(OraConsts), "Devart.Odac.OraConsts:SLobNotAllocatted"));
    }
    
    protected internal void CheckSession()
    {
      if (FSvcCtx == IntPtr.Zero)
        OraError.RaiseError(Elrevia.Delphi.Units.System.LoadResString(typeof(OraConsts), "Devart.Odac.OraConsts:SSvcCtxNotDefined"));
    }
    
    protected internal void CheckInit()
    {
      if (!IsInit())
        OraError.RaiseError(Elrevia.Delphi.Units.System.LoadResString(typeof(OraConsts), "Devart.Odac.OraConsts:SLobNotInited"));
    }
    
    /// <summary>
    /// Asks the server only once. A returned form of 2 also switches the kind to ltNClob.
    /// </summary>
    protected internal void CheckCharSetForm()
    {
      byte CharsetForm = 0;
      if (FCharsetForm == 0)
      {
        Check(OraCall.OCILobCharSetForm(hOCIEnv, OraCall.hOCIError, hLobLocator, ref CharsetForm));
        FCharsetForm = CharsetForm;
        if (CharsetForm == 2)
          FLobType = LobKind.ltNClob;
      }
    }
    
    protected internal virtual byte CharSize()
    {
      byte result = 0;
      result = 1;
      if (FIsUnicode)
        result = 2;
      return result;
    }
    
    /// <summary>
    /// Reads the whole LOB into a fresh piece chain. A caller may pass a buffer in SharedPiece. If
    /// its data is kept as it stands, SharedPiece is set to zero to show the buffer now belongs to
    /// the chain. If the data is copied out, the caller keeps the buffer. Pieces this method
    /// allocates are freed here when reading fails or ends empty.
    /// </summary>
    protected internal unsafe void ReadLob(ref Devart.Dac.PPieceHeader SharedPiece)
    {
      Devart.Dac.PPieceHeader Piece = ((Devart.Dac.PPieceHeader) (IntPtr) 0);
      Devart.Dac.PPieceHeader TempPiece = ((Devart.Dac.PPieceHeader) (IntPtr) 0);
      ushort CsId = 0;
      byte FormOfUse = 1;
      CheckAlloc();
      CheckSession();
      FData.Clear();
      if (IsInit())
      {
        int rlen = 0;
        CheckCharSetForm();
        // Without a shared buffer, a piece of PieceSize bytes is allocated to receive the first
        // chunk.
        if (SharedPiece == (Devart.Dac.PPieceHeader) (IntPtr) 0)
          Devart.Dac.TBlob.AllocPiece(Elrevia.Delphi.Units.System.GetMetaFromObject(this) as OraCompressedBlobFactory, ref Piece, PieceSize);
        else
          Piece = SharedPiece;
        while (true)
        {
          uint lenResult;
          int status;
          try
          {
            lenResult = (uint) rlen;
            if (FIsUnicode)
              CsId = 1000;
            else
              CsId = 0;
            if (OraCall.OCIVersion >= 10000)
            {
              long olen = 0;
              long alen = 0;
              olen = lenResult;
              alen = lenResult;
              // Data is written just past the piece header. The first call passes form-of-use 1,
              // and every later call in the loop passes 2.
              status = OraCall.OCILobRead2(FSvcCtx, OraCall.hOCIError, hLobLocator, ref olen, ref alen, 1, MemUtils.PtrOffset(Piece, sizeof(Devart.Dac.TPieceHeader)), PieceSize, FormOfUse, IntPtr.Zero, IntPtr.Zero, CsId, (byte) FCharsetForm)
                                ;
              FormOfUse = 2;
              Piece . Used = (int) olen;
              lenResult = (uint) olen;
            }
            else
            {
              status = OraCall.OCILobRead(FSvcCtx, OraCall.hOCIError, hLobLocator, ref lenResult, 1, MemUtils.PtrOffset(Piece, sizeof(Devart.Dac.TPieceHeader)), (uint) PieceSize, IntPtr.Zero, IntPtr.Zero, CsId, (byte) FCharsetForm)
                                ;
              // The older call reports characters for character LOBs, so Used is scaled to bytes:
              // 50 Unicode characters become 100 bytes.
              if (FLobType == LobKind.ltBlob)
                Piece . Used = (int) lenResult;
              else
                Piece . Used = (int) (lenResult * ((int) CharSize()));
            }
            // Status 99 is not treated as an error and keeps the loop reading; 0 ends it after
            // this piece, and any other status raises.
            if (status != 99)
              Check(status);
          }
          
          catch (Exception ex)
          {
            object E = (ex as System.Runtime.CompilerServices.RuntimeWrappedException) != null ? ((System.Runtime.CompilerServices.RuntimeWrappedException) ex).WrappedException : ex;
            Elrevia.Delphi.Units.System.CurrentException = E;
            // Only a piece allocated here is freed on failure; the caller's shared buffer is left
            // alone.
            if (Piece != SharedPiece)
              FreePiece(Piece);
            throw ;
          }

          // An empty chunk ends the read at once, and the spare piece is released unless it is the
          // caller's buffer.
          if (lenResult == 0)
          {
            if (Piece != SharedPiece)
              FreePiece(Piece);
            FNeedReadLob = false;
            return ;
          }
          if (Piece == SharedPiece)
          {
            // A shared buffer less than half full is copied into an exact-sized piece, so the
            // large buffer stays with the caller. For example, 300 bytes used of 1000 gives a
            // 300-byte copy.
            if (Piece.Used < Piece.Size/2)
            {
              Devart.Dac.TBlob.AllocPiece(Elrevia.Delphi.Units.System.GetMetaFromObject(this) as OraCompressedBlobFactory, ref TempPiece, Piece.Used);
              MemUtils.CopyBuffer(MemUtils.PtrOffset(Piece, sizeof(Devart.Dac.TPieceHeader)), MemUtils.PtrOffset(TempPiece, sizeof(Devart.Dac.TPieceHeader)), Piece.Used);
              TempPiece . Used = Piece.Used;
              Piece = TempPiece;
            }
            else
              SharedPiece = (Devart.Dac.PPieceHeader) (IntPtr) 0;
          }
          else
          {
            if (Piece.Used < Piece.Size/2)
              CompressPiece(ref Piece);
          }
          AppendPiece(Piece);
          if (status == 0)
            break;
          // Another chunk follows, so a fresh full-size piece is allocated for it.
          Devart.Dac.TBlob.AllocPiece(Elrevia.Delphi.Units.System.GetMetaFromObject(this) as OraCompressedBlobFactory, ref Piece, PieceSize);
        }

      }
      FNeedReadLob = false;
      FCached = true;
    }
    
    public unsafe OraCompressedBlob(IntPtr ASvcCtx) : base(false)
    {
      // The cell starts at zero, so hLobLocator reads as "not allocated" until AllocLob or a
      // setter fills it.
      phLobLocator = Marshal.AllocHGlobal(sizeof(IntPtr));
      Marshal.WriteIntPtr(phLobLocator, (IntPtr) 0);
      OCISvcCtx = ASvcCtx;
      FCached = true;
      FCharsetForm = 0;
    }
    
    public override void Dispose()
    {
      // Guarded so that a second Dispose does not free the unmanaged cell twice; the LOB is
      // released before its cell.
      if (!Disposed_)
      {
        FreeLob();
        Marshal.FreeHGlobal(phLobLocator);
        base.Dispose();
        Disposed_ = true;
      }
    }
    
    public virtual void AllocLob()
    {
      IntPtr tmpLobLocator = (IntPtr) 0;
      if (hLobLocator == IntPtr.Zero)
      {
        // Starts the client library on demand, because a descriptor cannot be allocated before
        // that.
        if (!OraCall.OCIInited)
          Devart.Odac.Units.OraClasses.OCIInit();
        tmpLobLocator = hLobLocator;
        Check(OraCall.OCIDescriptorAlloc(hOCIEnv, ref tmpLobLocator, 50, 0, IntPtr.Zero));
        hLobLocator = tmpLobLocator;
        FNativeHandle = true;
      }
    }
    
    /// <summary>
    /// A temporary LOB is freed on the server only when this object owns the descriptor. In every
    /// case the locator is zeroed and the cached charset form is reset for the next locator.
    /// </summary>
    public override void FreeBlob()
    {
      if (hLobLocator != IntPtr.Zero && FNativeHandle && IsTemporary() != (Elrevia.Delphi.LongBool) 0)
        FreeTemporary();
      if (hLobLocator != IntPtr.Zero)
      {
        if (FNativeHandle)
          Check(OraCall.OCIDescriptorFree(hLobLocator, 50));
        hLobLocator = IntPtr.Zero;
        FCharsetForm = 0;
        FNativeHandle = false;
      }
    }
    
    public void FreeLob()
    {
      FreeBlob();
    }
    
    public override void Disconnect()
    {
      FreeBlob();
    }
    
    public void Init()
    {
      int Enable = 0;
      // Sets one attribute on the locator to 0 through OCIAttrSet2 and reports failure through
      // Check.
      Check(OraCall.OCIAttrSet2(hLobLocator, 50, ref Enable, 0, 45, OraCall.hOCIError));
    }
    
    public void CreateTemporary(LobKind LobType)
    {
      byte OraType = (byte) 0;
      OraCall.CheckOCI81();
      FreeLob();
      // The OCI type code is the LobKind ordinal plus one. Codes 1 and 2 get charset form 1, and
      // any other code gets 2.
      OraType = (byte) (((int) LobType) + 1);
      // A national CLOB with a connection is created through PL/SQL instead of
      // OCILobCreateTemporary.
      if (LobType == LobKind.ltNClob && FConnection != null)
      {
        CreateTemporaryNClob(this);
      }
      else
      {
        AllocLob();
        Check(OraCall.OCILobCreateTemporary(FSvcCtx, OraCall.hOCIError, hLobLocator, 0, 0, OraType, 0, 10))
                      ;
      }
      FLobType = LobType;
      if (OraType == 2 || OraType == 1)
        FCharsetForm = 1;
      else
        FCharsetForm = 2;
    }
    
    /// <summary>
    /// Runs an anonymous block that creates a temporary national CLOB into a bound parameter, then
    /// takes that parameter's locator. Ownership moves to Self: the helper blob gives up the
    /// descriptor so its release leaves it alone.
    /// </summary>
    private static void CreateTemporaryNClob([In] OraCompressedBlob Self)
    {
      OraCommand qry = new OraCommand();
      try
      {
        qry.SetConnection(Self.FConnection);
        qry.SetProp(5, Elrevia.Vcl.VariantHelper.op_Implicit(false));
        qry.SetSQL("begin dbms_lob.createtemporary(:TempClob, False); end;");
        OraCompressedBlob TempClob;
        OraParam p = (OraParam) (object) (qry.Params[0]);
        p.SetDataType(103);
        p.SetParamType(Devart.Dac.TParamDirection.pdInput);
        p.SetNational(true);
        TempClob = new OraCompressedBlob(IntPtr.Zero);
        p.SetObject(TempClob);
        TempClob.Release();
        qry.Execute(1);
        // Assigning the locator marks it as not owned, so ownership is claimed again two lines
        // later.
        Self.OCILobLocator = TempClob.hLobLocator;
        TempClob.FNativeHandle = false;
        Self.FNativeHandle = true;
      }
      finally
      {
        qry.Free();
      }
    }
    
    public void FreeTemporary()
    {
      // The server-side temporary is freed only if the locator is initialized; the local
      // descriptor is released in either case.
      if (IsTemporary() != (Elrevia.Delphi.LongBool) 0 && IsInit())
        Check(OraCall.OCILobFreeTemporary(FSvcCtx, OraCall.hOCIError, hLobLocator));
      FreeLob();
    }
    
    public Elrevia.Delphi.LongBool IsTemporary()
    {
      Elrevia.Delphi.LongBool result = new Elrevia.Delphi.LongBool();
      Check(OraCall.OCILobIsTemporary(hOCIEnv, OraCall.hOCIError, hLobLocator, ref result));
      return result;
    }
    
    /// <summary>
    /// Raises if no locator is allocated, rather than returning false.
    /// </summary>
    public bool IsInit()
    {
      bool result = false;
      CheckAlloc();
      int ret = 0;
      Check(OraCall.OCILobLocatorIsInit(hOCIEnv, OraCall.hOCIError, hLobLocator, ref ret));
      result = ret != 0;
      return result;
    }
    
    public uint LengthLob()
    {
      uint result = 0;
      CheckAlloc();
      CheckSession();
      if (IsInit())
      {
        uint Value = 0;
        Check(OraCall.OCILobGetLength(FSvcCtx, OraCall.hOCIError, hLobLocator, ref Value));
        result = Value;
        // A zero length or an uninitialized locator means nothing is left to load, so FNeedReadLob
        // is cleared.
        if (result == 0)
          FNeedReadLob = false;
      }
      else
      {
        result = 0;
        FNeedReadLob = false;
      }
      return result;
    }
    
    public void EnableBuffering()
    {
      CheckAlloc();
      CheckSession();
      Check(OraCall.OCILobEnableBuffering(FSvcCtx, OraCall.hOCIError, hLobLocator));
    }
    
    public void DisableBuffering()
    {
      CheckAlloc();
      CheckSession();
      Check(OraCall.OCILobDisableBuffering(FSvcCtx, OraCall.hOCIError, hLobLocator));
    }
    
    public void ReadLob()
    {
      Devart.Dac.PPieceHeader pp = ((Devart.Dac.PPieceHeader) (IntPtr) 0);
      ReadLob(ref pp);
    }
    
    public unsafe void WriteLob()
    {
      byte CheckChar = 0;
      uint Size = 0;
      uint WrittenSize = 1;
      ushort CsId = 0;
      CheckAlloc();
      CheckSession();
      CheckInit();
      CheckCharSetForm();
      // The server LOB is first cut to zero length, so data the cache no longer holds does not
      // remain after the write.
      Check(OraCall.OCILobTrim(FSvcCtx, OraCall.hOCIError, hLobLocator, 0));
      Devart.Dac.PPieceHeader Piece = FirstPiece();
      while (Piece != (Devart.Dac.PPieceHeader) (IntPtr) 0)
      {
        Size = (uint) Piece.Used;
        // With the Oci80 call style and non-Unicode character data, a trailing zero byte in a
        // piece is not sent.
        if (OraCall.PossibleOCICallStyles == CallStyleFlags.Oci80 && FLobType != LobKind.ltBlob && !FIsUnicode)
        {
          CheckChar = Marshal.ReadByte((IntPtr) Piece, sizeof(Devart.Dac.TPieceHeader) + (int) Size - 1);
          if (CheckChar == 0)
            Size = Size - 1;
        }
        uint amt = 0;
        // Unicode character LOBs count in characters, so 200 bytes become an amount of 100; binary
        // LOBs count in bytes.
        if (FIsUnicode)
        {
          CsId = 1000;
          if (FLobType != LobKind.ltBlob)
            amt = Size / CharSize();
          else
            amt = Size;
        }
        else
        {
          // Non-Unicode character data is rejected in a Unicode environment.
          if ((FLobType != LobKind.ltBlob) && FUnicodeEnv)
            throw new Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(OraConsts), "Devart.Odac.OraConsts:SClobMustBeUnicode"));
          CsId = 0;
          amt = Size;
        }

        Check(OraCall.OCILobWrite(FSvcCtx, OraCall.hOCIError, hLobLocator, ref amt, WrittenSize, MemUtils.PtrOffset(Piece, sizeof(Devart.Dac.TPieceHeader)), Size, 0, IntPtr.Zero, IntPtr.Zero, CsId, (byte) FCharsetForm))
                    ;
        Piece = Piece.Next;
        // The write offset starts at 1 and advances by the amount the server reports, so the
        // pieces land back to back.
        WrittenSize = WrittenSize + amt;
      }
    }
    
    /// <summary>
    /// When not cached, reads straight from the server into Dest at the 1-based offset Position + 1
    /// and returns the byte count. Otherwise it reads from the loaded pieces.
    /// </summary>
    public override uint Read(uint Position, uint Count, IntPtr Dest)
    {
      uint rCount = 0;
      uint lCount = 0;
      uint Value = 0;
      ushort CsId = 0;
      rCount = 0;
      if (!Cached)
      {
        CheckAlloc();
        CheckSession();
        if (IsInit())
        {
          int rlen = 0;
          lCount = Count;
          CheckCharSetForm();
          // A Count of 0 means the whole LOB: the server length is the amount and Size is the
          // buffer length.
          if (lCount == 0)
            lCount = LengthLob();
          if (Count == 0)
            Count = Size;
          if (FIsUnicode)
            CsId = 1000;
          else
            CsId = 0;
          long alen = 0;
          if (OraCall.OCIVersion >= 10000)
          {
            long olen = 0;
            alen = lCount;
            olen = lCount;
            rlen = OraCall.OCILobRead2(FSvcCtx, OraCall.hOCIError, hLobLocator, ref alen, ref olen, Position + 1, Dest, Count, 1, IntPtr.Zero, IntPtr.Zero, CsId, (byte) FCharsetForm);
            lCount = (uint) olen;
            rCount = (uint) alen;
          }
          else
          {
            Value = Position + 1;
            rlen = OraCall.OCILobRead(FSvcCtx, OraCall.hOCIError, hLobLocator, ref lCount, Value, Dest, Count, IntPtr.Zero, IntPtr.Zero, CsId, (byte) FCharsetForm);
            // The older call returns characters, so the byte count is scaled by CharSize.
            rCount = lCount * CharSize();
          }
          if (rlen != 99)
            Check(rlen);
        }
      }
      else
        rCount = base.Read(Position, Count, Dest);
      return rCount;
    }
    
    public override void Write(uint Position, uint Count, IntPtr Source)
    {
      // Switching caching on first ensures the write goes to the in-memory pieces that WriteLob
      // later sends.
      Cached = true;
      base.Write(Position, Count, Source);
    }
    
    public override void Clear()
    {
      // Clearing the flag keeps emptied content from being loaded back from the server.
      FNeedReadLob = false;
      base.Clear();
    }
    
    public override void Truncate(uint NewSize)
    {
      // Truncating to zero needs no server data; any other size loads the LOB first, so the cut
      // keeps the real leading bytes.
      if (NewSize == 0)
        FNeedReadLob = false;
      else
        CheckValue();
      base.Truncate(NewSize);
    }
    
    [Browsable(false)]
    public IntPtr OCISvcCtx
    {
      get
      {
        return FSvcCtx;
      }
      
      [param: In]
      set
      {
        SetOCISvcCtx(value);
      }
    }
    
    [Browsable(false)]
    public OraConnection Connection
    {
      get
      {
        return FConnection;
      }
      
      [param: In]
      set
      {
        SetConnection(value);
      }
    }
    
    [Browsable(false)]
    public IntPtr OCILobLocator
    {
      get
      {
        return GetOCILobLocator();
      }
      
      set
      {
        SetOCILobLocator(value);
      }
    }
    
    [Browsable(false)]
    public IntPtr OCILobLocatorPtr
    {
      get
      {
        return GetOCILobLocatorPtr();
      }
    }
    
    [Browsable(false)]
    public bool Cached
    {
      get
      {
        return FCached;
      }
      
      [param: In]
      set
      {
        SetCached(value);
      }
    }
    
    [Browsable(false)]
    public LobKind LobType
    {
      get
      {
        return FLobType;
      }
      
      set
      {
        FLobType = value;
      }
    }
  }
  
}
#pragma warning restore 168, 219, 109, 162
