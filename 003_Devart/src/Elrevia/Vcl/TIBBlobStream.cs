/*
 * Keeps a whole database blob in one unmanaged buffer and serves stream reads, writes and seeks
 * from that buffer. Loading is lazy: the first Read, Write, Seek, LoadFromStream or SaveToStream
 * calls EnsureBlobInitialized, which either reads the stored blob in full through OpenBlob or
 * starts an empty one through CreateBlob, depending on Mode and the blob ID. Writes change only
 * the buffer and set FModified. FinalizeBlob, reached through CloseBlob, creates a new blob on the
 * server, writes the buffer into it and leaves the new ID in FBlobID. Changing the blob ID, Mode,
 * Database or Transaction clears FBlobInitialized, so the next access loads again, and every
 * client status code goes through Call.
 */
namespace Elrevia.Vcl
{
	[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.IBBlob")]
	public class TIBBlobStream : TStream, System.IDisposable
	{
		/// <summary>
		/// File mode passed to TFileStream by LoadFromFile.
		/// </summary>
		private const ushort fmOpenRead = 0x0000;

		/// <summary>
		/// File mode passed to TFileStream by SaveToFile.
		/// </summary>
		private const ushort fmCreate = 0xFFFF;

		internal TIBBase FBase;
		
		/// <summary>
		/// Unmanaged TGDS_QUAD holding the blob ID, with the high half at offset 0 and the low half
		/// at offset 4; client calls receive this address, and isc_create_blob2 writes the new ID
		/// into it.
		/// </summary>
		internal System.IntPtr FBlobID;
		
		internal int FBlobMaxSegmentSize;
		
		internal int FBlobNumSegments;
		
		internal int FBlobSize;
		
		internal short FBlobType;
		
		/// <summary>
		/// Unmanaged copy of the blob contents, FBlobSize bytes long, or Zero when the size is 0.
		/// </summary>
		internal System.IntPtr FBuffer;
		
		/// <summary>
		/// Set by EnsureBlobInitialized and cleared by the setters that change which blob is meant.
		/// </summary>
		internal bool FBlobInitialized;
		
		/// <summary>
		/// Unmanaged pointer-sized slot holding the client blob handle; its address is passed so
		/// open and create calls can fill it in, and a Zero value in it means no blob is open.
		/// </summary>
		internal System.IntPtr FHandle;
		
		internal TBlobStreamMode FMode;
		
		/// <summary>
		/// Set by Write and LoadFromStream, cleared by FinalizeBlob and Cancel.
		/// </summary>
		internal bool FModified;
		
		/// <summary>
		/// Byte offset used by Read and Write; Seek sets it without bounds checks.
		/// </summary>
		internal int FPosition;
		
		internal IGDSLibrary FGDSLibrary;
		
		protected internal bool Disposed_;
		
		/// <summary>
		/// Stores pending edits first, then closes any handle still open; a positive close status
		/// raises a database error.
		/// </summary>
		protected internal void CloseBlob()
		{
			FinalizeBlob();
			if (System.Runtime.InteropServices.Marshal.ReadIntPtr(this.FHandle) != System.IntPtr.Zero && this.Call(this.FGDSLibrary.isc_close_blob(Elrevia.Vcl.Units.IB.StatusVector(), this.FHandle), false) > 0)
			{
				Elrevia.Vcl.Units.IB.IBDataBaseError();
			}
		}
		
		/// <summary>
		/// Starts a new, empty blob: the ID is zeroed so that FinalizeBlob will create one, and the
		/// buffer is freed. Raises in bmRead mode.
		/// </summary>
		protected internal void CreateBlob()
		{
			CheckWritable();
			System.Runtime.InteropServices.Marshal.WriteInt32(this.FBlobID, 0);
			System.Runtime.InteropServices.Marshal.WriteInt32(this.FBlobID, 4, 0);
			Truncate();
		}
		
		/// <summary>
		/// Does its work once per blob identity. In bmReadWrite a zero ID, as after construction,
		/// means nothing is stored yet, so a new blob is started; any other ID is read in full.
		/// bmRead, and any mode other than the two handled, reads.
		/// </summary>
		protected internal void EnsureBlobInitialized()
		{
			if (!this.FBlobInitialized)
			{
				switch (this.FMode)
				{
					case TBlobStreamMode.bmWrite:
					{
						CreateBlob();
						break;
					}
					case TBlobStreamMode.bmReadWrite:
					{
						if (this.DBBlobID.gds_quad_high == 0 && this.DBBlobID.gds_quad_low == 0u)
						{
							CreateBlob();
						}
						else
						{
							OpenBlob();
						}
						break;
					}
					default:
					{
						OpenBlob();
						break;
					}
				}
			}
			FBlobInitialized = true;
		}
		
		/// <summary>
		/// Asks the client for the segment count, the largest segment, the total size and the type
		/// of the open blob, then sizes the buffer to the total.
		/// </summary>
		protected internal void GetBlobInfo()
		{
			int TotalSize = default;
			Elrevia.Vcl.Units.IBBlob.GetBlobInfo(this.FHandle, ref this.FBlobNumSegments, ref this.FBlobMaxSegmentSize, ref TotalSize, ref this.FBlobType);
			SetSize(TotalSize);
		}
		
		protected internal TIBDatabase GetDatabase()
		{
			TIBDatabase result;
			result = this.FBase.Database;
			return result;
		}
		
		protected internal System.IntPtr GetDBHandle()
		{
			System.IntPtr result;
			result = this.FBase.DBHandle;
			return result;
		}
		
		protected internal TIBTransaction GetTransaction()
		{
			TIBTransaction result;
			result = this.FBase.Transaction;
			return result;
		}
		
		protected internal System.IntPtr GetTRHandle()
		{
			System.IntPtr result;
			result = this.FBase.TRHandle;
			return result;
		}
		
		/// <summary>
		/// Opens the blob named by FBlobID, reads it whole into FBuffer and closes it again, so no
		/// handle stays open after loading.
		/// </summary>
		protected internal void OpenBlob()
		{
			CheckReadable();
			Call(this.FGDSLibrary.isc_open_blob2(Elrevia.Vcl.Units.IB.StatusVector(), this.DBHandle, this.TRHandle, this.FHandle, this.FBlobID, 0, System.IntPtr.Zero), true);
			try
			{
				GetBlobInfo();
				// Changes nothing here, since GetBlobInfo has already sized the buffer.
				SetSize(this.FBlobSize);
				Elrevia.Vcl.Units.IBBlob.ReadBlob(this.FHandle, this.FBuffer, this.FBlobSize);
			}
			catch (System.Exception E)
			{
				// On a failure after opening, the handle is closed with errors ignored so that the
				// first exception is the one rethrown; a wrapped non-Exception object is unwrapped
				// before it is recorded as the current exception.
				object ExceptionObject = E is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException) E).WrappedException : E;
				Elrevia.Delphi.Units.System.CurrentException = ExceptionObject;
				this.Call(this.FGDSLibrary.isc_close_blob(Elrevia.Vcl.Units.IB.StatusVector(), this.FHandle), false);
				throw;
			}
			this.Call(this.FGDSLibrary.isc_close_blob(Elrevia.Vcl.Units.IB.StatusVector(), this.FHandle), true);
		}
		
