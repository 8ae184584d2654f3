/*
 * TOraLob keeps an OCI LOB locator in a pointer-sized unmanaged cell (phLobLocator) and moves the
 * LOB's contents between the server and the in-memory piece list it inherits. A locator is either
 * allocated lazily by AllocLob and owned, or adopted through OCILobLocator; FreeBlob releases it,
 * first freeing a temporary LOB it owns. ReadLob loads the whole LOB into FData, and WriteLob
 * trims the server LOB and writes every piece back in order. FNeedReadLob marks the buffer as not
 * yet loaded, so CheckValue, GetSize and Truncate fetch it on demand. Every OCI status goes
 * through Check, and FSvcCtx and hOCIEnv must be set through OCISvcCtx or Connection before any
 * call.
 */
namespace Devart.Odac {
	using System;
	using System.Runtime.InteropServices;
	using System.ComponentModel;
	using Elrevia.Delphi;
	using Elrevia.Vcl;

	[Elrevia.Delphi.TUnitName("Devart.Odac.OraClassesUni")]
	public partial class TOraLob : Devart.Dac.TCompressedBlob {

	#region Fields

		/// <summary>
		/// Only SetConnection sets this, and CreateTemporary needs it non-null to take the PL/SQL
		/// route for national LOBs.
		/// </summary>
		internal Devart.Odac.TOCIConnection FConnection;
		/// <summary>
		/// Service context for every server call; CheckSession raises while it is zero.
		/// </summary>
		internal IntPtr FSvcCtx;
		/// <summary>
		/// Address of the unmanaged cell that holds the locator. It is allocated in the constructor
		/// and freed in Dispose, and its address stays the same while the locator inside changes,
		/// so OCILobLocatorPtr can hand it to OCI to fill in.
		/// </summary>
		internal IntPtr phLobLocator;
		/// <summary>
		/// Filled from the service context by SetOCISvcCtx; used for descriptor allocation and the
		/// locator queries.
		/// </summary>
		internal IntPtr hOCIEnv;
		internal bool FUnicodeEnv;
		/// <summary>
		/// True only when this object allocated the descriptor, through AllocLob or
		/// CreateTemporaryNClob, so FreeBlob frees it. Adopted locators are only forgotten.
		/// </summary>
		internal bool FNativeHandle;
		internal bool FCached;
		/// <summary>
		/// Zero means not yet queried; CheckCharSetForm fills it once, and FreeBlob resets it so
		/// the next locator is queried again.
		/// </summary>
		internal int FCharsetForm;
		internal Devart.Odac.TLobType FLobType;
		internal byte FCharLength;
		/// <summary>
		/// True when the buffered pieces do not yet hold the server data and must be loaded before
		/// use.
		/// </summary>
		protected internal bool FNeedReadLob;

	#endregion

	#region Utils

		/// <summary>
		/// Allocates a descriptor on first access, so the getter returns an allocated locator
		/// rather than zero.
		/// </summary>
		internal IntPtr GetOCILobLocator() {
		IntPtr __result = IntPtr.Zero;
			if (hLobLocator == IntPtr.Zero) 
				AllocLob();
			__result = hLobLocator;
			return __result;
		}

		internal IntPtr GethOCILobLocator() {
		IntPtr __result = IntPtr.Zero;
			// Reads through the cell, so this is valid only between the constructor and Dispose.
			__result = Marshal.ReadIntPtr(phLobLocator);
			return __result;
		}

		internal void SethOCILobLocator(IntPtr Value) {
			Marshal.WriteIntPtr(phLobLocator, Value);
		}

		/// <summary>
		/// The current locator is freed first, which also drops a temporary LOB this object owns. A
		/// non-zero adopted handle is marked as not owned; for zero the flag is left as FreeBlob
		/// set it, which is false.
		/// </summary>
		internal void SetOCILobLocator(IntPtr Value) {
			FreeLob();
			hLobLocator = Value;
			if (hLobLocator != IntPtr.Zero) 
				FNativeHandle = false;
		}

