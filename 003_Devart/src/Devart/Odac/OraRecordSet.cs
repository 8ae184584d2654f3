/*
 * Provides a record set whose rows come from a command and are held in memory as linked items,
 * optionally inside fixed-size blocks. Each record buffer holds the field data first, then one
 * two-byte indicator per field starting at DataSize. Object-valued fields (LOBs, objects,
 * date-times, intervals) keep a GC handle at the field offset, and the null, compare and free
 * routines resolve that handle back to the object. For scrollable cursors, FFetchStart and
 * FFetchEnd mark which absolute positions are in memory. Bookmarks store positions so that rows
 * already dropped can be fetched again. Command, connection and their cached settings come from
 * SetCommand, SetConnection and Disconnect.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Devart.Dac;
using Devart.Dac.Units;
using Devart.Odac.Units;
using TCommandType = Devart.Dac.TCommandType;

namespace Devart.Odac
{
	[TUnitName("Devart.Odac.OraClasses")]
	public partial class OraRecordSet : TCRRecordSet
	{
		/// <summary>
		/// Stored and returned through property id 1003 in SetProp and GetProp.
		/// </summary>
		internal bool FAutoClose;
		internal bool FDeferredLobRead;
		internal Elrevia.Vcl.TThread hExecFetchThread;
		internal Elrevia.Vcl.TThread hFetchAllThread;
		/// <summary>
		/// Unmanaged buffer sized by AllocFetchBlock as FFetchBlockItemSize bytes per row for
		/// FFetchRows rows, plus a LOB tail; IntPtr.Zero when nothing is allocated.
		/// </summary>
		internal OracleCursor FFetchCursor;
		internal IntPtr FFetchBlock;
		internal int FFetchBlockItemSize;
		/// <summary>
		/// When true, items are linked one by one instead of packed into blocks; FreeAllItems,
		/// GetBookmark and SetToBookmark each branch on it.
		/// </summary>
		internal bool FPieceFetch;
		internal IntPtr FFetchItems;
		internal bool FFetchAbsolute;
		/// <summary>
		/// FFetchStart and FFetchEnd are the absolute positions at the first and last end of the
		/// rows held in memory; GetBlockFetchPos and GetItemFetchPos count from them.
		/// </summary>
		internal int FFetchStart;
		internal int FFetchEnd;
		internal IntPtr FGCHandle;
		internal bool FHasConvertedFields;
		internal Elrevia.Vcl.TEvent hEvent;
		/// <summary>
		/// Set by BreakFetch to ask an ongoing fetch to stop.
		/// </summary>
		internal bool FStopFetch;
		internal bool FFetching;
		protected internal OraCommand FCommand;
		protected internal OraConnection FConnection;
		internal bool FDisableInitFields;
		internal bool FDisconnectedMode;
		internal bool FUseUnicode;
		internal int FCharLength;
		internal bool FHasObjectFields;
		internal string FTempFilterText;

		/// <summary>
		/// Empty strings are stored as null, and rows are fetched 25 at a time unless property 21
		/// changes that.
		/// </summary>
		public OraRecordSet(): base()
		{
			FRequireEmptyStrToNull = true;
			FFetchRows = 25;
			hEvent = new TEvent(IntPtr.Zero, true, true, "", false);
			FHasObjectFields = false;
		}

		public override void ExecCommand()
		{
			// True only when this call must prepare the command itself; the finally block uses it
			// so that it only unprepares what it prepared here.
			bool fInBlockingMode = CommandType != TCommandType.ctCursor && !Prepared;
			if (fInBlockingMode)
				FCommand.Prepare();
			try
			{
				base.ExecCommand();
				InitFetchCursor();
				SetCommandType();
				// A non-blocking, non-cursor command is marked for a later forced unprepare,
				// because the finally block below skips unpreparing in non-blocking mode.
				FCommand.FForceUnprepare = FCommand.FNonBlocking && CommandType != TCommandType.ctCursor;
			}
			finally
			{
				if (!FCommand.FNonBlocking && CommandType != TCommandType.ctCursor)
				{
					if (fInBlockingMode && FCommand.GetPrepared())
						FCommand.Unprepare();
				}
			}
		}

		public override void BreakFetch()
		{
			FStopFetch = true;
		}

		public override void Disconnect()
		{
			// Snapshots disconnected mode, Unicode use and character length from the connection
			// into fields before the base disconnect, so the getters can still return them once
			// FConnection is null.
			GetDisconnectedMode();
			GetUseUnicode();
			GetCharLength();
			base.Disconnect();
		}

		/// <summary>
		/// Computes the per-row byte size of top-level complex or converted fields and allocates
		/// one unmanaged block for FFetchRows rows. Child fields are skipped. Each LOB field also
		/// adds 2 bytes per row after the rows. Example: a type-20 field of Length 10 (11 bytes)
		/// plus one type-16 field (8 bytes with 64-bit pointers) gives 19 bytes per row, so with 25
		/// rows it allocates 19*25 + (1*25)*2 = 525 bytes.
		/// </summary>
		internal void AllocFetchBlock()
		{
			unsafe
			{
				// Any previous block is released first, so repeated calls do not leak.
				if (FFetchBlock != IntPtr.Zero)
					FreeFetchBlock();
				TFieldDesc Field;
				int i;
				int fLobsCount = 0;
				FFetchBlockItemSize = 0;
				for (i = 0; i <= FieldCount-1; i++)
				{
					Field = Fields[i];
					if (Field.HasParent())
						continue;
					if ((Elrevia.Delphi.Units.System.GetMetaFromObject(this) as FieldTypeClassifier).IsComplexFieldType(Field.DataType) || IsConvertedFieldType(Field.DataType))
					{
						// && binds tighter than ||, so type 20 always matches here, while type 14
						// matches only with sub-type 1 or 120; these take Length bytes plus one.
						if (Field.DataType == 20 || Field.DataType == 14 && 
							(Field.SubDataType == 1 || Field.SubDataType == 120))
						{
							FFetchBlockItemSize += Field.Length + 1;
							continue;
						}
						// Same grouping: type 26 always, type 30 only with sub-type 25 or 121;
						// these take two bytes per unit of Length plus two, e.g. Length 10 gives
						// 22 bytes.
						if (Field.DataType == 26 || Field.DataType == 30 && 
							(Field.SubDataType == 25 || Field.SubDataType == 121))
						{
							FFetchBlockItemSize += ((Field.Length) << 1) + 2;
							continue;
						}
						switch (Field.DataType)
						{
							case 23:
								FFetchBlockItemSize += Field.Length + 2;
								break;
							case 16:
								FFetchBlockItemSize += sizeof(IntPtr);
								fLobsCount++;
								break;
							case 11:
							case 27:
							case 28:
							case 115:
								FFetchBlockItemSize += 11 << 1;
								break;
							case 116:
								FFetchBlockItemSize += 2 * sizeof(IntPtr);
								break;
							default:
								FFetchBlockItemSize += sizeof(IntPtr);
								break;
						}
					}
				}
				// When no field needs space, FFetchBlock stays IntPtr.Zero.
				if (FFetchBlockItemSize > 0)
					FFetchBlock = Marshal.AllocHGlobal(FFetchBlockItemSize * FFetchRows + ((fLobsCount * FFetchRows) << 1));
			}

        }

		internal void FreeFetchBlock()
		{
			if (FFetchBlock != IntPtr.Zero)
				Marshal.FreeHGlobal(FFetchBlock);
			FFetchBlock = IntPtr.Zero;
			FFetchBlockItemSize = 0;
        }

        #region Properties getter-setter

		internal bool GetNonBlocking()
		{
			return FCommand.FNonBlocking;
		}

		/// <summary>
		/// Allocates the GC handle for this record set on first use and returns the same handle on
		/// later calls.
		/// </summary>
		internal IntPtr GetGCHandle()
		{
			if (FGCHandle == IntPtr.Zero)
				FGCHandle = MemUtils.AllocGCHandle(this, false);
			return FGCHandle;
		}

		/// <summary>
		/// Refreshes the cached value from the connection when one is attached; otherwise returns
		/// the value last cached.
		/// </summary>
		internal bool GetUseUnicode()
		{
			if (FConnection != null)
				FUseUnicode = FConnection.FUseUnicode;
			return FUseUnicode;
		}

		internal int GetCharLength()
		{
			if (FConnection != null)
				FCharLength = FConnection.FCharLength;
			return FCharLength;
		}
        #endregion

		internal bool IsConvertedFieldType(ushort DataType)
		{
			if (DataType == 11 || DataType == 27 ||
				DataType == 28 || DataType == 31)
				return true;
			else
				return false;
		}

		protected internal override void CreateCommand()
		{
			SetCommand(new OraCommand());
		}

		/// <summary>
		/// The connection is taken from the new command, so FCommand and FConnection stay paired; a
		/// command that is not an OraCommand leaves FConnection unchanged.
		/// </summary>
		protected internal override void SetCommand(TCRCommand Value)
		{
			base.SetCommand(Value);

			FCommand = Value as OraCommand;
			if (FCommand != null)
				FConnection = FCommand.FConnection;
		}

		protected internal override bool NeedInitFieldsOnPrepare()
		{
			return base.NeedInitFieldsOnPrepare() || HasCursorParams();
		}

		protected internal override void InternalOpen(bool DisableInitFields = false)
		{
			base.InternalOpen(DisableInitFields);
		}

		/// <summary>
		/// Two bytes of null indicator per field, e.g. 5 fields give 10 bytes; SetNull and GetNull
		/// address them at DataSize + (FieldNo-1)*2.
		/// </summary>
		protected internal override ushort GetIndicatorSize()
		{
			return (ushort)(FieldCount << 1);
		}

		protected internal override bool GetEOF()
		{
			// When the current item is missing or is the last item held, EOF is reported at once
			// if an exec-fetch thread exists; otherwise this blocks on hEvent with no timeout
			// before asking the base class.
			if (CurrentItem == IntPtr.Zero || CurrentItem.Next == IntPtr.Zero)
			{
				if (hExecFetchThread != null)
					return true;
				else
					hEvent.WaitFor(System.UInt32.MaxValue);
			}

			return base.GetEOF();
		}

		/// <summary>
		/// Fetching backwards is only possible through a cursor reference that is scrollable; every
		/// scrollable branch in this class depends on this test.
		/// </summary>
		protected internal override bool CanFetchBack()
		{
			return FCommand.FCursorRef != null && FCommand.FCursorRef.FScrollable;
		}

		/// <summary>
		/// Walks the item list from FirstItem and leaves both list ends empty. Items are freed
		/// through BlockMan only in piece-fetch mode and only when they carry flag 238; in block
		/// mode the items stay inside their blocks.
		/// </summary>
		protected internal void FreeAllItems()
		{
			PItemHeader Next;

			while (FirstItem != IntPtr.Zero)
			{
				Next = FirstItem.Next;
				if (FirstItem.Flag == 238 && FPieceFetch) BlockMan.FreeItem(FirstItem);
				FirstItem = Next;
			}
			LastItem = (PItemHeader)IntPtr.Zero;
		}

		/// <summary>
		/// Finishes a fetch-all. The body runs when a fetch-all thread existed, or when the command
		/// is in blocking mode; otherwise it returns at once.
		/// </summary>
		protected internal void EndFetchAll(Exception E)
		{
			if (hFetchAllThread != null)
				hFetchAllThread = null;
			else
			if (FCommand == null || GetNonBlocking())
				return;
				
			if (GetNonBlocking() && IndexFields.Count > 0)
				SortItems();

			// The handler receives true when no exception ended the fetch.
			if (FAfterFetchAll != null)
				FAfterFetchAll((E == null) ? true : false);

			if (FCommand.FNonBlocking && (E is OraError2))
			{
				// Handled starts as true, so only a connection error handler that sets it to false
				// leads to Abort.
				bool Handled = true;
				FConnection.DoError(E as OraError2, ref Handled);
				if (!Handled)
					Elrevia.Vcl.Units.SysUtils.Abort();
			}
		}

		/// <summary>
		/// Fetch callback that supplies a fresh blob piece for row Iter of the define handle
		/// Define. It finds the field whose Handle matches Define, reads the TBlob handle from that
		/// row's slot in FFetchItems, appends a piece of PieceSize bytes and returns its data
		/// pointer. BufLen points at the piece's Used counter, which is preset to the full size.
		/// Ind points at the row's indicator for this field.
		/// </summary>
		protected internal unsafe int CallbackDefine(IntPtr Define, uint Iter, ref IntPtr Buf, ref IntPtr BufLen,
			ref byte PieceStatus, ref IntPtr Ind)
		{
			ushort FieldOffset;

			for (FieldOffset = 0; FieldOffset < FieldCount; FieldOffset++)
				if (Fields[FieldOffset].Handle == Define) break;
			if (FieldOffset >= FieldCount)
				Elrevia.Delphi.Units.System.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Oracle\\Source\\OraClasses.pas", 12518);
			TBlob Blob;
			uint VarDataSize;
			PPieceHeader Piece = default(PPieceHeader);

			// The offset of row Iter is Iter*(RecordSize + item header) plus the item header, and
			// the field offset is added to that; e.g. Iter 2 reaches the third item.
			Blob = MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(FFetchItems, (RecordSize + sizeof(TItemHeader)) * (int)(Iter) + sizeof(TItemHeader) + Fields[FieldOffset].Offset)) as TBlob;
			VarDataSize = (uint)Blob.PieceSize;
			TBlob.AllocPiece(Elrevia.Delphi.Units.System.GetMetaFromObject(Blob) as TBlob.BlobFactory, ref Piece, (int)VarDataSize);
			Blob.AppendPiece(Piece);
			Buf = MemData.PieceData(Piece);
			Piece.Used = (int)VarDataSize;
			BufLen = MemData.PieceUsedPtr(Piece);
			Ind = MemUtils.PtrOffset(FFetchItems, (RecordSize + sizeof(TItemHeader)) * (int)(Iter) + sizeof(TItemHeader) + DataSize + (FieldOffset << 1));
			// For client versions from 8160 up to, but not including, 9000, the indicator pointer
			// is moved back by Iter*2 bytes, since (-Iter) << 1 equals -2*Iter.
			if (OraCall.OCIVersion >= 8160 && OraCall.OCIVersion < 9000)
				Ind = MemUtils.PtrOffset(Ind, -(int)(Iter) << 1);
			PieceStatus = 2;

			return -24200;
		}

		protected internal IntPtr GCHandle
		{
			get
			{
				return GetGCHandle();
			}
		}

		protected internal bool DisconnectedMode
		{
			get
			{
				return GetDisconnectedMode();
			}
		}

		protected internal bool UseUnicode
		{
			get
			{
				return GetUseUnicode();
			}
		}

		protected internal int CharLength
		{
			get
			{
				return GetCharLength();
			}
		}

		public override TFieldDesc.FieldDescFactory GetFieldDescType()
		{
			return OciFieldDesc.FieldDescFactory.Instance;
		}

		/// <summary>
		/// Writes -1 (null) or 0 into the field's indicator and mirrors the state into any object
		/// the field holds; child fields are instead cleared through PutChildField.
		/// </summary>
		public override void SetNull(ushort FieldNo, IntPtr RecBuf, bool Value)
		{
			TFieldDesc Field = Fields[FieldNo - 1];

			if (!Field.HasParent())
			{
				short nullInd = Value ? ((short)-1) : ((short)0);

				unsafe
				{
					*((short*)((byte*)RecBuf + DataSize + ((FieldNo - 1) << 1))) = nullInd;

					TBlob Blob;
					// Setting a blob field to null also empties the blob object, while setting it
					// non-null leaves the blob content as it is.
					if (Value && (Elrevia.Delphi.Units.System.GetMetaFromObject(this) as FieldTypeClassifier).IsBlobFieldType(Field.DataType))
					{
						Blob = MemUtils.GetGCHandleTarget(*(IntPtr*)((byte*)RecBuf + Field.Offset)) as TBlob;
						if (Blob != null)
							Blob.Clear();
					}

					switch (Field.DataType)
					{
						case 15:
						case 17:
						case 18:
							{
								OraDbObject DbObject = MemUtils.GetGCHandleTarget(*(IntPtr*)((byte*)RecBuf + Field.Offset)) as OraDbObject;
								if (DbObject != null)
									DbObject.IsNull = Value;
								break;
							}

						case 109:
						case 110:
						case 111:
							{
								OciDateTime DateTimeObject = MemUtils.GetGCHandleTarget(*(IntPtr*)((byte*)RecBuf + Field.Offset)) as OciDateTime;
								if (DateTimeObject != null)
									Marshal.WriteInt16(DateTimeObject.FIndicator, nullInd);
								break;
							}

						case 112:
						case 113:
							{
								Interval2 IntervalObject = MemUtils.GetGCHandleTarget(*(IntPtr*)((byte*)RecBuf + Field.Offset)) as Interval2;
								if (IntervalObject != null)
									Marshal.WriteInt16(IntervalObject.FIndicator, nullInd);
								break;
							}

						case 115:
							{
								IntPtr Ptr;

								Ptr = *(IntPtr*)((byte*)RecBuf + Field.Offset);
								OraDataObject DataObject = MemUtils.GetGCHandleTarget(Ptr) as OraDataObject;
								if (DataObject != null)
									Marshal.WriteInt16(DataObject.FIndicator, nullInd);
								break;
							}
					}
				}
			}
			else
				PutChildField(Field, RecBuf, IntPtr.Zero);
		}

		/// <summary>
		/// A top-level field is null when its indicator reads -1, except types 15, 17 and 18, which
		/// ask their object's IsNull instead. A true result is then passed through GetNullByBlob,
		/// which decides the final answer.
		/// </summary>
		public override bool GetNull(ushort FieldNo, IntPtr RecBuf)
		{
			TFieldDesc Field = Fields[FieldNo - 1];

			bool Result;
			if (!Field.HasParent())
			{
				if ((Field.DataType == 15) ||
					(Field.DataType == 17) ||
					(Field.DataType == 18))
				{
					// The object is read without a null check, so these fields must always hold a
					// live object handle.
					OraDbObject DbObject = MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(RecBuf, Field.Offset)) as OraDbObject;
					Result = DbObject.IsNull;
				}
				else
					Result = (Marshal.ReadInt16(RecBuf, DataSize + ((FieldNo-1) << 1)) == -1);

				// A non-null type-8 value still counts as null unless byte 0 is above 100, the
				// 16-bit word at offset 2 is nonzero, and bytes 4, 5 and 6 lie in 1..24, 1..60 and
				// 1..60.
				if (!Result && Field.DataType == 8)
				{
					IntPtr Buf;

					Buf = MemUtils.PtrOffset(RecBuf, Field.Offset);

					Result = !((Marshal.ReadByte(Buf, 0) > 100) && (Marshal.ReadInt16(Buf, 2) != 0) && 
						(Marshal.ReadByte(Buf, 4) >= 1) && (Marshal.ReadByte(Buf, 5) >= 1) &&
						(Marshal.ReadByte(Buf, 6) >= 1) && (Marshal.ReadByte(Buf, 4) <= 24) &&
						(Marshal.ReadByte(Buf, 5) <= 60) && (Marshal.ReadByte(Buf, 6) <= 60));
				}
			}
			else
				Result = GetChildFieldIsNull(Field, RecBuf);

			if (Result)
				Result = GetNullByBlob(FieldNo, RecBuf);

			return Result;
		}

		/// <summary>
		/// Only top-level fields in the millisecond and date-time formats are converted here; child
		/// fields and other formats go to the base class.
		/// </summary>
		public override void GetDateFromBuf(IntPtr Buf, TFieldDesc Field, IntPtr Date, TDateFormat Format)
		{
			if (Field.HasParent())
			{
				base.GetDateFromBuf(Buf, Field, Date, Format);
				return;
			}

			switch(Format)
			{
				case TDateFormat.dfMSecs:
                    try
                    {
                        // If conversion raises EConvertError, the millisecond form falls back to
                        // 86400000.0 and the date-time form to 0 instead of failing.
                        unsafe { *((double*)Date) = (double)OraClasses.OraDateToMSecs(Buf); }
                    }
                    catch (EConvertError)
                    {
                        unsafe { *((double*)Date) = 86400000.0; }
                    }
					return;

				case TDateFormat.dfDateTime:
					try
					{
						unsafe { *((double*)Date) = (double)OraClasses.OraDateToDateTime(Buf); }
					}
					catch (EConvertError)
					{
						unsafe { *((double*)Date) = 0; }
					}
					return;
			}
			base.GetDateFromBuf(Buf, Field, Date, Format);
		}

		public override void PutDateToBuf(IntPtr Buf, TFieldDesc Field, IntPtr Date, TDateFormat Format)
		{
			if (Field.HasParent())
			{
				base.PutDateToBuf(Buf, Field, Date, Format);
				return;
			}

			switch(Format)
			{
				case TDateFormat.dfMSecs:
					unsafe { OraClasses.MSecsToOraDate(*((double*)Date), Buf); }
					return;

				case TDateFormat.dfDateTime:
					unsafe { OraClasses.DateTimeToOraDate((TDateTime)(*(double*)(Date)), Buf); }
					return;
			}
			base.PutDateToBuf(Buf, Field, Date, Format);
		}

		/// <summary>
		/// Types 107 and 117 are copied with NeedConvertEOL deciding between the AddCR helpers and
		/// a raw copy of Field.Size bytes; the Unicode helper is given a character count, e.g. Size
		/// 40 gives 20.
		/// </summary>
		public override void GetFieldData(TFieldDesc Field, IntPtr FieldBuf, IntPtr Dest)
		{
			switch (Field.DataType)
			{
				case 107:
					if (NeedConvertEOL())
						MemData.AddCRString(FieldBuf, Dest, Field.Size);
					else
						MemUtils.CopyBuffer(FieldBuf, Dest, Field.Size);
					break;
				case 117:
					if (NeedConvertEOL())
						MemData.AddCRUnicode(FieldBuf, Dest, Field.Size / 2);
					else
						MemUtils.CopyBuffer(FieldBuf, Dest, Field.Size);
					break;
				default:
					base.GetFieldData(Field, FieldBuf, Dest);
					break;
			}
		}

		/// <summary>
		/// Only when the command's SQL type is 34 and it has cursor parameters does the field list
		/// change with parameter values.
		/// </summary>
		public override bool FieldListDependsOnParams()
		{
			return (FCommand != null) && (FCommand.FSQLType == 34) && HasCursorParams();
		}

		/// <summary>
		/// Frees the shared object behind each top-level field of the listed types, skipping
		/// blob-type fields unless WithBlob is true, then lets the base class free its part. Each
		/// such field must hold a live handle, as Free is called without a null check.
		/// </summary>
		public override void FreeComplexFields(IntPtr RecBuf, bool WithBlob)
		{
			int i;

			for (i = 0; i <= FieldCount-1; i++)
			{
				TFieldDesc Field = Fields[i];
				if (!Field.HasParent())
				{
					if (!(Elrevia.Delphi.Units.System.GetMetaFromObject(this) as FieldTypeClassifier).IsBlobFieldType(Field.DataType) || WithBlob)
						switch (Field.DataType)
						{
							case 15:
							case 16:
							case 17:
							case 18:
							case 32:
							case 102:
							case 103:
							case 104:
							case 105:
							case 109:
							case 110:
							case 111:
							case 112:
							case 113:
							case 115:
							case 116:
							case 123:
								{
									TSharedObject Obj;
									Obj = MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(RecBuf, Field.Offset)) as TSharedObject;
									Obj.Free();
								}
								break;
						}
				}
			}
			base.FreeComplexFields(RecBuf, WithBlob);
		}

		public override int CompareFields(IntPtr RecBuf1, IntPtr RecBuf2, TFieldDesc FieldDesc, TCompareOptions Options = default(TCompareOptions))
		{
			int Result;

			// Types 109 to 113 and 115 are compared here with nulls ordered first: null against
			// non-null gives -1, non-null against null gives 1, and two nulls give 0.
			if ((FieldDesc.DataType >= 109 && FieldDesc.DataType <= 113) ||
				FieldDesc.DataType == 115)
			{
				IntPtr Value1Pointer = IntPtr.Zero;
				IntPtr Value1;
				bool Value1IsNull = false;
				bool Value2IsNull;

				try
				{
					if (FieldDesc.ParentField == null)
					{
						Value1 = MemUtils.PtrOffset(RecBuf1, FieldDesc.Offset);
						Value1IsNull = GetNull(FieldDesc.FieldNo, RecBuf1);
					}
					else
					{
						// A child field has no slot of its own in RecBuf1, so its value is copied
						// into a temporary 4001-byte buffer that the finally block releases.
						Value1Pointer = Marshal.AllocHGlobal(4001);
						Value1 = Value1Pointer;
						GetField(FieldDesc.FieldNo, RecBuf1, Value1, ref Value1IsNull);
					}

					Value2IsNull = GetNull(FieldDesc.FieldNo, RecBuf2);

					if (Value1IsNull && !Value2IsNull)
						Result = -1;
					else
						if (!Value1IsNull && Value2IsNull)
							Result = 1;
						else
							if (Value1IsNull && Value2IsNull)
								Result = 0;
							else
							{
								ushort DataType = FieldDesc.DataType;
								Result = CompareFieldValue(Value1, DataType, FieldDesc, RecBuf2, Options);
							}
				}
				finally
				{
					if (Value1Pointer != IntPtr.Zero)
						Marshal.FreeHGlobal(Value1Pointer);
				}
			}
			else
				Result = base.CompareFields(RecBuf1, RecBuf2, FieldDesc, Options);

			return Result;
		}

		/// <summary>
		/// When backward fetching is possible and the window does not start at position 0, items in
		/// memory are dropped and the next fetch restarts from the beginning in absolute mode.
		/// </summary>
		public override void SetToBegin()
		{
			base.SetToBegin();
			if (CanFetchBack() && FFetchStart != 0)
			{
				FFetchAbsolute = true;
				FreeAllItems();
				FFetchEnd = 0;
			}
		}

		/// <summary>
		/// With a scrollable cursor the bookmark stores positions rather than relying on the item
		/// pointer. In piece mode Order is the item's absolute position. In block mode
		/// RefreshIteration is the block's starting position and Order is the index inside it, e.g.
		/// an item at block header plus 3*ItemSize gives Order 3.
		/// </summary>
		public override unsafe void GetBookmark(PRecBookmark Bookmark)
		{
			if (CanFetchBack())
			{
				Bookmark.Item = CurrentItem;
				if (CurrentItem != IntPtr.Zero)
					if (FPieceFetch)
						Bookmark.Order = GetItemFetchPos(CurrentItem);
					else
					{
						Bookmark.RefreshIteration = GetBlockFetchPos(CurrentItem.Block);
						int ItemSize = RecordSize + sizeof(TItemHeader);
						Bookmark.Order = (MemUtils.PtrSubstract(CurrentItem, CurrentItem.Block) - sizeof(TBlockHeader)) / ItemSize;
					}
			}
			else
				base.GetBookmark(Bookmark);
		}
		
		/// <summary>
		/// Restores a position saved by GetBookmark. The saved item is reused only if it still has
		/// flag 238 and its recomputed position matches. Otherwise rows near the window are fetched
		/// onward from it, and a position far away resets the window and fetches from that
		/// position.
		/// </summary>
		public override void SetToBookmark(PRecBookmark Bookmark)
		{
			FetchStartValue FetchStart = default(FetchStartValue);

			if (CanFetchBack())
			{
				if (Bookmark.Item != IntPtr.Zero)
				{
					FBOF = false;
					FEOF = false;
					if (FPieceFetch)
					{
						if (Bookmark.Item.Flag == 238 &&
							Bookmark.Order == GetItemFetchPos(Bookmark.Item))
								CurrentItem = Bookmark.Item;
						else
						{
							// Near means within half of DefaultItemCount of either end. With
							// DefaultItemCount 64 and window 100..150, Order 80 runs Fetch(true)
							// 22 times (80 to 101), Order 160 runs Fetch(false) 11 times (150 to
							// 160), and Order 200 resets the window.
							if (Bookmark.Order >= (FFetchStart-(BlockMan.DefaultItemCount >> 1)) && 
								Bookmark.Order < (FFetchEnd+(BlockMan.DefaultItemCount >> 1)))
							{
								if (Bookmark.Order < FFetchStart)
								{
									for (int i = Bookmark.Order; i <= (FFetchStart+1); i++)
										Fetch(true);
									CurrentItem = FirstItem;
								}
								else
								if (Bookmark.Order > FFetchEnd)
								{
									for (int i = FFetchEnd; i < (Bookmark.Order+1); i++)
										Fetch(false);
									CurrentItem = LastItem;
								}
							}
							else
							{
								FreeAllItems();
								FFetchAbsolute = true;
								FFetchStart = Bookmark.Order;
								FFetchEnd = Bookmark.Order;
								FirstItem = (PItemHeader)IntPtr.Zero;
								LastItem = (PItemHeader)IntPtr.Zero;
								Fetch(false);
								CurrentItem = FirstItem;
							}
						}
					}
					else
					{
						PItemHeader Header = Bookmark.Item;
						if (Header.Flag == 238 && Bookmark.RefreshIteration == GetBlockFetchPos(Bookmark.Item.Block))
							CurrentItem = Bookmark.Item;
						else
						{
							// The target is the block start plus the index, e.g. 75 + 5 = 80; only
							// a target within FFetchRows of the window is fetched onward, and at
							// most one Fetch call is made.
							FetchStart.AFetchStart = Bookmark.RefreshIteration + Bookmark.Order;
							if (FetchStart.AFetchStart >= (FFetchStart-FFetchRows) && FetchStart.AFetchStart < (FFetchEnd+FFetchRows))
							{
								if (FetchStart.AFetchStart < FFetchStart)
									Fetch(true);
								else
								if (FetchStart.AFetchStart > FFetchEnd)
									Fetch(false);
								// The first block covers positions from FFetchEnd minus its used
								// items; if the target is not there, the next block, starting at
								// FFetchStart, is searched.
								if (!SeekItemInBlock(this, ref FetchStart, BlockMan.FirstBlock, FFetchEnd-BlockMan.FirstBlock.UsedItems))
									SeekItemInBlock(this, ref FetchStart, BlockMan.FirstBlock.Next, FFetchStart);
							}
							else
							{
								FreeAllItems();
								FFetchAbsolute = true;
								FFetchStart = FetchStart.AFetchStart;
								FFetchEnd = FetchStart.AFetchStart;
								FirstItem = (PItemHeader)IntPtr.Zero;
								LastItem = (PItemHeader)IntPtr.Zero;
								Fetch(false);
								CurrentItem = FirstItem;
							}

							// The list ends are cut so that traversal cannot run past the items
							// now held in memory.
							if (FirstItem != IntPtr.Zero)
								FirstItem.Prev = (PItemHeader)IntPtr.Zero;
							if (LastItem != IntPtr.Zero)
								LastItem.Next = (PItemHeader)IntPtr.Zero;
						}
					}
				}
				else
					CurrentItem = (PItemHeader)IntPtr.Zero;
			}
			else
				base.SetToBookmark(Bookmark);
		}

		/// <summary>
		/// Frees the objects in type-31 fields for the rows of a block that the fetch left
		/// unfilled, from Entry.Fetched to FFetchRows-1, when the record set has converted fields.
		/// </summary>
		private static unsafe void ReleaseConvertedFields(ref BlockFetchStateEntry Entry, OraRecordSet Self)
		{
			if (Self.FHasConvertedFields)
			{
				TFieldDesc Field;
				for (int i = Entry.Fetched; i <= Self.FFetchRows - 1; i++)
				{
					IntPtr RecBuf = MemUtils.PtrOffset((IntPtr)Entry.Block, sizeof(TBlockHeader) + i * Entry.ItemSize + sizeof(TItemHeader));
					for (int j = 0; j <= Self.FieldCount - 1; j++)
					{
						Field = Self.Fields[j];
						if (!Field.HasParent() && Field.DataType == 31)
						{
							TSharedObject Obj = MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(RecBuf, Field.Offset)) as OciDateTime;
							Obj.Free();
						}
					}
				}
			}
		}

		/// <summary>
		/// Frees complex fields, blobs included, in every row of a block; row i starts at block
		/// header + i*ItemSize + item header.
		/// </summary>
		private static unsafe void FreeBlockComplexFields(ref BlockFetchStateEntry Entry, OraRecordSet Self)
		{
			if (Self.HasComplexFields)
			{
				for (int i = 0; i <= Self.FFetchRows - 1; i++)
					Self.FreeComplexFields(MemUtils.PtrOffset((IntPtr)Entry.Block, sizeof(TBlockHeader) + i * Entry.ItemSize + sizeof(TItemHeader)), true);
			}
		}

		/// <summary>
		/// Makes Block1 and Block2 a two-element list with open ends, the layout GetBlockFetchPos
		/// and SetToBookmark expect.
		/// </summary>
		private static void LinkBlocks(PBlockHeader Block1, PBlockHeader Block2)
		{
			Block1.Prev = (PBlockHeader)IntPtr.Zero;
			Block1.Next = Block2;
			Block2.Next = (PBlockHeader)IntPtr.Zero;
			Block2.Prev = Block1;
		}

		/// <summary>
		/// The first block's start is counted back from FFetchEnd, e.g. FFetchEnd 100 with 25 used
		/// items gives 75; any other block is taken to start at FFetchStart.
		/// </summary>
		public int GetBlockFetchPos(PBlockHeader Block)
		{
			if (Block == BlockMan.FirstBlock)
				return FFetchEnd-BlockMan.FirstBlock.UsedItems;
			else
				return FFetchStart;
		}

		/// <summary>
		/// Counts back along Prev links to FirstItem and adds that count to FFetchStart, e.g. the
		/// third item gives FFetchStart + 2; an item outside the list is counted until the chain
		/// ends.
		/// </summary>
		public int GetItemFetchPos(PItemHeader Item)
		{
			int Result = FFetchStart;
			while (Item != IntPtr.Zero && Item != (IntPtr)FirstItem)
			{
				Item = Item.Prev;
				Result++;
			}
			return Result;
		}

		/// <summary>
		/// Sets CurrentItem when the target lies in [ABlockFetchStart, ABlockFetchStart +
		/// UsedItems), e.g. start 75 with 25 used items and target 80 selects the item at block
		/// header + 5*ItemSize; it returns false, changing nothing, when the target is outside the
		/// block.
		/// </summary>
		private static unsafe bool SeekItemInBlock(OraRecordSet Self, ref FetchStartValue FetchStart, PBlockHeader Block, int ABlockFetchStart)
		{
			if (Block != IntPtr.Zero && (FetchStart.AFetchStart >= ABlockFetchStart) && (FetchStart.AFetchStart < (ABlockFetchStart+Block.UsedItems)))
			{
				int ItemSize = Self.RecordSize + sizeof(TItemHeader);
				Self.CurrentItem = (PItemHeader)MemUtils.PtrOffset((IntPtr)Block, sizeof(TBlockHeader) + (FetchStart.AFetchStart - ABlockFetchStart) * ItemSize);
				if (Self.CurrentItem.Flag != 238)
					Elrevia.Delphi.Units.System.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Oracle\\Source\\OraClasses.pas", 14706);
				return true;
			}
			return false;
		}

		public override void SetConnection(TCRConnection Value)
		{
			base.SetConnection(Value);
			FConnection = (Value as OraConnection);
		}

		public override bool SetProp(int Prop, Object Value)
		{
			bool Result = true;
			switch (Prop)
			{
				case 21: 
				{
					// The fetch block is freed before the base class applies this property, so the
					// next AllocFetchBlock builds it again.
					FreeFetchBlock();
					Result = base.SetProp(Prop, Value);
					break;
				}

				case 50:
					FCommand.FFieldsAsString = Convert.ToBoolean(Value);
					break;

				case 1003:
					FAutoClose = Convert.ToBoolean(Value);
					break;

				case 1007:
					FDeferredLobRead = Convert.ToBoolean(Value);
					break;

				default:
					Result = base.SetProp(Prop, Value);
					break;
			}
			return Result;
		}

		public override bool GetProp(int Prop, ref Object Value)
		{
			bool Result = true;
			switch (Prop)
			{
				// Reports the fetched-row count kept on the command rather than on this record
				// set.
				case 23:
					Value = FCommand.FFetchedRows;
					break;

				case 1003:
					Value = FAutoClose;
					break;

				case 1007:
					Value = FDeferredLobRead;
					break;

				case 1032:
					Value = FHasObjectFields;
					break;

				default:
					Result = base.GetProp(Prop, ref Value);
					break;
			}
			return Result;
		}
	}
}