		/// <summary>
		/// Writes the high half at offset 0 and the low half at offset 4, the layout GetBlobID
		/// reads back through PtrToStructure, and forces a reload on the next access.
		/// </summary>
		protected internal void SetBlobID(TGDS_QUAD Value)
		{
			System.Runtime.InteropServices.Marshal.WriteInt32(this.FBlobID, Value.gds_quad_high);
			System.Runtime.InteropServices.Marshal.WriteInt32(this.FBlobID, 4, (int)Value.gds_quad_low);
			FBlobInitialized = false;
		}
		
		protected internal TGDS_QUAD GetBlobID()
		{
			TGDS_QUAD result;
			result = (TGDS_QUAD) System.Runtime.InteropServices.Marshal.PtrToStructure(this.FBlobID, typeof(TGDS_QUAD));
			return result;
		}
		
		protected internal void SetDatabase(TIBDatabase Value)
		{
			this.FBase.Database = Value;
			FBlobInitialized = false;
		}
		
		protected internal void SetMode(TBlobStreamMode Value)
		{
			this.FMode = Value;
			FBlobInitialized = false;
		}
		
		protected internal void SetTransaction(TIBTransaction Value)
		{
			this.FBase.Transaction = Value;
			FBlobInitialized = false;
		}
		
		/// <summary>
		/// Resizes only when the size changes, keeping existing bytes up to the smaller size
		/// through ReAllocHGlobal. Size 0 frees the buffer, so after any change FBuffer is Zero
		/// exactly when FBlobSize is 0.
		/// </summary>
		protected internal override void SetSize(long NewSize)
		{
			if (NewSize != this.FBlobSize)
			{
				if (this.FBuffer == System.IntPtr.Zero)
				{
					this.FBuffer = System.Runtime.InteropServices.Marshal.AllocHGlobal((int)NewSize);
				}
				else
				{
					this.FBuffer = System.Runtime.InteropServices.Marshal.ReAllocHGlobal(this.FBuffer, (System.IntPtr)NewSize);
				}
				this.FBlobSize = (int)NewSize;
				if (NewSize == 0)
				{
					System.Runtime.InteropServices.Marshal.FreeHGlobal(this.FBuffer);
					this.FBuffer = System.IntPtr.Zero;
				}
			}
		}
		