		/// <summary>
		/// Ensures a locator exists, then returns the cell's address rather than the locator
		/// itself.
		/// </summary>
		internal IntPtr GetOCILobLocatorPtr() {
		IntPtr __result = IntPtr.Zero;
			if (hLobLocator == IntPtr.Zero) 
				AllocLob();
			__result = phLobLocator;
			return __result;
		}

		/// <summary>
		/// Turning caching off while pieces exist discards them and marks the LOB for re-reading.
		/// Turning it on loads nothing.
		/// </summary>
		internal void SetCached([System.Runtime.InteropServices.InAttribute] bool Value) {
			if (FCached != Value) {
				if (!Value && (IntPtr)FirstPiece() != IntPtr.Zero) {
					FData.Clear();
					FNeedReadLob = true;
	}
				FCached = Value;
	}
		}

		/// <summary>
		/// FConnection is cleared here, which is why SetConnection assigns it afterwards. With a
		/// zero context FUnicodeEnv ends false and hOCIEnv keeps its old value.
		/// </summary>
		internal void SetOCISvcCtx([System.Runtime.InteropServices.InAttribute] IntPtr Value) {
			FConnection = null;
			FSvcCtx = Value;
			FUnicodeEnv = false;
			if (FSvcCtx != IntPtr.Zero) {
				// hOCIEnv is converted to a pointer for OCIAttrGet1 to write into, and copied back
				// in the finally block so the field is updated even when Check throws.
				IntPtr EnvPtr = Devart.Dac.Units.MemUtils.OrdinalToPtr(ref hOCIEnv);
				try {
					Check(global::Devart.Odac.Units.OraCallUni.OCIAttrGet1.Invoke(FSvcCtx, 
						3, EnvPtr, IntPtr.Zero, 5, Devart.Odac.Units.OraCallUni.hOCIError));
				}
				finally {
					Devart.Dac.Units.MemUtils.PtrToOrdinal(EnvPtr, ref hOCIEnv);
				}
				FUnicodeEnv = Devart.Odac.Units.OraCallUni.IsUnicodeEnv(hOCIEnv, Devart.Odac.Units.OraCallUni.hOCIError);
			}
		}

		/// <summary>
		/// A null value keeps the previous service context and only clears the connection.
		/// </summary>
		internal void SetConnection([System.Runtime.InteropServices.InAttribute] Devart.Odac.TOCIConnection Value) {
			if (Value != null)
				SetOCISvcCtx(Value.hSvcCtx);
			FConnection = Value;
		}

		internal IntPtr hLobLocator {
			set { SethOCILobLocator(value); }
			get { return GethOCILobLocator();}
		}

	#endregion

	#region Implementation

		/// <summary>
		/// Any non-zero status raises through OraError, with the Unicode mode of the environment.
		/// </summary>
		protected internal void Check(int Status) {
			if (Status != 0) 
				Devart.Odac.Units.OraCallUni.OraError(Status, FUnicodeEnv, Devart.Odac.Units.OraCallUni.hOCIError);
		}

		/// <summary>
		/// Loads the server data before the base class touches the buffer.
		/// </summary>
		protected internal override void CheckValue() {
			if (FNeedReadLob) 
				ReadLob();
		}

		/// <summary>
		/// While the data is not loaded, the size is the server length times CharSize; for example,
		/// 10 characters in Unicode mode give 20 bytes. When FCharLength is above 1 outside Unicode
		/// mode that product would not give bytes, so the LOB is read first and the buffered size
		/// is used.
		/// </summary>
		protected internal override uint GetSize() {
		uint __result = 0u;
			if (FNeedReadLob && FCharLength > 1 && !FIsUnicode) 
				ReadLob();
			if (FNeedReadLob) 
				__result = LengthLob() * CharSize();
			else
				__result = base.GetSize();
			return __result;
		}

