/*
 * Stores a blob's bytes as a doubly linked chain of unmanaged memory blocks, each a TPieceHeader
 * followed by its data bytes, with FFirstPiece as the head. Read, Write, SetSize and Truncate map
 * a linear byte position onto the chain by adding up each piece's Used count from the head, and
 * Write and SetSize grow the chain through AllocPiece and AppendPiece. A linked piece carries its
 * owner's GetHashCode in Blob, which DeletePiece checks and which the linking, moving and
 * conversion code sets. Compress and Defrag shrink or merge pieces, and CopyTo hands the existing
 * chain to another blob. The four CR conversion methods rebuild the whole chain through the
 * Begin*Piece helpers, freeing source pieces as they go.
 */
using Elrevia.Delphi;
using System;
using System.Runtime.InteropServices;
namespace Devart.Dac
{
	[TUnitNameAttribute("Devart.Dac.MemData")]
	public partial class TCRBlobData : TSharedObject
	{
		/// <summary>
		/// Head of the piece chain; zero means the blob holds no pieces. Every other member reaches
		/// the remaining pieces from here by following Next.
		/// </summary>
		internal PPieceHeader FFirstPiece;
		/// <summary>
		/// Capacity given to new pieces by Write, and the upper bound for pieces that the
		/// conversion helpers allocate.
		/// </summary>
		internal int FPieceSize;
		/// <summary>
		/// Starts with an empty chain; the piece size is taken from the shared default.
		/// </summary>
		public TCRBlobData()
		{
			FPieceSize = Devart.Dac.Units.MemData.DefaultPieceSize;
		}
		/// <summary>
		/// Frees all unmanaged pieces before base disposal; the Disposed_ check makes a second call
		/// do nothing.
		/// </summary>
		public override void Dispose()
		{
			if (!Disposed_)
			{
				Clear();
				base.Dispose();
				Disposed_ = true;
			}
		}
		/// <summary>
		/// Allocates one unmanaged block holding the header plus Size data bytes. The caller gets
		/// an unlinked piece (Blob 0, no neighbours, Used 0) and must set Used and link it itself.
		/// Size must be positive, or an assertion failure is raised.
		/// </summary>
		[TMethodAttribute(4u)]
		public static unsafe void AllocPiece(TCRBlobData.BlobDataFactory Self, ref PPieceHeader Piece, int Size)
		{
			if (Size <= 0)
			{
				Elrevia.Delphi.Units.System.AssertionFailure("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Common\\Source\\MemData.pas", 8855);
			}
			Piece = Marshal.AllocHGlobal(sizeof(TPieceHeader) + Size);
			Piece.Blob = 0;
			Piece.Size = Size;
			Piece.Used = 0;
			Piece.Prev = (PPieceHeader)IntPtr.Zero;
			Piece.Next = (PPieceHeader)IntPtr.Zero;
		}
		/// <summary>
		/// Resizes a piece's data area. Size 0 frees the piece, unlinking it first if it is linked,
		/// and zeroes the caller's reference; an equal size does nothing. ReAllocHGlobal may move
		/// the block, so a linked piece's neighbours, or FFirstPiece when it has no predecessor,
		/// are repointed to the new address.
		/// </summary>
		public unsafe void ReallocPiece(ref PPieceHeader Piece, int Size)
		{
			if (Size == 0)
			{
				FreePiece(Piece);
				Piece = (PPieceHeader)IntPtr.Zero;
			}
			else if (Size != Piece.Size)
			{
				int allocSize = sizeof(TPieceHeader) + Size;
				Piece = Marshal.ReAllocHGlobal((IntPtr)Piece, (IntPtr)allocSize);
				Piece.Size = Size;
				// Shrinking below the filled length drops the tail bytes: Used 80 with a new Size
				// of 50 leaves Used 50.
				if (Piece.Used > Size)
				{
					Piece.Used = Size;
				}
				// Only linked pieces (Blob nonzero) have neighbours that still point at the old
				// address.
				if (Piece.Blob != 0)
				{
					if ((IntPtr)Piece.Prev != IntPtr.Zero)
					{
						PPieceHeader prev = Piece.Prev;
						prev.Next = Piece;
					}
					else
					{
						FFirstPiece = Piece;
					}
					if ((IntPtr)Piece.Next != IntPtr.Zero)
					{
						PPieceHeader next = Piece.Next;
						next.Prev = Piece;
					}
				}
			}
		}
		/// <summary>
		/// Unlinks the piece first when it is in a chain, so neither the neighbours nor FFirstPiece
		/// keep its address, then releases the block.
		/// </summary>
		public void FreePiece(PPieceHeader Piece)
		{
			if (Piece.Blob != 0)
			{
				DeletePiece(Piece);
			}
			Marshal.FreeHGlobal((IntPtr)Piece);
		}
		/// <summary>
		/// Marks the piece as owned by this blob and links it after the current last piece. The
		/// last piece is found by walking from the head, so each append costs one pass over the
		/// chain.
		/// </summary>
		public void AppendPiece(PPieceHeader Piece)
		{
			Piece.Blob = GetHashCode();
			Piece.Next = (PPieceHeader)IntPtr.Zero;
			if ((IntPtr)FFirstPiece == IntPtr.Zero)
			{
				Piece.Prev = (PPieceHeader)IntPtr.Zero;
				FFirstPiece = Piece;
			}
			else
			{
				PPieceHeader last = FFirstPiece;
				while ((IntPtr)last.Next != IntPtr.Zero)
				{
					last = last.Next;
				}
				last.Next = Piece;
				Piece.Prev = last;
			}
		}
		/// <summary>
		/// Unlinks a piece from this blob's chain without freeing it. The piece must carry this
		/// blob's owner mark, or an assertion failure is raised. Clearing Blob at the end tells
		/// FreePiece and ReallocPiece that the piece is no longer linked.
		/// </summary>
		public void DeletePiece(PPieceHeader Piece)
		{
			if (Piece.Blob != GetHashCode())
			{
				Elrevia.Delphi.Units.System.AssertionFailure("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Common\\Source\\MemData.pas", 8920);
			}
			// The head has no predecessor, so removing it moves FFirstPiece to the next piece and
			// clears that piece's back link.
			if (FFirstPiece == Piece)
			{
				FFirstPiece = Piece.Next;
				if ((IntPtr)FFirstPiece != IntPtr.Zero)
				{
					FFirstPiece.Prev = (PPieceHeader)IntPtr.Zero;
				}
			}
			else
			{
				PPieceHeader prev = Piece.Prev;
				prev.Next = Piece.Next;
				if ((IntPtr)Piece.Next != IntPtr.Zero)
				{
					PPieceHeader next = Piece.Next;
					next.Prev = Piece.Prev;
				}
			}
			Piece.Blob = 0;
		}
		/// <summary>
		/// Shrinks a piece's capacity to its filled length. A piece with Used 0 is thereby freed
		/// and unlinked through ReallocPiece.
		/// </summary>
		public void CompressPiece(ref PPieceHeader Piece)
		{
			if (Piece.Used < Piece.Size)
			{
				ReallocPiece(ref Piece, Piece.Used);
			}
		}
		/// <summary>
		/// Adds up Used over the chain. Spare capacity beyond Used is not counted, so pieces
		/// emptied by Truncate contribute zero.
		/// </summary>
		public uint GetDataSize()
		{
			uint size = 0u;
			PPieceHeader piece = FFirstPiece;
			while ((IntPtr)piece != IntPtr.Zero)
			{
				size += (uint)piece.Used;
				piece = piece.Next;
			}
			return size;
		}
		/// <summary>
		/// Overridable total size; by default it is the summed data size.
		/// </summary>
		public virtual uint GetSize()
		{
			uint dataSize = GetDataSize();
			return dataSize;
		}
		/// <summary>
		/// A Unicode blob holds UTF-16 text; its ANSI view has one byte per character, so an ANSI
		/// offset is half the UTF-16 byte offset.
		/// </summary>
		public uint TranslatePosition(uint Position)
		{
			// Worked example: ANSI position 7 maps to UTF-16 byte offset 14.
			return Position << 1;
		}
		/// <summary>
		/// Half the byte size, so a 20-byte UTF-16 blob reports 10.
		/// </summary>
		public virtual uint GetSizeAnsi()
		{
			return GetSize() >> 1;
		}
		/// <summary>
		/// Shrinks through Truncate, or grows by appending one zero-filled piece that holds exactly
		/// the difference. Going from 10 bytes to 25 adds a 15-byte piece with Used 15. An equal
		/// size changes nothing.
		/// </summary>
		public virtual unsafe void SetSize(uint Value)
		{
			uint size = GetSize();
			if (size > Value)
			{
				Truncate(Value);
			}
			else
			{
				if (size < Value)
				{
					PPieceHeader piece = default(PPieceHeader);
					AllocPiece(Elrevia.Delphi.Units.System.GetClassReference(this) as TCRBlobData.BlobDataFactory, ref piece, (int)(Value - size));
					piece.Used = (int)(Value - size);
					IntPtr pieceAddress = (IntPtr)piece;
					int headerSize = sizeof(TPieceHeader);
					// The fill starts right after the header, where the piece's data begins. The
					// IntPtr.Size test picks 32- or 64-bit address arithmetic, as it does
					// throughout this class.
					Devart.Dac.Units.MemUtils.FillChar((IntPtr.Size == 4) ? (IntPtr)(pieceAddress.ToInt32() + headerSize) : (IntPtr)(pieceAddress.ToInt64() + headerSize), (int)(Value - size), 0);
					AppendPiece(piece);
				}
			}
		}
		/// <summary>
		/// Frees each piece directly, without unlinking, since the whole chain goes. Moving the
		/// head on before freeing keeps the Next link readable. The method ends with FFirstPiece
		/// zero.
		/// </summary>
		public virtual void Clear()
		{
			while ((IntPtr)FFirstPiece != IntPtr.Zero)
			{
				PPieceHeader piece = FFirstPiece;
				FFirstPiece = FFirstPiece.Next;
				Marshal.FreeHGlobal((IntPtr)piece);
			}
		}
		/// <summary>
		/// Frees no pieces; it lowers Used so the running total stops at NewSize. For pieces with
		/// Used 10, 10 and 10 and NewSize 15, the first stays 10, the second becomes 5 and the
		/// third 0. Capacity is kept for later writes, and Compress can release the empty pieces.
		/// NewSize 0 frees everything through Clear.
		/// </summary>
		public virtual void Truncate(uint NewSize)
		{
			if (NewSize == 0u)
			{
				Clear();
			}
			else
			{
				uint pieceStart = 0u;
				PPieceHeader piece = FFirstPiece;
				while ((IntPtr)piece != IntPtr.Zero)
				{
					// pieceStart is the blob position of this piece's first byte; once it reaches
					// NewSize, every later piece gets Used 0.
					if (pieceStart + (uint)piece.Used > NewSize)
					{
						piece.Used = (int)(NewSize - pieceStart);
					}
					pieceStart += (uint)piece.Used;
					piece = piece.Next;
				}
			}
		}
		public virtual bool IsEmpty()
		{
			bool isEmpty = (IntPtr)FFirstPiece == IntPtr.Zero;
			return isEmpty;
		}
		/// <summary>
		/// Copies up to Count bytes, starting at Position, into Dest and returns the number copied.
		/// Count 0 means read to the end, and a range past the end is clipped. An empty blob, or a
		/// Position beyond the size, yields 0. Pieces are located by adding up Used from the head.
		/// </summary>
		public virtual unsafe uint Read(uint Position, uint Count, IntPtr Dest)
		{
			uint result = 0u;
			uint size = GetSize();
			uint pieceStart;
			uint offset;
			uint length;
			if ((IntPtr)FFirstPiece != IntPtr.Zero && Position <= size)
			{
				if (Count == 0u)
				{
					Count = size;
				}
				if (Position + Count > size)
				{
					Count = size - Position;
				}
				PPieceHeader piece = FFirstPiece;
				uint copied = 0u;
				pieceStart = 0u;
				while ((IntPtr)piece != IntPtr.Zero && pieceStart < Position + Count)
				{
					// Skips pieces lying wholly before Position. With pieces of Used 10 and 10,
					// Position 5 and Count 10: the first piece gives offset 5 and length 5, the
					// second gives offset 0 and length 15 - 10 = 5, and 10 bytes are returned.
					if (pieceStart + (uint)piece.Used > Position)
					{
						if (Position > pieceStart)
						{
							offset = Position - pieceStart;
						}
						else
						{
							offset = 0u;
						}
						if (pieceStart + (uint)piece.Used > Position + Count)
						{
							length = Position + Count - (pieceStart + offset);
						}
						else
						{
							length = (uint)piece.Used - offset;
						}
						IntPtr pieceAddress = (IntPtr)piece;
						int dataOffset = sizeof(TPieceHeader) + (int)offset;
						// Dest is advanced by copied, so successive pieces land back to back in
						// the caller's buffer.
						Devart.Dac.Units.MemUtils.CopyBuffer((IntPtr.Size == 4) ? (IntPtr)(pieceAddress.ToInt32() + dataOffset) : (IntPtr)(pieceAddress.ToInt64() + dataOffset), (IntPtr)(Dest.ToInt64() + (long)copied), (int)length);
						copied += length;
					}
					pieceStart += (uint)piece.Used;
					piece = piece.Next;
				}
				result = copied;
			}
			return result;
		}
		/// <summary>
		/// Copies Count bytes from Source into the blob at Position, overwriting existing bytes and
		/// appending pieces when the chain runs out. A Position past the end is clamped to the end,
		/// so no gap is created. Each piece's spare capacity is filled before moving on, and Used
		/// grows to cover what was written.
		/// </summary>
		public virtual unsafe void Write(uint Position, uint Count, IntPtr Source)
		{
			uint offset;
			uint length;
			uint size = GetSize();
			if (Position > size)
			{
				Position = size;
			}
			PPieceHeader piece = FFirstPiece;
			uint copied = 0u;
			uint pieceStart = 0u;
			while (pieceStart < Position + Count)
			{
				// Past the last piece a new one is appended, sized to Count when that fits in
				// FPieceSize and to FPieceSize otherwise. With FPieceSize 100, a 250-byte write
				// into an empty blob allocates three 100-byte pieces, which end with Used 100, 100
				// and 50.
				if ((IntPtr)piece == IntPtr.Zero)
				{
					if (Count > (uint)FPieceSize)
					{
						AllocPiece(Elrevia.Delphi.Units.System.GetClassReference(this) as TCRBlobData.BlobDataFactory, ref piece, FPieceSize);
					}
					else
					{
						AllocPiece(Elrevia.Delphi.Units.System.GetClassReference(this) as TCRBlobData.BlobDataFactory, ref piece, (int)Count);
					}
					AppendPiece(piece);
				}
				// Tests against Size rather than Used, so bytes also go into the free capacity
				// after Used.
				if (pieceStart + (uint)piece.Size > Position)
				{
					if (Position > pieceStart)
					{
						offset = Position - pieceStart;
					}
					else
					{
						offset = 0u;
					}
					if (pieceStart + (uint)piece.Size > Position + Count)
					{
						length = Position + Count - (pieceStart + offset);
					}
					else
					{
						length = (uint)piece.Size - offset;
					}
					IntPtr pieceAddress = (IntPtr)piece;
					int dataOffset = sizeof(TPieceHeader) + (int)offset;
					Devart.Dac.Units.MemUtils.CopyBuffer((IntPtr)(Source.ToInt64() + (long)copied), (IntPtr.Size == 4) ? (IntPtr)(pieceAddress.ToInt32() + dataOffset) : (IntPtr)(pieceAddress.ToInt64() + dataOffset), (int)length);
					copied += length;
					// A write may start at most at the piece's current end; a larger offset raises
					// an assertion failure.
					if (offset > (uint)piece.Used)
					{
						Elrevia.Delphi.Units.System.AssertionFailure("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Common\\Source\\MemData.pas", 8269);
					}
					// Used only grows here, so overwriting the middle of a piece keeps its filled
					// length.
					if (offset + length > (uint)piece.Used)
					{
						piece.Used = (int)(offset + length);
					}
				}
				// Advancing by the updated Used keeps pieceStart equal to the blob position of the
				// next piece.
				pieceStart += (uint)piece.Used;
				piece = piece.Next;
			}
		}
		/// <summary>
		/// next is read before CompressPiece because that call can move or free the piece.
		/// Afterwards each remaining piece has Size equal to Used, and empty pieces are gone.
		/// </summary>
		public void Compress()
		{
			PPieceHeader piece = FFirstPiece;
			while ((IntPtr)piece != IntPtr.Zero)
			{
				PPieceHeader next = piece.Next;
				CompressPiece(ref piece);
				piece = next;
			}
		}
		/// <summary>
		/// Merges the whole chain into the first piece. That piece is resized to the total data
		/// size; then each later piece's data is appended after the first piece's data, and the
		/// later piece is freed. FreePiece unlinks each one, so the first piece ends up alone in
		/// the chain.
		/// </summary>
		public unsafe void Defrag()
		{
			if ((IntPtr)FFirstPiece != IntPtr.Zero)
			{
				// ReallocPiece may move the first piece; passing FFirstPiece by ref, together with
				// the relinking inside, keeps the head and the second piece's Prev on the new
				// address.
				ReallocPiece(ref FFirstPiece, (int)GetDataSize());
				IntPtr firstAddress = (IntPtr)FFirstPiece;
				int firstEnd = sizeof(TPieceHeader) + FFirstPiece.Used;
				IntPtr dest = (IntPtr.Size == 4) ? (IntPtr)(firstAddress.ToInt32() + firstEnd) : (IntPtr)(firstAddress.ToInt64() + firstEnd);
				PPieceHeader next;
				for (PPieceHeader piece = FFirstPiece.Next; (IntPtr)piece != IntPtr.Zero; piece = next)
				{
					IntPtr pieceAddress = (IntPtr)piece;
					int headerSize = sizeof(TPieceHeader);
					Devart.Dac.Units.MemUtils.CopyBuffer((IntPtr.Size == 4) ? (IntPtr)(pieceAddress.ToInt32() + headerSize) : (IntPtr)(pieceAddress.ToInt64() + headerSize), dest, piece.Used);
					int used = piece.Used;
					dest = (IntPtr.Size == 4) ? (IntPtr)(dest.ToInt32() + used) : (IntPtr)(dest.ToInt64() + used);
					// Growing Used as each piece is copied keeps it equal to the bytes placed so
					// far; at the end it equals the earlier GetDataSize.
					FFirstPiece.Used = FFirstPiece.Used + piece.Used;
					next = piece.Next;
					FreePiece(piece);
				}
			}
		}
		/// <summary>
		/// Leaves Dest with this blob's original pieces and gives this blob a fresh single piece
		/// holding a copy of the same bytes, so both end with equal contents. Dest is cleared
		/// first; if this blob is empty, Dest simply ends empty.
		/// </summary>
		public unsafe void CopyTo(TCRBlobData Dest)
		{
			Dest.Clear();
			int size;
			if ((IntPtr)FFirstPiece != IntPtr.Zero)
			{
				PPieceHeader piece = default(PPieceHeader);
				size = (int)GetSize();
				AllocPiece(Elrevia.Delphi.Units.System.GetClassReference(this) as TCRBlobData.BlobDataFactory, ref piece, size);
				piece.Used = size;
				IntPtr pieceAddress = (IntPtr)piece;
				int headerSize = sizeof(TPieceHeader);
				// The copy is taken before the chain is handed over, because Read walks
				// FFirstPiece.
				Read(0u, (uint)size, (IntPtr.Size == 4) ? (IntPtr)(pieceAddress.ToInt32() + headerSize) : (IntPtr)(pieceAddress.ToInt64() + headerSize));
				Dest.FFirstPiece = FFirstPiece;
				// The moved pieces take Dest's owner mark, so Dest can unlink and free them.
				for (PPieceHeader moved = FFirstPiece; (IntPtr)moved != IntPtr.Zero; moved = moved.Next)
				{
					moved.Blob = Dest.GetHashCode();
				}
				// Clearing the head before AppendPiece makes the new piece the only one in this
				// blob, instead of linking it after the pieces Dest now owns.
				FFirstPiece = (PPieceHeader)IntPtr.Zero;
				AppendPiece(piece);
			}
		}
		/// <summary>
		/// Rewrites the blob's UTF-16 text so that each lone LF becomes a CR-LF pair. A new chain
		/// is built in the context through BeginAddUnicodePiece, and each source piece is freed
		/// once read. Existing pairs are copied unchanged, so a second run adds nothing. The inner
		/// loop stops before a piece's last character, which is handled after the loop with a look
		/// into the next piece.
		/// </summary>
		public unsafe void AddCRUnicode()
		{
			PieceCopyContextA context = default(PieceCopyContextA);
			if ((IntPtr)FFirstPiece != IntPtr.Zero)
			{
				PPieceHeader piece = FFirstPiece;
				context.FirstPiece = (PPieceHeader)IntPtr.Zero;
				context.LastPiece = (PPieceHeader)IntPtr.Zero;
				context.DestPiece = (PPieceHeader)IntPtr.Zero;
				context.Dest = IntPtr.Zero;
				context.DestEnd = IntPtr.Zero;
				int skip = 0;
				// context.Used counts source bytes not yet consumed; the piece helpers use it to
				// size new output pieces.
				context.Used = (int)GetSize();
				while ((IntPtr)piece != IntPtr.Zero)
				{
					// A piece whose bytes were all covered by skip, its only content being the LF
					// already paired, produces no output.
					if (piece.Used > skip)
					{
						IntPtr pieceAddress = (IntPtr)piece;
						int dataOffset = sizeof(TPieceHeader) + skip;
						context.SourceStart = (IntPtr.Size == 4) ? (IntPtr)(pieceAddress.ToInt32() + dataOffset) : (IntPtr)(pieceAddress.ToInt64() + dataOffset);
						context.Source = context.SourceStart;
						// end points at the piece's last 2-byte character, so a 4-byte read at any
						// Source below end stays inside this piece.
						int lastOffset = piece.Used - 2 - skip;
						IntPtr end = (IntPtr.Size == 4) ? (IntPtr)(context.Source.ToInt32() + lastOffset) : (IntPtr)(context.Source.ToInt64() + lastOffset);
						while (Devart.Dac.Units.MemUtils.PtrCompare(context.Source, end) < 0)
						{
							// A new output piece is started once Dest reaches DestEnd, which sits
							// 2 bytes short of the piece's end so that a 4-byte pair written just
							// below it still fits.
							if (Devart.Dac.Units.MemUtils.PtrCompare(context.Dest, context.DestEnd) >= 0)
							{
								BeginAddUnicodePiece(this, ref context);
							}
							uint chars = (uint)Marshal.ReadInt32(context.Source);
							// Checked first, so an existing pair (the same value written for a
							// lone LF below) is copied whole instead of its LF being expanded
							// again.
							if (chars == 655373u)
							{
								Marshal.WriteInt32(context.Dest, (int)chars);
								context.Source = (IntPtr.Size == 4) ? (IntPtr)(context.Source.ToInt32() + 4) : (IntPtr)(context.Source.ToInt64() + 4);
								context.Dest = (IntPtr.Size == 4) ? (IntPtr)(context.Dest.ToInt32() + 4) : (IntPtr)(context.Dest.ToInt64() + 4);
							}
							else
							{
								ushort ch = (ushort)chars;
								if (ch == 10)
								{
									Marshal.WriteInt32(context.Dest, 655373);
									context.Source = (IntPtr.Size == 4) ? (IntPtr)(context.Source.ToInt32() + 2) : (IntPtr)(context.Source.ToInt64() + 2);
									context.Dest = (IntPtr.Size == 4) ? (IntPtr)(context.Dest.ToInt32() + 4) : (IntPtr)(context.Dest.ToInt64() + 4);
								}
								else
								{
									Marshal.WriteInt16(context.Dest, (short)ch);
									context.Source = (IntPtr.Size == 4) ? (IntPtr)(context.Source.ToInt32() + 2) : (IntPtr)(context.Source.ToInt64() + 2);
									context.Dest = (IntPtr.Size == 4) ? (IntPtr)(context.Dest.ToInt32() + 2) : (IntPtr)(context.Dest.ToInt64() + 2);
								}
							}
						}
						// The loop leaves Source at end only when the last character is still
						// unread. When a 4-byte pair ending on that character was consumed, Source
						// is past end and nothing is left.
						if (context.Source == end)
						{
							ushort lastChar = (ushort)Marshal.ReadInt16(context.Source);
							if (Devart.Dac.Units.MemUtils.PtrCompare(context.Dest, context.DestEnd) >= 0)
							{
								BeginAddUnicodePiece(this, ref context);
							}
							bool nextStartsWithLf;
							if (lastChar == 13 && (IntPtr)piece.Next != IntPtr.Zero)
							{
								IntPtr nextAddress = (IntPtr)piece.Next;
								int headerSize = sizeof(TPieceHeader);
								nextStartsWithLf = Marshal.ReadInt16((IntPtr.Size == 4) ? (IntPtr)(nextAddress.ToInt32() + headerSize) : (IntPtr)(nextAddress.ToInt64() + headerSize)) == 10;
							}
							else
							{
								nextStartsWithLf = false;
							}
							// A CR at the end of this piece followed by an LF at the start of the
							// next is written as a pair. The next piece's first 2 bytes are then
							// skipped. A lone LF is also written as a pair; any other last
							// character is copied unchanged.
							skip = (nextStartsWithLf ? 1 : 0) << 1;
							if (skip == 2 || lastChar == 10)
							{
								Marshal.WriteInt32(context.Dest, 655373);
								context.Dest = (IntPtr.Size == 4) ? (IntPtr)(context.Dest.ToInt32() + 4) : (IntPtr)(context.Dest.ToInt64() + 4);
							}
							else
							{
								Marshal.WriteInt16(context.Dest, (short)lastChar);
								context.Dest = (IntPtr.Size == 4) ? (IntPtr)(context.Dest.ToInt32() + 2) : (IntPtr)(context.Dest.ToInt64() + 2);
							}
						}
						else
						{
							// No character was left over, so the next piece is read from its
							// start.
							skip = 0;
						}
					}
					// Source pieces are freed directly rather than through FreePiece. The old
					// chain is discarded as a whole and FFirstPiece is replaced at the end, so no
					// unlinking is needed; Next is saved before the free.
					context.Used -= piece.Used;
					PPieceHeader done = piece;
					piece = piece.Next;
					Marshal.FreeHGlobal((IntPtr)done);
				}
				// Sets the last output piece's Used from where Dest stopped. DestEnd is the data
				// start + Size - 2, so Size - 2 + (Dest - DestEnd) is the number of bytes written:
				// Size 100 with Dest 6 bytes before DestEnd gives Used 92.
				if (context.Dest != IntPtr.Zero)
				{
					int rest = (IntPtr.Size == 4) ? (context.Dest.ToInt32() - context.DestEnd.ToInt32()) : (int)(context.Dest.ToInt64() - context.DestEnd.ToInt64());
					context.DestPiece.Used = context.DestPiece.Size - 2 + rest;
				}
				// When no output was written, FirstPiece is still zero and the blob ends empty.
				FFirstPiece = context.FirstPiece;
			}
		}
		/// <summary>
		/// Reverses AddCRUnicode: each CR-LF pair becomes a single LF, and everything else, lone
		/// CRs and LFs included, is copied. It uses the same piece-by-piece rebuild, look-ahead
		/// across piece ends and freeing of source pieces. Output never exceeds input, so DestEnd
		/// is the full end of each output piece.
		/// </summary>
		public unsafe void RemoveCRUnicode()
		{
			PieceCopyContextB context = default(PieceCopyContextB);
			if ((IntPtr)FFirstPiece != IntPtr.Zero)
			{
				PPieceHeader piece = FFirstPiece;
				context.FirstPiece = (PPieceHeader)IntPtr.Zero;
				context.LastPiece = (PPieceHeader)IntPtr.Zero;
				context.DestPiece = (PPieceHeader)IntPtr.Zero;
				context.Dest = IntPtr.Zero;
				context.DestEnd = IntPtr.Zero;
				int skip = 0;
				context.Used = (int)GetSize();
				while ((IntPtr)piece != IntPtr.Zero)
				{
					if (piece.Used > skip)
					{
						IntPtr pieceAddress = (IntPtr)piece;
						int dataOffset = sizeof(TPieceHeader) + skip;
						context.SourceStart = (IntPtr.Size == 4) ? (IntPtr)(pieceAddress.ToInt32() + dataOffset) : (IntPtr)(pieceAddress.ToInt64() + dataOffset);
						context.Source = context.SourceStart;
						int lastOffset = piece.Used - 2 - skip;
						IntPtr end = (IntPtr.Size == 4) ? (IntPtr)(context.Source.ToInt32() + lastOffset) : (IntPtr)(context.Source.ToInt64() + lastOffset);
						while (Devart.Dac.Units.MemUtils.PtrCompare(context.Source, end) < 0)
						{
							if (Devart.Dac.Units.MemUtils.PtrCompare(context.Dest, context.DestEnd) >= 0)
							{
								BeginRemoveUnicodePiece(this, ref context);
							}
							uint chars = (uint)Marshal.ReadInt32(context.Source);
							// The pair, read as 32 bits, collapses to one 2-byte LF: Source
							// advances 4 bytes and Dest 2.
							if (chars == 655373u)
							{
								Marshal.WriteInt16(context.Dest, 10);
								context.Source = (IntPtr.Size == 4) ? (IntPtr)(context.Source.ToInt32() + 4) : (IntPtr)(context.Source.ToInt64() + 4);
								context.Dest = (IntPtr.Size == 4) ? (IntPtr)(context.Dest.ToInt32() + 2) : (IntPtr)(context.Dest.ToInt64() + 2);
							}
							else
							{
								Marshal.WriteInt16(context.Dest, (short)(ushort)chars);
								context.Source = (IntPtr.Size == 4) ? (IntPtr)(context.Source.ToInt32() + 2) : (IntPtr)(context.Source.ToInt64() + 2);
								context.Dest = (IntPtr.Size == 4) ? (IntPtr)(context.Dest.ToInt32() + 2) : (IntPtr)(context.Dest.ToInt64() + 2);
							}
						}
						if (context.Source == end)
						{
							ushort lastChar = (ushort)Marshal.ReadInt16(context.Source);
							if (Devart.Dac.Units.MemUtils.PtrCompare(context.Dest, context.DestEnd) >= 0)
							{
								BeginRemoveUnicodePiece(this, ref context);
							}
							bool nextStartsWithLf;
							if (lastChar == 13 && (IntPtr)piece.Next != IntPtr.Zero)
							{
								IntPtr nextAddress = (IntPtr)piece.Next;
								int headerSize = sizeof(TPieceHeader);
								nextStartsWithLf = Marshal.ReadInt16((IntPtr.Size == 4) ? (IntPtr)(nextAddress.ToInt32() + headerSize) : (IntPtr)(nextAddress.ToInt64() + headerSize)) == 10;
							}
							else
							{
								nextStartsWithLf = false;
							}
							// A CR ending this piece and an LF starting the next become one LF
							// here, and the next piece's first 2 bytes are skipped.
							skip = (nextStartsWithLf ? 1 : 0) << 1;
							if (skip == 2)
							{
								lastChar = 10;
							}
							Marshal.WriteInt16(context.Dest, (short)lastChar);
							context.Dest = (IntPtr.Size == 4) ? (IntPtr)(context.Dest.ToInt32() + 2) : (IntPtr)(context.Dest.ToInt64() + 2);
						}
						else
						{
							skip = 0;
						}
					}
					context.Used -= piece.Used;
					PPieceHeader done = piece;
					piece = piece.Next;
					Marshal.FreeHGlobal((IntPtr)done);
				}
				if (context.Dest != IntPtr.Zero)
				{
					int rest = (IntPtr.Size == 4) ? (context.Dest.ToInt32() - context.DestEnd.ToInt32()) : (int)(context.Dest.ToInt64() - context.DestEnd.ToInt64());
					// DestEnd is the data start + Size here, so Size + (Dest - DestEnd) gives the
					// bytes written.
					context.DestPiece.Used = context.DestPiece.Size + rest;
				}
				FFirstPiece = context.FirstPiece;
			}
		}
		/// <summary>
		/// Applies AddCRUnicode's conversion to single-byte text: a lone LF byte becomes a 2-byte
		/// CR-LF pair, and an existing pair is copied as is. Reads are 2 bytes wide, end sits on
		/// the piece's last byte, and DestEnd is 1 byte short of the piece's end so that a pair
		/// write still fits.
		/// </summary>
		public unsafe void AddCRString()
		{
			PieceCopyContextC context = default(PieceCopyContextC);
			if ((IntPtr)FFirstPiece != IntPtr.Zero)
			{
				PPieceHeader piece = FFirstPiece;
				context.FirstPiece = (PPieceHeader)IntPtr.Zero;
				context.LastPiece = (PPieceHeader)IntPtr.Zero;
				context.DestPiece = (PPieceHeader)IntPtr.Zero;
				context.Dest = IntPtr.Zero;
				context.DestEnd = IntPtr.Zero;
				int skip = 0;
				context.Used = (int)GetSize();
				while ((IntPtr)piece != IntPtr.Zero)
				{
					if (piece.Used > skip)
					{
						IntPtr pieceAddress = (IntPtr)piece;
						int dataOffset = sizeof(TPieceHeader) + skip;
						context.SourceStart = (IntPtr.Size == 4) ? (IntPtr)(pieceAddress.ToInt32() + dataOffset) : (IntPtr)(pieceAddress.ToInt64() + dataOffset);
						context.Source = context.SourceStart;
						int lastOffset = piece.Used - 1 - skip;
						IntPtr end = (IntPtr.Size == 4) ? (IntPtr)(context.Source.ToInt32() + lastOffset) : (IntPtr)(context.Source.ToInt64() + lastOffset);
						while (Devart.Dac.Units.MemUtils.PtrCompare(context.Source, end) < 0)
						{
							if (Devart.Dac.Units.MemUtils.PtrCompare(context.Dest, context.DestEnd) >= 0)
							{
								BeginAddStringPiece(this, ref context);
							}
							ushort chars = (ushort)Marshal.ReadInt16(context.Source);
							// Matches the pair written for a lone LF below, so existing pairs pass
							// through unchanged.
							if (chars == 2573)
							{
								Marshal.WriteInt16(context.Dest, (short)chars);
								context.Source = (IntPtr.Size == 4) ? (IntPtr)(context.Source.ToInt32() + 2) : (IntPtr)(context.Source.ToInt64() + 2);
								context.Dest = (IntPtr.Size == 4) ? (IntPtr)(context.Dest.ToInt32() + 2) : (IntPtr)(context.Dest.ToInt64() + 2);
							}
							else
							{
								// Only the low byte is the current character; the high byte
								// belongs to the next one and is read again on the next turn.
								byte ch = (byte)chars;
								if (ch == 10)
								{
									Marshal.WriteInt16(context.Dest, 2573);
									context.Source = (IntPtr.Size == 4) ? (IntPtr)(context.Source.ToInt32() + 1) : (IntPtr)(context.Source.ToInt64() + 1);
									context.Dest = (IntPtr.Size == 4) ? (IntPtr)(context.Dest.ToInt32() + 2) : (IntPtr)(context.Dest.ToInt64() + 2);
								}
								else
								{
									Marshal.WriteByte(context.Dest, ch);
									context.Source = (IntPtr.Size == 4) ? (IntPtr)(context.Source.ToInt32() + 1) : (IntPtr)(context.Source.ToInt64() + 1);
									context.Dest = (IntPtr.Size == 4) ? (IntPtr)(context.Dest.ToInt32() + 1) : (IntPtr)(context.Dest.ToInt64() + 1);
								}
							}
						}
						if (context.Source == end)
						{
							byte lastByte = Marshal.ReadByte(context.Source);
							if (Devart.Dac.Units.MemUtils.PtrCompare(context.Dest, context.DestEnd) >= 0)
							{
								BeginAddStringPiece(this, ref context);
							}
							bool nextStartsWithLf;
							if (lastByte == 13 && (IntPtr)piece.Next != IntPtr.Zero)
							{
								IntPtr nextAddress = (IntPtr)piece.Next;
								int headerSize = sizeof(TPieceHeader);
								nextStartsWithLf = Marshal.ReadByte((IntPtr.Size == 4) ? (IntPtr)(nextAddress.ToInt32() + headerSize) : (IntPtr)(nextAddress.ToInt64() + headerSize)) == 10;
							}
							else
							{
								nextStartsWithLf = false;
							}
							// Besides the cross-piece pair and a lone LF, a CR that is the very
							// last byte of the blob is also written as a pair, which the Unicode
							// variant does not do.
							bool writeCrLf = nextStartsWithLf || (lastByte == 13 && (IntPtr)piece.Next == IntPtr.Zero) || lastByte == 10;
							skip = nextStartsWithLf ? 1 : 0;
							if (writeCrLf)
							{
								Marshal.WriteInt16(context.Dest, 2573);
								context.Dest = (IntPtr.Size == 4) ? (IntPtr)(context.Dest.ToInt32() + 2) : (IntPtr)(context.Dest.ToInt64() + 2);
							}
							else
							{
								Marshal.WriteByte(context.Dest, lastByte);
								context.Dest = (IntPtr.Size == 4) ? (IntPtr)(context.Dest.ToInt32() + 1) : (IntPtr)(context.Dest.ToInt64() + 1);
							}
						}
						else
						{
							skip = 0;
						}
					}
					context.Used -= piece.Used;
					PPieceHeader done = piece;
					piece = piece.Next;
					Marshal.FreeHGlobal((IntPtr)done);
				}
				if (context.Dest != IntPtr.Zero)
				{
					int rest = (IntPtr.Size == 4) ? (context.Dest.ToInt32() - context.DestEnd.ToInt32()) : (int)(context.Dest.ToInt64() - context.DestEnd.ToInt64());
					// DestEnd is the data start + Size - 1, hence Size - 1 + rest.
					context.DestPiece.Used = context.DestPiece.Size - 1 + rest;
				}
				FFirstPiece = context.FirstPiece;
			}
		}
		/// <summary>
		/// Single-byte counterpart of RemoveCRUnicode: each 2-byte pair becomes one LF byte, and
		/// other bytes are copied. A CR closing a piece followed by an LF opening the next becomes
		/// one LF, and the next piece's first byte is skipped.
		/// </summary>
		public unsafe void RemoveCRString()
		{
			PieceCopyContextD context = default(PieceCopyContextD);
			if ((IntPtr)FFirstPiece != IntPtr.Zero)
			{
				PPieceHeader piece = FFirstPiece;
				context.FirstPiece = (PPieceHeader)IntPtr.Zero;
				context.LastPiece = (PPieceHeader)IntPtr.Zero;
				context.DestPiece = (PPieceHeader)IntPtr.Zero;
				context.Dest = IntPtr.Zero;
				context.DestEnd = IntPtr.Zero;
				int skip = 0;
				context.Used = (int)GetSize();
				while ((IntPtr)piece != IntPtr.Zero)
				{
					if (piece.Used > skip)
					{
						IntPtr pieceAddress = (IntPtr)piece;
						int dataOffset = sizeof(TPieceHeader) + skip;
						context.SourceStart = (IntPtr.Size == 4) ? (IntPtr)(pieceAddress.ToInt32() + dataOffset) : (IntPtr)(pieceAddress.ToInt64() + dataOffset);
						context.Source = context.SourceStart;
						int lastOffset = piece.Used - 1 - skip;
						IntPtr end = (IntPtr.Size == 4) ? (IntPtr)(context.Source.ToInt32() + lastOffset) : (IntPtr)(context.Source.ToInt64() + lastOffset);
						while (Devart.Dac.Units.MemUtils.PtrCompare(context.Source, end) < 0)
						{
							if (Devart.Dac.Units.MemUtils.PtrCompare(context.Dest, context.DestEnd) >= 0)
							{
								BeginRemoveStringPiece(this, ref context);
							}
							ushort chars = (ushort)Marshal.ReadInt16(context.Source);
							if (chars == 2573)
							{
								Marshal.WriteByte(context.Dest, 10);
								context.Source = (IntPtr.Size == 4) ? (IntPtr)(context.Source.ToInt32() + 2) : (IntPtr)(context.Source.ToInt64() + 2);
								context.Dest = (IntPtr.Size == 4) ? (IntPtr)(context.Dest.ToInt32() + 1) : (IntPtr)(context.Dest.ToInt64() + 1);
							}
							else
							{
								Marshal.WriteByte(context.Dest, (byte)chars);
								context.Source = (IntPtr.Size == 4) ? (IntPtr)(context.Source.ToInt32() + 1) : (IntPtr)(context.Source.ToInt64() + 1);
								context.Dest = (IntPtr.Size == 4) ? (IntPtr)(context.Dest.ToInt32() + 1) : (IntPtr)(context.Dest.ToInt64() + 1);
							}
						}
						if (context.Source == end)
						{
							byte lastByte = Marshal.ReadByte(context.Source);
							if (Devart.Dac.Units.MemUtils.PtrCompare(context.Dest, context.DestEnd) >= 0)
							{
								BeginRemoveStringPiece(this, ref context);
							}
							bool nextStartsWithLf;
							if (lastByte == 13 && (IntPtr)piece.Next != IntPtr.Zero)
							{
								IntPtr nextAddress = (IntPtr)piece.Next;
								int headerSize = sizeof(TPieceHeader);
								nextStartsWithLf = Marshal.ReadByte((IntPtr.Size == 4) ? (IntPtr)(nextAddress.ToInt32() + headerSize) : (IntPtr)(nextAddress.ToInt64() + headerSize)) == 10;
							}
							else
							{
								nextStartsWithLf = false;
							}
							skip = nextStartsWithLf ? 1 : 0;
							if (skip == 1)
							{
								lastByte = 10;
							}
							Marshal.WriteByte(context.Dest, lastByte);
							context.Dest = (IntPtr.Size == 4) ? (IntPtr)(context.Dest.ToInt32() + 1) : (IntPtr)(context.Dest.ToInt64() + 1);
						}
						else
						{
							skip = 0;
						}
					}
					context.Used -= piece.Used;
					PPieceHeader done = piece;
					piece = piece.Next;
					Marshal.FreeHGlobal((IntPtr)done);
				}
				if (context.Dest != IntPtr.Zero)
				{
					int rest = (IntPtr.Size == 4) ? (context.Dest.ToInt32() - context.DestEnd.ToInt32()) : (int)(context.Dest.ToInt64() - context.DestEnd.ToInt64());
					// DestEnd is the piece's data end, so this yields the bytes written.
					context.DestPiece.Used = context.DestPiece.Size + rest;
				}
				FFirstPiece = context.FirstPiece;
			}
		}
		/// <summary>
		/// Runs the MemData type's class constructor before any member here is used; the instance
		/// constructor reads MemData.DefaultPieceSize.
		/// </summary>
		static TCRBlobData()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.MemData).TypeHandle);
		}
		/// <summary>
		/// Closes the current output piece and starts a new one at the tail of the chain held in
		/// the context. The old piece's Used is set from how far Dest passed or fell short of
		/// DestEnd. Linking goes through the context rather than AppendPiece because FFirstPiece
		/// still heads the source chain being consumed.
		/// </summary>
		private static unsafe void BeginAddStringPiece([In] TCRBlobData Self, [In] ref PieceCopyContextC context)
		{
			int sourceOffset = (IntPtr.Size == 4) ? (context.SourceStart.ToInt32() - context.Source.ToInt32()) : (int)(context.SourceStart.ToInt64() - context.Source.ToInt64());
			// context.Used counts bytes from the start of the current source piece, and
			// SourceStart - Source is minus the bytes consumed in it. With Used 300 and 40 bytes
			// consumed, remaining is 260.
			int remaining = context.Used + sourceOffset;
			if (context.Dest != IntPtr.Zero)
			{
				int rest = (IntPtr.Size == 4) ? (context.Dest.ToInt32() - context.DestEnd.ToInt32()) : (int)(context.Dest.ToInt64() - context.DestEnd.ToInt64());
				context.DestPiece.Used = context.DestPiece.Size - 1 + rest;
			}
			// Every byte may become two, so small remainders get twice their size. With FPieceSize
			// 100, 30 unread bytes give a 60-byte piece and 70 unread bytes give a 100-byte piece.
			if (remaining < Self.FPieceSize / 2)
			{
				int size = remaining << 1;
				AllocPiece(Elrevia.Delphi.Units.System.GetClassReference(Self) as TCRBlobData.BlobDataFactory, ref context.DestPiece, size);
			}
			else
			{
				AllocPiece(Elrevia.Delphi.Units.System.GetClassReference(Self) as TCRBlobData.BlobDataFactory, ref context.DestPiece, Self.FPieceSize);
			}
			IntPtr pieceAddress = (IntPtr)context.DestPiece;
			int headerSize = sizeof(TPieceHeader);
			context.Dest = (IntPtr.Size == 4) ? (IntPtr)(pieceAddress.ToInt32() + headerSize) : (IntPtr)(pieceAddress.ToInt64() + headerSize);
			int endOffset = context.DestPiece.Size - 1;
			context.DestEnd = (IntPtr.Size == 4) ? (IntPtr)(context.Dest.ToInt32() + endOffset) : (IntPtr)(context.Dest.ToInt64() + endOffset);
			// The owner mark lets DeletePiece and FreePiece treat the piece as linked in this blob
			// once the chain is installed as FFirstPiece.
			context.DestPiece.Blob = Self.GetHashCode();
			context.DestPiece.Prev = context.LastPiece;
			if ((IntPtr)context.LastPiece != IntPtr.Zero)
			{
				context.LastPiece.Next = context.DestPiece;
			}
			context.LastPiece = context.DestPiece;
			if ((IntPtr)context.FirstPiece == IntPtr.Zero)
			{
				context.FirstPiece = context.DestPiece;
			}
		}
		/// <summary>
		/// Same as BeginAddStringPiece, except that output cannot outgrow input. The new piece
		/// therefore takes exactly the unread byte count when that is below FPieceSize, and DestEnd
		/// is the full data end.
		/// </summary>
		private static unsafe void BeginRemoveStringPiece([In] TCRBlobData Self, [In] ref PieceCopyContextD context)
		{
			int sourceOffset = (IntPtr.Size == 4) ? (context.SourceStart.ToInt32() - context.Source.ToInt32()) : (int)(context.SourceStart.ToInt64() - context.Source.ToInt64());
			int remaining = context.Used + sourceOffset;
			if (context.Dest != IntPtr.Zero)
			{
				int rest = (IntPtr.Size == 4) ? (context.Dest.ToInt32() - context.DestEnd.ToInt32()) : (int)(context.Dest.ToInt64() - context.DestEnd.ToInt64());
				context.DestPiece.Used = context.DestPiece.Size + rest;
			}
			if (remaining < Self.FPieceSize)
			{
				AllocPiece(Elrevia.Delphi.Units.System.GetClassReference(Self) as TCRBlobData.BlobDataFactory, ref context.DestPiece, remaining);
			}
			else
			{
				AllocPiece(Elrevia.Delphi.Units.System.GetClassReference(Self) as TCRBlobData.BlobDataFactory, ref context.DestPiece, Self.FPieceSize);
			}
			IntPtr pieceAddress = (IntPtr)context.DestPiece;
			int headerSize = sizeof(TPieceHeader);
			context.Dest = (IntPtr.Size == 4) ? (IntPtr)(pieceAddress.ToInt32() + headerSize) : (IntPtr)(pieceAddress.ToInt64() + headerSize);
			int endOffset = context.DestPiece.Size;
			context.DestEnd = (IntPtr.Size == 4) ? (IntPtr)(context.Dest.ToInt32() + endOffset) : (IntPtr)(context.Dest.ToInt64() + endOffset);
			context.DestPiece.Blob = Self.GetHashCode();
			context.DestPiece.Prev = context.LastPiece;
			if ((IntPtr)context.LastPiece != IntPtr.Zero)
			{
				context.LastPiece.Next = context.DestPiece;
			}
			context.LastPiece = context.DestPiece;
			if ((IntPtr)context.FirstPiece == IntPtr.Zero)
			{
				context.FirstPiece = context.DestPiece;
			}
		}
		/// <summary>
		/// Unicode version of BeginAddStringPiece, with the same sizing rule. DestEnd is 2 bytes
		/// short of the end to leave room for a 4-byte pair, and the old piece's Used is Size - 2
		/// plus the overshoot.
		/// </summary>
		private static unsafe void BeginAddUnicodePiece([In] TCRBlobData Self, [In] ref PieceCopyContextA context)
		{
			int sourceOffset = (IntPtr.Size == 4) ? (context.SourceStart.ToInt32() - context.Source.ToInt32()) : (int)(context.SourceStart.ToInt64() - context.Source.ToInt64());
			int remaining = context.Used + sourceOffset;
			if (context.Dest != IntPtr.Zero)
			{
				int rest = (IntPtr.Size == 4) ? (context.Dest.ToInt32() - context.DestEnd.ToInt32()) : (int)(context.Dest.ToInt64() - context.DestEnd.ToInt64());
				context.DestPiece.Used = context.DestPiece.Size - 2 + rest;
			}
			if (remaining < Self.FPieceSize / 2)
			{
				int size = remaining << 1;
				AllocPiece(Elrevia.Delphi.Units.System.GetClassReference(Self) as TCRBlobData.BlobDataFactory, ref context.DestPiece, size);
			}
			else
			{
				AllocPiece(Elrevia.Delphi.Units.System.GetClassReference(Self) as TCRBlobData.BlobDataFactory, ref context.DestPiece, Self.FPieceSize);
			}
			IntPtr pieceAddress = (IntPtr)context.DestPiece;
			int headerSize = sizeof(TPieceHeader);
			context.Dest = (IntPtr.Size == 4) ? (IntPtr)(pieceAddress.ToInt32() + headerSize) : (IntPtr)(pieceAddress.ToInt64() + headerSize);
			int endOffset = context.DestPiece.Size - 2;
			context.DestEnd = (IntPtr.Size == 4) ? (IntPtr)(context.Dest.ToInt32() + endOffset) : (IntPtr)(context.Dest.ToInt64() + endOffset);
			context.DestPiece.Blob = Self.GetHashCode();
			context.DestPiece.Prev = context.LastPiece;
			if ((IntPtr)context.LastPiece != IntPtr.Zero)
			{
				context.LastPiece.Next = context.DestPiece;
			}
			context.LastPiece = context.DestPiece;
			if ((IntPtr)context.FirstPiece == IntPtr.Zero)
			{
				context.FirstPiece = context.DestPiece;
			}
		}
		/// <summary>
		/// Unicode version of BeginRemoveStringPiece: the new piece is sized to the unread bytes
		/// when below FPieceSize and to FPieceSize otherwise, with DestEnd at the full data end.
		/// </summary>
		private static unsafe void BeginRemoveUnicodePiece([In] TCRBlobData Self, [In] ref PieceCopyContextB context)
		{
			int sourceOffset = (IntPtr.Size == 4) ? (context.SourceStart.ToInt32() - context.Source.ToInt32()) : (int)(context.SourceStart.ToInt64() - context.Source.ToInt64());
			int remaining = context.Used + sourceOffset;
			if (context.Dest != IntPtr.Zero)
			{
				int rest = (IntPtr.Size == 4) ? (context.Dest.ToInt32() - context.DestEnd.ToInt32()) : (int)(context.Dest.ToInt64() - context.DestEnd.ToInt64());
				context.DestPiece.Used = context.DestPiece.Size + rest;
			}
			if (remaining < Self.FPieceSize)
			{
				AllocPiece(Elrevia.Delphi.Units.System.GetClassReference(Self) as TCRBlobData.BlobDataFactory, ref context.DestPiece, remaining);
			}
			else
			{
				AllocPiece(Elrevia.Delphi.Units.System.GetClassReference(Self) as TCRBlobData.BlobDataFactory, ref context.DestPiece, Self.FPieceSize);
			}
			IntPtr pieceAddress = (IntPtr)context.DestPiece;
			int headerSize = sizeof(TPieceHeader);
			context.Dest = (IntPtr.Size == 4) ? (IntPtr)(pieceAddress.ToInt32() + headerSize) : (IntPtr)(pieceAddress.ToInt64() + headerSize);
			int endOffset = context.DestPiece.Size;
			context.DestEnd = (IntPtr.Size == 4) ? (IntPtr)(context.Dest.ToInt32() + endOffset) : (IntPtr)(context.Dest.ToInt64() + endOffset);
			context.DestPiece.Blob = Self.GetHashCode();
			context.DestPiece.Prev = context.LastPiece;
			if ((IntPtr)context.LastPiece != IntPtr.Zero)
			{
				context.LastPiece.Next = context.DestPiece;
			}
			context.LastPiece = context.DestPiece;
			if ((IntPtr)context.FirstPiece == IntPtr.Zero)
			{
				context.FirstPiece = context.DestPiece;
			}
		}
	}
}