		/// <summary>
		/// Allocates the unmanaged blob-ID and handle slots and zeroes both, so a new stream has no
		/// ID and no open handle.
		/// </summary>
		public TIBBlobStream()
		{
			this.FBase = new TIBBase(this);
			this.FBuffer = System.IntPtr.Zero;
			this.FBlobSize = 0;
			this.FGDSLibrary = Elrevia.Vcl.Units.IBIntf.GetGDSLibrary();
			this.FBlobID = System.Runtime.InteropServices.Marshal.AllocHGlobal(System.Runtime.InteropServices.Marshal.SizeOf(typeof(TGDS_QUAD)));
			System.Runtime.InteropServices.Marshal.WriteInt32(this.FBlobID, 0);
			System.Runtime.InteropServices.Marshal.WriteInt32(this.FBlobID, 4, 0);
			this.FHandle = System.Runtime.InteropServices.Marshal.AllocHGlobal(System.Runtime.InteropServices.Marshal.SizeOf(typeof(System.IntPtr)));
			System.Runtime.InteropServices.Marshal.WriteIntPtr(this.FHandle, System.IntPtr.Zero);
		}
		
		/// <summary>
		/// Closes any open handle, then frees the base object, the buffer and both unmanaged slots,
		/// once only. Edits held in FBuffer are stored only by FinalizeBlob, which this does not
		/// call, so CloseBlob must come first for them to be kept.
		/// </summary>
		public virtual void Dispose()
		{
			if (!Disposed_)
			{
				if (System.Runtime.InteropServices.Marshal.ReadIntPtr(this.FHandle) != System.IntPtr.Zero && this.Call(this.FGDSLibrary.isc_close_blob(Elrevia.Vcl.Units.IB.StatusVector(), this.FHandle), false) > 0)
				{
					Elrevia.Vcl.Units.IB.IBDataBaseError();
				}
				FBase.Free();
				SetSize(0L);
				FGDSLibrary = null;
				System.Runtime.InteropServices.Marshal.FreeHGlobal(this.FBlobID);
				System.Runtime.InteropServices.Marshal.FreeHGlobal(this.FHandle);
				Disposed_ = true;
			}
		}
		
		/// <summary>
		/// With a transaction set, its Call decides what to raise and what to return. Without one
		/// the result is always 0, and an error is raised only when RaiseError is true and ErrCode
		/// is positive.
		/// </summary>
		public int Call(int ErrCode, bool RaiseError)
		{
			int result;
			result = 0;
			if (!System.Object.ReferenceEquals(this.Transaction, null))
			{
				result = this.Transaction.Call(ErrCode, RaiseError);
			}
			else if (RaiseError && ErrCode > 0)
			{
				Elrevia.Vcl.Units.IB.IBDataBaseError();
			}
			return result;
		}
		
		/// <summary>
		/// Acts only on an initialized stream that is not in bmRead mode: modified contents are
		/// replaced by reloading the stored blob, and the modified flag is cleared either way.
		/// </summary>
		public void Cancel()
		{
			if (this.FBlobInitialized && this.FMode != TBlobStreamMode.bmRead)
			{
				if (this.FModified)
				{
					OpenBlob();
				}
				FModified = false;
			}
		}
		