		protected internal void CheckAlloc() {
			if (hLobLocator == IntPtr.Zero) 
				Devart.Odac.Units.OraErrorUni.RaiseError(Elrevia.Delphi.Units.System.LoadResourceString(typeof(Devart.Odac.Units.OraConstsUni), "Devart.Odac.OraConstsUni:SLobNotAllocatted"));
		}

		protected internal void CheckSession() {
			if (FSvcCtx == IntPtr.Zero) 
				Devart.Odac.Units.OraErrorUni.RaiseError(Elrevia.Delphi.Units.System.LoadResourceString(typeof(Devart.Odac.Units.OraConstsUni), "Devart.Odac.OraConstsUni:SSvcCtxNotDefined"));
		}

		protected internal void CheckInit() {
			if (!IsInit()) 
				Devart.Odac.Units.OraErrorUni.RaiseError(Elrevia.Delphi.Units.System.LoadResourceString(typeof(Devart.Odac.Units.OraConstsUni), "Devart.Odac.OraConstsUni:SLobNotInited"));
		}

		/// <summary>
		/// Runs OCILobCharSetForm only while FCharsetForm is 0. A form of 2 also switches FLobType
		/// to ltNClob.
		/// </summary>
		protected internal void CheckCharSetForm() {
		byte CharSetForm = 0;
			if (FCharsetForm == 0) {
				Check(global::Devart.Odac.Units.OraCallUni.OCILobCharSetForm.Invoke(hOCIEnv, Devart.Odac.Units.OraCallUni.hOCIError, hLobLocator, 
					ref CharSetForm));
				FCharsetForm = CharSetForm;
				if (CharSetForm == 2 /* sqlcs_nchar */) 
					FLobType = Devart.Odac.TLobType.ltNClob;
			}
		}

		/// <summary>
		/// Bytes per character: 2 in Unicode mode, 1 otherwise.
		/// </summary>
		protected internal virtual byte CharSize() {
		byte __result = 0;
			__result = 1;
			if (FIsUnicode) 
				__result = 2;
			return __result;
		}

		/// <summary>
		/// Loads the whole LOB into FData chunk by chunk. A caller-supplied SharedPiece receives
		/// the first chunk. If it is less than half full, the data is copied to a piece of exactly
		/// that size and the buffer stays with the caller. Otherwise the buffer itself is appended
		/// and SharedPiece is set to zero to show it was taken. An uninitialized locator leaves
		/// FData empty but still marks the LOB loaded and cached.
		/// </summary>
		protected internal unsafe void ReadLob(ref Devart.Dac.PPieceHeader SharedPiece) {
		Devart.Dac.PPieceHeader Piece = new Devart.Dac.PPieceHeader();
		Devart.Dac.PPieceHeader NewPiece = new Devart.Dac.PPieceHeader();
			CheckAlloc();
			CheckSession();
			FData.Clear();
			int Status = 0;
		ushort Csid;
			// For OCILobRead2 this argument is 1 on the first call and 2 on every later pass
			// through the loop.
			byte CsFormFirst = 1;
			if (IsInit()) {
			int ByteAmount = 0;
				CheckCharSetForm();
				if ((IntPtr)SharedPiece == IntPtr.Zero)
					Devart.Dac.TBlob.AllocPiece((object)Elrevia.Delphi.Units.System.GetClassReference(this) as TOraLob.LobOwner, ref Piece, PieceSize);
				else
					Piece = SharedPiece;
				while (true) {
				uint Amount;
					try {
						Amount = (uint)ByteAmount;
						if (FIsUnicode) 
							Csid = 1000;
						else
							Csid = 0;
						if (Devart.Odac.Units.OraCallUni.OCIVersion >= 10000) {
							long byte_amtp = Amount;
							long char_amtp = Amount;
							Status = global::Devart.Odac.Units.OraCallUni.OCILobRead2.Invoke(FSvcCtx, 
								Devart.Odac.Units.OraCallUni.hOCIError, 
								hLobLocator, 
								ref byte_amtp, 
								ref char_amtp, 
								1L, 
								Devart.Dac.Units.MemUtils.PtrOffset((IntPtr)Piece, sizeof(Devart.Dac.TPieceHeader)), 
								PieceSize, 
								CsFormFirst, 
								IntPtr.Zero, IntPtr.Zero, 
								Csid, 
								(byte)FCharsetForm);
							CsFormFirst = 2;
							// The newer call reports its result in bytes, so it is stored directly
							// as the piece's used length.
							Piece.Used = (int)byte_amtp;
							Amount = (uint)byte_amtp;
						}
						else {
							Status = global::Devart.Odac.Units.OraCallUni.OCILobRead.Invoke(FSvcCtx, 
								Devart.Odac.Units.OraCallUni.hOCIError, 
								hLobLocator, 
								ref Amount, 
								1, 
								Devart.Dac.Units.MemUtils.PtrOffset((IntPtr)Piece, sizeof(Devart.Dac.TPieceHeader)), 
								(uint)PieceSize, IntPtr.Zero, IntPtr.Zero, Csid, 
								(byte)FCharsetForm);
							// The older call's amount is scaled by CharSize for character LOBs;
							// for example, 100 characters in Unicode mode give Used 200.
							if (FLobType == Devart.Odac.TLobType.ltBlob) 
								Piece.Used = (int)Amount;
							else
								Piece.Used = (int)(Amount * CharSize());
						}
						// A status of 99 is not raised. The loop goes on reading into a new piece
						// until a call returns 0.
						if (Status != 99) 
							Check(Status);
					}
					catch {
						// Only a piece this method allocated is freed on failure; the shared
						// buffer remains the caller's.
						if ((IntPtr)Piece != (IntPtr)SharedPiece)
							FreePiece(Piece);
						throw;
					}
					// A zero amount ends the read without appending. This path returns before
					// FCached is set.
					if (Amount == 0) {
						if ((IntPtr)Piece != (IntPtr)SharedPiece)
							FreePiece(Piece);
						FNeedReadLob = false;
						return;
					}
					if (Piece == SharedPiece) {
						// For example, a 64 KB shared piece holding 10 KB is copied into a new 10
						// KB piece.
						if (Piece.Used < Piece.Size / 2) {
							Devart.Dac.TBlob.AllocPiece((object)Elrevia.Delphi.Units.System.GetClassReference(this) as TOraLob.LobOwner, ref NewPiece, Piece.Used);
							Devart.Dac.Units.MemUtils.CopyBuffer(Devart.Dac.Units.MemUtils.PtrOffset((IntPtr)Piece, sizeof(Devart.Dac.TPieceHeader)), Devart.Dac.Units.MemUtils.PtrOffset((IntPtr)NewPiece, sizeof(Devart.Dac.TPieceHeader)), Piece.Used);
							NewPiece.Used = Piece.Used;
							Piece = NewPiece;
						}
						else
							SharedPiece = (Devart.Dac.PPieceHeader)IntPtr.Zero;
					}
					else {
						// Pieces owned here are shrunk by CompressPiece instead of being copied.
						if (Piece.Used < Piece.Size / 2) 
							CompressPiece(ref Piece);
					}
					AppendPiece(Piece);
					if (Status == 0) 
						break;
					Devart.Dac.TBlob.AllocPiece((object)Elrevia.Delphi.Units.System.GetClassReference(this) as TOraLob.LobOwner, ref Piece, PieceSize);
				}
			}
			FNeedReadLob = false;
			FCached = true;
		}

	#endregion

	#region Constructors