		public void CheckReadable()
		{
			if (this.FMode == TBlobStreamMode.bmWrite)
			{
				Elrevia.Vcl.Units.IB.IBError(TIBClientError.ibxeBlobCannotBeRead, new object[]{null});
			}
		}
		
		public void CheckWritable()
		{
			if (this.FMode == TBlobStreamMode.bmRead)
			{
				Elrevia.Vcl.Units.IB.IBError(TIBClientError.ibxeBlobCannotBeWritten, new object[]{null});
			}
		}
		
		/// <summary>
		/// Creates a fresh blob on the server and writes the whole buffer as its contents; the new
		/// ID replaces the old one in FBlobID. Does nothing in bmRead mode or before
		/// initialization.
		/// </summary>
		public void FinalizeBlob()
		{
			if (this.FBlobInitialized && this.FMode != TBlobStreamMode.bmRead)
			{
				Call(this.FGDSLibrary.isc_create_blob2(Elrevia.Vcl.Units.IB.StatusVector(), this.DBHandle, this.TRHandle, this.FHandle, this.FBlobID, 0, System.IntPtr.Zero), true);
				Elrevia.Vcl.Units.IBBlob.WriteBlob(this.FHandle, this.FBuffer, this.FBlobSize);
				Call(this.FGDSLibrary.isc_close_blob(Elrevia.Vcl.Units.IB.StatusVector(), this.FHandle), true);
				FModified = false;
			}
		}
		
		public void LoadFromFile(string Filename)
		{
			TStream Stream = new TFileStream(Filename, fmOpenRead);
			try
			{
				LoadFromStream(Stream);
			}
			finally
			{
				Stream.Free();
			}
		}
		
		/// <summary>
		/// Replaces the contents with the whole source stream, read from its start whatever its
		/// position; an empty source leaves an empty buffer.
		/// </summary>
		public void LoadFromStream(TStream Stream)
		{
			CheckWritable();
			EnsureBlobInitialized();
			Stream.Position = 0;
			SetSize(Stream.Size);
			if (this.FBlobSize != 0)
			{
				byte[] Buffer = new byte[this.FBlobSize];
				Stream.ReadBuffer(Buffer, this.FBlobSize);
				System.Runtime.InteropServices.Marshal.Copy(Buffer, 0, this.FBuffer, this.FBlobSize);
			}
			FModified = true;
		}
		
		/// <summary>
		/// Copies at most the bytes left after FPosition. For example, with size 100, position 90
		/// and Count 20, Result is 10 and the position becomes 100; a Count of 0 or below returns
		/// 0.
		/// </summary>
		public override int Read(ref byte[] Buffer, int Offset, int Count)
		{
			CheckReadable();
			EnsureBlobInitialized();
			int i;
			int Result;
			if (Count <= 0)
			{
				Result = 0;
			}
			else
			{
				if (this.FPosition + Count > this.FBlobSize)
				{
					Result = this.FBlobSize - this.FPosition;
				}
				else
				{
					Result = Count;
				}
				for (i = 0; i < Result; i++)
				{
					Buffer[Offset + i] = System.Runtime.InteropServices.Marshal.ReadByte(this.FBuffer, this.FPosition + i);
				}
				FPosition += Result;
			}
			return Result;
		}
		
		public void SaveToFile(string Filename)
		{
			TStream Stream = new TFileStream(Filename, fmCreate);
			try
			{
				SaveToStream(Stream);
			}
			finally
			{
				Stream.Free();
			}
		}
		
		/// <summary>
		/// Writes the whole blob at the destination's current position, then cuts the destination
		/// off right after it; this also moves this stream's own position to 0. An empty blob
		/// writes nothing and leaves the destination as it was.
		/// </summary>
		public void SaveToStream(TStream Stream)
		{
			CheckReadable();
			EnsureBlobInitialized();
			if (this.FBlobSize != 0)
			{
				Seek(0, TSeekOrigin.soBeginning);
				byte[] Buffer = new byte[this.FBlobSize];
				System.Runtime.InteropServices.Marshal.Copy(this.FBuffer, Buffer, 0, this.FBlobSize);
				Stream.WriteBuffer(Buffer, this.FBlobSize);
				Stream.Size = Stream.Position;
			}
		}
		