		/// <summary>
		/// Runs the unit class constructor before this type is used.
		/// </summary>
		static TOraLob() { System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Odac.Units.OraClassesUni).TypeHandle); }

		/// <summary>
		/// The cell starts at zero, so no locator exists until AllocLob or an assignment. Setting
		/// OCISvcCtx loads the environment handle.
		/// </summary>
		public unsafe TOraLob(IntPtr ASvcCtx) : base(false) {
			phLobLocator = Marshal.AllocHGlobal(sizeof(IntPtr));
			Marshal.WriteIntPtr(phLobLocator, IntPtr.Zero);
			OCISvcCtx = ASvcCtx;
			FCached = true;
			FCharsetForm = 0;
		}

	#endregion

	#region Destructors

		/// <summary>
		/// FreeLob must run before the cell is freed, because hLobLocator reads through it.
		/// </summary>
		public override void Dispose() {
			if (!Disposed_) {
				unsafe {
					FreeLob();
					
					Marshal.FreeHGlobal(phLobLocator);
				}
				base.Dispose();
				Disposed_ = true;
			}
		}

	#endregion

	#region Methods

		/// <summary>
		/// Initializes OCI on first use and allocates the descriptor from hOCIEnv, marking it as
		/// owned.
		/// </summary>
		public virtual void AllocLob() {
			if (hLobLocator == IntPtr.Zero) {
				if (!Devart.Odac.Units.OraCallUni.OCIInited) 
					Devart.Odac.Units.OraClassesUni.OCIInit();
			IntPtr Data = hLobLocator;
				Check(global::Devart.Odac.Units.OraCallUni.OCIDescriptorAlloc.Invoke(hOCIEnv, ref Data, /* OCI_DTYPE_LOB */ 50, 0, IntPtr.Zero));
			hLobLocator = Data;
				FNativeHandle = true;
			}
		}

		public override void FreeBlob() {
			// A temporary LOB this object owns is freed on the server first. FreeTemporary then
			// re-enters here through FreeLob.
			if (hLobLocator != IntPtr.Zero && FNativeHandle && IsTemporary() != (Elrevia.Delphi.LongBool)0)
				FreeTemporary();
			if (hLobLocator != IntPtr.Zero) {
				if (FNativeHandle) 
					Check(global::Devart.Odac.Units.OraCallUni.OCIDescriptorFree.Invoke(hLobLocator, /* OCI_DTYPE_LOB */ 50));
				hLobLocator = IntPtr.Zero;
				FCharsetForm = 0;
				FNativeHandle = false;
			}
		}

		public void FreeLob() {
			FreeBlob();
		}

		public override void Disconnect() {
			FreeBlob();
		}

		/// <summary>
		/// Sets the empty-LOB attribute to 0 on the locator. There is no CheckAlloc, so a locator
		/// must already exist.
		/// </summary>
		public void Init() {
			int si = 0;
			Check(global::Devart.Odac.Units.OraCallUni.OCIAttrSet2.Invoke(hLobLocator, /* OCI_DTYPE_LOB */ 50, ref si, 0, 
				/* OCI_ATTR_LOBEMPTY */ 45, Devart.Odac.Units.OraCallUni.hOCIError));
		}

		/// <summary>
		/// The charset form is the enum ordinal plus one, so ordinals 0 and 1 give forms 1 and 2,
		/// both ending with FCharsetForm 1, and any higher ordinal ends with 2. A national LOB with
		/// a connection is created through PL/SQL; otherwise OCILobCreateTemporary is used on a
		/// fresh locator.
		/// </summary>
		public void CreateTemporary(Devart.Odac.TLobType LobType) {
			Devart.Odac.Units.OraCallUni.CheckOCI81();
			FreeLob();
		byte CharsetForm = (byte)(((byte)LobType) + 1);
			if (LobType == Devart.Odac.TLobType.ltNClob && FConnection != null) {
				CreateTemporaryNClob(this);
			}
			else {
				AllocLob();
				Check(global::Devart.Odac.Units.OraCallUni.OCILobCreateTemporary.Invoke(FSvcCtx, Devart.Odac.Units.OraCallUni.hOCIError, hLobLocator, 0, 0, CharsetForm, 0, 
					10));
			}
			FLobType = LobType;
			if (CharsetForm == 2 || CharsetForm == 1) 
				FCharsetForm = 1 /* SQLCS_IMPLICIT */;
			else
				FCharsetForm = 2 /* SQLCS_NCHAR */;
		}

		/// <summary>
		/// The server-side free happens only for an initialized temporary LOB, but the locator is
		/// always released.
		/// </summary>
		public void FreeTemporary() {
			if (IsTemporary() != (Elrevia.Delphi.LongBool)0 && IsInit())
				Check(global::Devart.Odac.Units.OraCallUni.OCILobFreeTemporary.Invoke(FSvcCtx, Devart.Odac.Units.OraCallUni.hOCIError, hLobLocator));
			FreeLob();
		}

		public Elrevia.Delphi.LongBool IsTemporary() {
		Elrevia.Delphi.LongBool __result = new Elrevia.Delphi.LongBool();
		Elrevia.Delphi.LongBool Data = new Elrevia.Delphi.LongBool();
			Check(global::Devart.Odac.Units.OraCallUni.OCILobIsTemporary.Invoke(hOCIEnv, Devart.Odac.Units.OraCallUni.hOCIError, hLobLocator, ref Data));
			__result = Data;
			return __result;
		}

		/// <summary>
		/// Raises if no locator is allocated, then asks OCI whether the locator points at a LOB.
		/// </summary>
		public bool IsInit() {
		bool __result = false;
		int Ordinary = 0;
			CheckAlloc();
			Check(global::Devart.Odac.Units.OraCallUni.OCILobLocatorIsInit.Invoke(hOCIEnv, Devart.Odac.Units.OraCallUni.hOCIError, hLobLocator, ref Ordinary));
			__result = Ordinary != 0;
			return __result;
		}

		/// <summary>
		/// A zero length or an uninitialized locator clears FNeedReadLob, since there is nothing to
		/// load.
		/// </summary>
		public uint LengthLob() {
		uint __result = 0u;
		uint Data = 0u;
			CheckAlloc();
			CheckSession();
			if (IsInit()) {
				Check(global::Devart.Odac.Units.OraCallUni.OCILobGetLength.Invoke(FSvcCtx, Devart.Odac.Units.OraCallUni.hOCIError, hLobLocator, ref Data));
				__result = Data;
				if (__result == 0) 
					FNeedReadLob = false;
			}
			else {
				__result = 0;
				FNeedReadLob = false;
			}
			return __result;
		}

		public void EnableBuffering() {
			CheckAlloc();
			CheckSession();
			Check(global::Devart.Odac.Units.OraCallUni.OCILobEnableBuffering.Invoke(FSvcCtx, Devart.Odac.Units.OraCallUni.hOCIError, hLobLocator));
		}

		public void DisableBuffering() {
			CheckAlloc();
			CheckSession();
			Check(global::Devart.Odac.Units.OraCallUni.OCILobDisableBuffering.Invoke(FSvcCtx, Devart.Odac.Units.OraCallUni.hOCIError, hLobLocator));
		}

		public void ReadLob() {
		Devart.Dac.PPieceHeader SharedPiece = (Devart.Dac.PPieceHeader)IntPtr.Zero;
			ReadLob(ref SharedPiece);
		}

		/// <summary>
		/// Trims the server LOB to zero, then writes the pieces in list order. LocAmt is the
		/// 1-based write offset and advances by the amount OCI reports for each piece.
		/// </summary>
		public unsafe void WriteLob() {
			CheckAlloc();
			CheckSession();
			CheckInit();
			CheckCharSetForm();
			Check(global::Devart.Odac.Units.OraCallUni.OCILobTrim.Invoke(FSvcCtx, Devart.Odac.Units.OraCallUni.hOCIError, hLobLocator, 0));
		uint Amount;
		uint LocAmt;
		ushort Csid;
		byte LastByte;
			Devart.Dac.PPieceHeader Piece = FirstPiece();
			LocAmt = 1;
			while ((IntPtr)Piece != IntPtr.Zero) {
				Amount = (uint)Piece.Used;
				// In the OCI80 call style, a trailing zero byte is dropped from each piece of a
				// non-Unicode character LOB.
				if (Devart.Odac.Units.OraCallUni.PossibleOCICallStyles == Devart.Odac.TOCICallStyleSet.OCI80 && FLobType != Devart.Odac.TLobType.ltBlob && !FIsUnicode) {
					LastByte = Marshal.ReadByte((IntPtr)Piece, sizeof(Devart.Dac.TPieceHeader) + (int)Amount - 1);
					if (LastByte == 0) 
						Amount = Amount - 1;
				}
	uint CharAmtp;
				// For a Unicode character LOB, a 200-byte piece is sent as 100 characters, so the
				// next write starts 100 positions later.
				if (FIsUnicode) {
					Csid = 1000;
					if (FLobType != Devart.Odac.TLobType.ltBlob)
						CharAmtp = Amount / CharSize();
					else
						CharAmtp = Amount;
				}
				else {
					if (FLobType != Devart.Odac.TLobType.ltBlob && FUnicodeEnv) 
						throw new System.Exception(Elrevia.Delphi.Units.System.LoadResourceString(typeof(Devart.Odac.Units.OraConstsUni), "Devart.Odac.OraConstsUni:SClobMustBeUnicode"));
					Csid = 0;
					 CharAmtp = Amount;
				}
				Check(global::Devart.Odac.Units.OraCallUni.OCILobWrite.Invoke(FSvcCtx, Devart.Odac.Units.OraCallUni.hOCIError, 
					hLobLocator, ref CharAmtp, LocAmt, Devart.Dac.Units.MemUtils.PtrOffset((IntPtr)Piece, sizeof(Devart.Dac.TPieceHeader)), 
					Amount, /* OCI_ONE_PIECE */ 0, IntPtr.Zero, IntPtr.Zero, Csid, 
					(byte)FCharsetForm));
				Piece = Piece.Next;
				LocAmt += CharAmtp;
			}
		}

		/// <summary>
		/// When not cached, reads straight from the server into Dest at offset Position+1. A Count
		/// of 0 requests the full LobLength, with Size as the buffer length. An uninitialized
		/// locator returns 0, and when cached the buffered data is read.
		/// </summary>
		public override uint Read(uint Position, uint Count, IntPtr Dest) {
		uint __result = 0u;
			if (!Cached) {
				CheckAlloc();
				CheckSession();
				if (IsInit()) {
				int Status;
				ushort Csid;
				uint EffCount = Count;
					CheckCharSetForm();
					if (EffCount == 0) 
						EffCount = LengthLob();
					if (Count == 0) 
						Count = Size;
					if (FIsUnicode) 
						Csid = 1000;
					else
						Csid = 0;
					if (Devart.Odac.Units.OraCallUni.OCIVersion >= 10000) {
						long byte_amtp = EffCount;
						long char_amtp = EffCount;
						Status = global::Devart.Odac.Units.OraCallUni.OCILobRead2.Invoke(FSvcCtx, Devart.Odac.Units.OraCallUni.hOCIError, hLobLocator, 
							ref byte_amtp, 
							ref char_amtp, 
							Position + 1, Dest, Count, 1, IntPtr.Zero, IntPtr.Zero, 
							Csid, 
							(byte)FCharsetForm);
						EffCount = (uint)char_amtp;
						// The newer call returns the byte count directly.
						__result = (uint)byte_amtp;
					}
					else {
						Status = global::Devart.Odac.Units.OraCallUni.OCILobRead.Invoke(FSvcCtx, Devart.Odac.Units.OraCallUni.hOCIError, hLobLocator, 
							ref EffCount, Position + 1, Dest, Count, IntPtr.Zero, IntPtr.Zero, 
							Csid, 
							(byte)FCharsetForm);
						// The older call returns an amount that is scaled by CharSize to bytes.
						__result = EffCount * CharSize();
					}
					if (Status != 99) 
						Check(Status);
				}
			}
			else
				__result = base.Read(Position, Count, Dest);
			return __result;
		}

		public override void Write(uint Position, uint Count, IntPtr Source) {
			// Caching is switched on first so the base class writes into the buffer;
			// SetCached(true) loads nothing.
			Cached = true;
			base.Write(Position, Count, Source);
		}

		public override void Clear() {
			FNeedReadLob = false;
			base.Clear();
		}

		/// <summary>
		/// Truncating to zero needs no server data; any other size loads the data first so the base
		/// class truncates real content.
		/// </summary>
		public override void Truncate(uint NewSize) {
			if (NewSize == 0)
				FNeedReadLob = false;
			else
				CheckValue();
			base.Truncate(NewSize);
		}

		/// <summary>
		/// Runs a PL/SQL block with a national LOB parameter bound to a temporary TOraLob, then
		/// moves the resulting locator into Self.
		/// </summary>
		private static void CreateTemporaryNClob([System.Runtime.InteropServices.InAttribute] TOraLob Self) {
		Devart.Odac.TOCICommand Command = new Devart.Odac.TOCICommand();
			try {
				Command.SetConnection(Self.FConnection);
				Command.SetProp(5, false);
				Command.SetSQL("begin dbms_lob.createtemporary(:TempClob, False); end;");
			TOraLob TempLob;
			Devart.Odac.TOraParamDesc Param = (Devart.Odac.TOraParamDesc)(object)Command.Params[0];
				Param.SetDataType((ushort)103);
				Param.SetParamType(Devart.Dac.TParamDirection.pdInput);
				Param.SetNational(true);
				TempLob = new TOraLob(IntPtr.Zero);
				Param.SetObject(TempLob);
				TempLob.Release();
				Command.Execute(1);
				// Adopting the locator frees Self's old one and clears FNativeHandle, so ownership
				// is set afterwards. TempLob's flag is cleared so its own cleanup leaves the
				// descriptor alive.
				Self.OCILobLocator = TempLob.hLobLocator;
				TempLob.FNativeHandle = false;
				Self.FNativeHandle = true;
			}
			finally {
				Command.Free();
			}
		}

	#endregion

	#region Properties

		[System.ComponentModel.Browsable(false)]
		public IntPtr OCISvcCtx {
			set { SetOCISvcCtx(value); }
			get { return FSvcCtx; }
		}

		[System.ComponentModel.Browsable(false)]
		public Devart.Odac.TOCIConnection Connection {
			set { SetConnection(value); }
			get { return FConnection; }
		}

		[System.ComponentModel.Browsable(false)]
		public IntPtr OCILobLocator {
			set { SetOCILobLocator(value); }
			get { return GetOCILobLocator(); }
		}

		[System.ComponentModel.Browsable(false)]
		public IntPtr OCILobLocatorPtr {
			get { return GetOCILobLocatorPtr(); }
		}

		[System.ComponentModel.Browsable(false)]
		public bool Cached {
			set { SetCached(value); }
			get { return FCached; }
		}

		[System.ComponentModel.Browsable(false)]
		public Devart.Odac.TLobType LobType {
			set { FLobType = value; }
			get { return FLobType; }
		}

	#endregion

		/// <summary>
		/// Factory whose single Instance is built in the static constructor and passed to
		/// AllocPiece when ReadLob allocates pieces.
		/// </summary>
		[global::System.CLSCompliant(false), global::System.Runtime.InteropServices.ComVisible(false)]
		public class LobOwner : Devart.Dac.TCompressedBlob.CompressedBlobFactory
		{
			public static new LobOwner Instance;
			public LobOwner()
			{
				FInstanceTypeHandle = typeof(TOraLob).TypeHandle;
				FClassParent = Devart.Dac.TCompressedBlob.CompressedBlobFactory.Instance;
			}
			static LobOwner()
			{
				Instance = new LobOwner();
				global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TOraLob).TypeHandle);
			}
		}
	}
}