		/// <summary>
		/// Positions are not clamped. For example, with size 100, soEnd with Offset -4 gives 96,
		/// and soCurrent with 10 from 95 gives 105, which is past the end.
		/// </summary>
		public override long Seek([System.Runtime.InteropServices.In] long Offset, TSeekOrigin Origin)
		{
			EnsureBlobInitialized();
			switch (Origin)
			{
				case TSeekOrigin.soBeginning:
				{
					FPosition = (int)Offset;
					break;
				}
				case TSeekOrigin.soCurrent:
				{
					FPosition += (int)Offset;
					break;
				}
				case TSeekOrigin.soEnd:
				{
					FPosition = (int)(this.FBlobSize + Offset);
					break;
				}
			}
			long Result = this.FPosition;
			return Result;
		}
		
		public void Truncate()
		{
			SetSize(0L);
		}
		
		/// <summary>
		/// Returns Count as given; only a positive Count changes anything. Writing past the end
		/// grows the buffer: with size 12, position 10 and Count 5, it grows to 15.
		/// </summary>
		public override int Write([System.Runtime.InteropServices.In] byte[] Buffer, int Offset, int Count)
		{
			CheckWritable();
			EnsureBlobInitialized();
			int Result = Count;
			if (Count > 0)
			{
				if (this.FPosition + Count > this.FBlobSize)
				{
					SetSize(this.FPosition + Count);
				}
				// The destination is FBuffer offset by FPosition, which the growth above has made
				// large enough.
				System.Runtime.InteropServices.Marshal.Copy(Buffer, Offset, this.FBuffer + this.FPosition, Count);
				FPosition += Count;
				FModified = true;
			}
			return Result;
		}
		
		/// <summary>
		/// Returns the address of the handle slot, not the handle value itself.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(false)]
		public System.IntPtr Handle
		{
			get
			{
				System.IntPtr Result;
				Result = this.FHandle;
				return Result;
			}
		}
		
		/// <summary>
		/// Returns the address of the ID slot; DBBlobID gives the value.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(false)]
		public System.IntPtr BlobID
		{
			get
			{
				System.IntPtr Result;
				Result = this.FBlobID;
				return Result;
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(false)]
		public TGDS_QUAD DBBlobID
		{
			get
			{
				TGDS_QUAD Result;
				Result = GetBlobID();
				return Result;
			}

			set
			{
				SetBlobID(value);
			}

		}
		
		[System.ComponentModel.BrowsableAttribute(false)]
		public int BlobMaxSegmentSize
		{
			get
			{
				int Result;
				Result = this.FBlobMaxSegmentSize;
				return Result;
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(false)]
		public int BlobNumSegments
		{
			get
			{
				int Result;
				Result = this.FBlobNumSegments;
				return Result;
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(false)]
		public int BlobSize
		{
			get
			{
				int Result;
				Result = this.FBlobSize;
				return Result;
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(false)]
		public short BlobType
		{
			get
			{
				short Result;
				Result = this.FBlobType;
				return Result;
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(false)]
		public TIBDatabase Database
		{
			get
			{
				TIBDatabase Result;
				Result = GetDatabase();
				return Result;
			}

			set
			{
				SetDatabase(value);
			}

		}
		
		[System.ComponentModel.BrowsableAttribute(false)]
		public System.IntPtr DBHandle
		{
			get
			{
				System.IntPtr Result;
				Result = GetDBHandle();
				return Result;
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(false)]
		public TBlobStreamMode Mode
		{
			get
			{
				TBlobStreamMode Result;
				Result = this.FMode;
				return Result;
			}

			set
			{
				SetMode(value);
			}

		}
		
		[System.ComponentModel.BrowsableAttribute(false)]
		public bool Modified
		{
			get
			{
				bool Result;
				Result = this.FModified;
				return Result;
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(false)]
		public TIBTransaction Transaction
		{
			get
			{
				TIBTransaction Result;
				Result = GetTransaction();
				return Result;
			}

			set
			{
				SetTransaction(value);
			}

		}
		
		[System.ComponentModel.BrowsableAttribute(false)]
		public System.IntPtr TRHandle
		{
			get
			{
				System.IntPtr Result;
				Result = GetTRHandle();
				return Result;
			}
		}
		
		/// <summary>
		/// Runs the IBBlob unit's static constructor before this type is used, since GetBlobInfo,
		/// ReadBlob and WriteBlob are called there.
		/// </summary>
		static TIBBlobStream()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.IBBlob).TypeHandle);
		}
	}
}
