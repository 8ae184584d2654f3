/*
 * Prepares and executes a TOCICommand, chooses which cursor to read, and fetches its rows into
 * item buffers kept by the block manager. Rows come in one at a time through FetchPiece
 * (scrollable cursors, OCI Lite, or OCI73 with zero-length long fields) or through FetchArray
 * otherwise. The static helpers at the end stage complex values in the unmanaged FFetchBlock.
 * Complex values (LOBs, objects, refs, cursors, timestamps, intervals, numbers) are
 * GC-handle-referenced objects whose handles sit in the record buffer; CreateComplexFields creates
 * them and FreeComplexFields frees them. In non-blocking mode ExecFetch and FetchAll run
 * DoExecFetch and DoFetchAllPulse on connection threads, coordinated by hEvent, FStopFetch and
 * FFetching. For scrollable cursors only the rows between FFetchStart and FFetchEnd stay in
 * memory, and bookmarks keep fetch positions so rows can be fetched again.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Vcl.Units;
using Devart.Dac;
using Devart.Dac.Units;
using Devart.Odac.Units;

namespace Devart.Odac
{
	[Elrevia.Delphi.TUnitNameAttribute("Devart.Odac.OraClassesUni")]
	public partial class TOCIRecordSet : Devart.Dac.TCRRecordSet
	{
		/// <summary>
		/// When set, Fetch cancels the command if OnBeforeFetch cancels, and unprepares the command
		/// once the cursor reaches csFetched. Read and written through property 1003.
		/// </summary>
		internal bool FAutoClose;
		/// <summary>
		/// When set, FetchPiece only marks fetched LOBs and files as needing a read, even if
		/// FCacheLobs is on. Property 1007.
		/// </summary>
		internal bool FDeferredLobRead;
		/// <summary>
		/// Thread running DoExecFetch in non-blocking mode. EndExecFetch clears it, and
		/// InternalClose, Reopen and GetEOF test it to see whether execution is still running.
		/// </summary>
		internal Elrevia.Vcl.TThread hExecFetchThread;
		/// <summary>
		/// Thread running DoFetchAllPulse, started by FetchAll in non-blocking mode and cleared by
		/// EndFetchAll.
		/// </summary>
		internal Elrevia.Vcl.TThread hFetchAllThread;
		/// <summary>
		/// Cursor the rows are read from: either the command's FCursorRef or a cursor-typed
		/// parameter chosen by InitFetchCursor. DoExecFetch makes it the command's cursor.
		/// </summary>
		internal TOraCursor FFetchCursor;
		/// <summary>
		/// Unmanaged buffer built by AllocFetchBlock. It holds FFetchRows consecutive slots of
		/// FFetchBlockItemSize bytes, followed by FFetchRows two-byte indicators for each ref
		/// field.
		/// </summary>
		internal nint FFetchBlock;
		/// <summary>
		/// Bytes one row needs in FFetchBlock. It must equal the sum of the steps
		/// AdvanceComplexFieldOffset takes over that row's fields.
		/// </summary>
		internal int FFetchBlockItemSize;
		/// <summary>
		/// True when rows are fetched one at a time through FetchPiece. DoExecFetch sets it, and it
		/// also changes how bookmarks and FreeAllItems work.
		/// </summary>
		internal bool FPieceFetch;
		/// <summary>
		/// Address of the item FetchPiece is filling. CallbackDefine uses it as the base when it
		/// computes a row address from its iteration number.
		/// </summary>
		internal nint FFetchItems;
		/// <summary>
		/// When true, the next forward FetchPiece asks for absolute position FFetchEnd + 1 instead
		/// of the next row. It is set by SetToBegin and by bookmark jumps, and after each fetch it
		/// is reset to that fetch's FetchBack.
		/// </summary>
		internal bool FFetchAbsolute;
		/// <summary>
		/// Fetch position at the front of the rows held in memory for a scrollable cursor. Back
		/// fetches request this position and then decrement it.
		/// </summary>
		internal int FFetchStart;
		/// <summary>
		/// Fetch position at the back of the rows held in memory. A forward fetch increments it,
		/// and an absolute forward fetch requests FFetchEnd + 1.
		/// </summary>
		internal int FFetchEnd;
		/// <summary>
		/// Created lazily by GetGCHandle and freed in Dispose. It is passed to DefineDynamic and
		/// sent in the after-fetch window message.
		/// </summary>
		internal nint FGCHandle;
		/// <summary>
		/// Makes the block helpers also handle the converted types 11, 27, 28 and 31, and not only
		/// complex types.
		/// </summary>
		internal bool FHasConvertedFields;
		/// <summary>
		/// Pulsed when a thread starts work and when rows arrive during a non-blocking fetch-all.
		/// Reset before a thread starts and set when DoExecFetch or DoFetchAllPulse finishes.
		/// GetEOF and InternalClose wait on it.
		/// </summary>
		internal Elrevia.Vcl.TEvent hEvent;
		/// <summary>
		/// Request flag checked by the DoFetchAll loop before each row. BreakFetch, InternalClose
		/// and Reopen raise it.
		/// </summary>
		internal bool FStopFetch;
		/// <summary>
		/// True for the whole run of DoFetchAll, so InternalClose can spin until the loop has left.
		/// </summary>
		internal bool FFetching;
		/// <summary>
		/// Only initialized here and reported through property 1032.
		/// </summary>
		internal bool FHasObjectFields;
		/// <summary>
		/// Filter text held back while a non-blocking execution is running. EndExecFetch applies it
		/// after a successful run.
		/// </summary>
		internal string FTempFilterText;
		/// <summary>
		/// Tells DoExecFetch to skip InitFields. The non-blocking path sets it because ExecFetch
		/// has already initialized fields on the calling thread.
		/// </summary>
		internal bool FDisableInitFields;
		/// <summary>
		/// This and the next two fields cache connection settings. Their getters refresh them
		/// whenever FConnection is set, so the last values survive after Disconnect.
		/// </summary>
		internal bool FDisconnectedMode;
		internal bool FUseUnicode;
		internal int FCharLength;
		/// <summary>
		/// Typed view of the command passed to SetCommand. It is null if that command is not a
		/// TOCICommand.
		/// </summary>
		protected internal TOCICommand FCommand;
		/// <summary>
		/// Taken from the command in SetCommand and replaced by SetConnection.
		/// </summary>
		protected internal TOCIConnection FConnection;

		/// <summary>
		/// Scans all parameters and returns true on the first one with DataType 32. A command with
		/// no parameters gives false.
		/// </summary>
		internal bool HasCursorParams()
		{
			bool hasCursor = false;
			int last = FCommand.GetParamCount() - 1;
			for (int i = 0; i <= last; i++)
			{
				if (FCommand.GetParam(i).DataType == 32)
				{
					hasCursor = true;
					break;
				}
			}
			return hasCursor;
		}

		/// <summary>
		/// Chooses the cursor to fetch from. It defaults to the command's FCursorRef. For native
		/// cursors with FSQLType 34 it uses the first cursor parameter whose statement type is 2,
		/// and it sets FCommandType to match.
		/// </summary>
		internal void InitFetchCursor()
		{
			FFetchCursor = FCommand.FCursorRef;
			TOraCursor cursor;
			int statementType = default;
			// Only this combination replaces the default. For every other command FCommandType is
			// left as it was.
			if (FCommand.NativeCursor() && FCommand.FSQLType == 34)
			{
				FFetchCursor = null;
				int last = FCommand.GetParamCount() - 1;
				for (int i = 0; i <= last; i++)
				{
					if (FCommand.GetParam(i).DataType == 32)
					{
						cursor = FCommand.GetParam(i).GetAsCursor();
						// Parameters whose cursor object is null or has no statement handle are
						// skipped.
						if (cursor != null && cursor.hOCIStmt != IntPtr.Zero)
						{
							// The statement type is read from the handle only when OCIVersion is
							// at least 9100. Below that every bound cursor counts as type 2, so
							// the first usable cursor parameter wins.
							if (OraCallUni.OCIVersion >= 9100u)
								OraCallUni.Check(OraCallUni.OCIAttrGet2.Invoke(cursor.OCIStmt, 4u, ref statementType, IntPtr.Zero, 182u, FCommand.hOCIError), IntPtr.Zero);
							else
								statementType = 2;
							if (statementType == 2)
							{
								FFetchCursor = cursor;
								break;
							}
						}
					}
				}
				// If no parameter qualified, the command runs as a plain statement; otherwise it
				// is treated as a cursor.
				if (FFetchCursor == null)
					FCommandType = TCommandType.ctStatement;
				else
					FCommandType = TCommandType.ctCursor;
			}
		}

		/// <summary>
		/// Fetches one row into a new item and links it at the back of the list (or at the front
		/// when FetchBack is set). Returns true only when the fetch status is 0. The command is
		/// Busy for the whole call and released on every path, including the early exit when the
		/// cursor is not yet bound.
		/// </summary>
		internal unsafe bool FetchPiece(bool FetchBack = false)
		{
			PItemHeader item = default;
			byte piece = default;
			PPieceHeader pieceHeader = default;
			nint buffer = default;
			uint iteration = default, index = default;
			nint handle = default;
			TParamDirection direction = default;
			TFieldDesc field;
			ushort i;
			TBlob blob;
			int status;
			bool fetched = false;
			FCommand.Busy();
			if (FCommand.GetCursorState() < TCursorState.csBound)
			{
				FCommand.Release();
			}
			else
			{
				try
				{
					// In unidirectional mode only one row is kept. The existing first item's
					// complex objects are freed and its memory is reused, so this branch never
					// calls AllocItem.
					if (FUniDirectional && (nint)FirstItem != IntPtr.Zero)
					{
						item = FirstItem;
						FreeComplexFields(MemUtils.PtrOffset((nint)item, sizeof(TItemHeader)), true);
						FirstItem = (PItemHeader)IntPtr.Zero;
						LastItem = (PItemHeader)IntPtr.Zero;
						CurrentItem = (PItemHeader)IntPtr.Zero;
					}
					else
					{
						// A scrollable cursor with no free item left evicts a row from the
						// opposite end to make room, then shifts the window. For example, a
						// forward fetch over rows 10..35 frees the oldest row and FFetchStart
						// becomes 11.
						if (CanFetchBack() && (nint)BlockMan.FirstFree == IntPtr.Zero && (nint)BlockMan.FirstBlock != IntPtr.Zero)
						{
							if (FetchBack)
							{
								if ((nint)LastItem != IntPtr.Zero)
								{
									item = LastItem.Prev;
									BlockMan.FreeItem(LastItem);
									LastItem = item;
									if ((nint)item != IntPtr.Zero)
										item.Next = (PItemHeader)IntPtr.Zero;
									FFetchEnd--;
								}
							}
							else if ((nint)FirstItem != IntPtr.Zero)
							{
								// Forward fetch: the first item is freed and its successor becomes
								// the head.
								item = FirstItem.Next;
								BlockMan.FreeItem(FirstItem);
								FirstItem = item;
								if ((nint)item != IntPtr.Zero)
									item.Prev = (PItemHeader)IntPtr.Zero;
								FFetchStart++;
							}
						}
						// In the scrollable branch the evicted slot is what makes this allocation
						// possible when the block manager is full.
						BlockMan.AllocItem(ref item);
					}
					// At BOF the window collapses onto FFetchEnd and LastItem is forgotten; at EOF
					// it collapses onto FFetchStart and FirstItem is forgotten. The linking code
					// then treats the new item as the first one on that side.
					if (CanFetchBack())
					{
						if (FBOF)
						{
							FFetchStart = FFetchEnd;
							LastItem = (PItemHeader)IntPtr.Zero;
						}
						if (FEOF)
						{
							FFetchEnd = FFetchStart;
							FirstItem = (PItemHeader)IntPtr.Zero;
						}
					}
					// Complex objects must exist before the define calls, because the defines
					// point at storage those objects own.
					CreateComplexFields(MemUtils.PtrOffset((nint)item, sizeof(TItemHeader)), true);
					try
					{
						// Item layout: header, then DataSize bytes of field data, then a two-byte
						// indicator per field. For example, field index 3 has its indicator at
						// DataSize + 6.
						nint recBuf = MemUtils.PtrOffset((nint)item, sizeof(TItemHeader));
						nint indicators = MemUtils.PtrOffset(recBuf, DataSize);
						uint pieceSize;
						// The connection is held busy only around the defines and fetch calls. The
						// finally block further down releases it.
						FConnection.BusyWait();
						int needData, noData;
						nint objHandle;
						try
						{
							for (i = 0; i < FieldCount; i++)
							{
								field = Fields[i];
								// Child fields and non-data descriptors have no buffer of their
								// own and get no define.
								if (!field.HasParent() && field.FieldDescKind == TFieldDescKind.fdkData)
								{
									nint valuePtr = MemUtils.PtrOffset(recBuf, field.Offset);
									nint indicator;
									// XML fields (type 116) use the object's own indicator, which
									// is zeroed first, instead of the record's indicator area.
									if (field.DataType == 116)
									{
										objHandle = Marshal.ReadIntPtr(valuePtr);
										indicator = (MemUtils.GetGCHandleTarget(objHandle) as TOraObject).IndicatorPtr;
										Marshal.WriteIntPtr(indicator, IntPtr.Zero);
									}
									else
									{
										indicator = MemUtils.PtrOffset(indicators, i << 1);
									}
									// For object-backed types, valuePtr is replaced by the address
									// of the native handle inside the object, so the driver writes
									// straight into that object.
									switch (field.DataType)
									{
										// Cursor fields are marked csExecuted so that the nested
										// cursor can be fetched without being executed again.
										case 32:
											objHandle = Marshal.ReadIntPtr(valuePtr);
											(MemUtils.GetGCHandleTarget(objHandle) as TOraCursor).State = TCursorState.csExecuted;
											valuePtr = (MemUtils.GetGCHandleTarget(objHandle) as TOraCursor).OCIStmtPtr;
											break;
										case 102:
										case 103:
										case 104:
										case 105:
										case 123:
											valuePtr = (MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(valuePtr)) as TOraLob).OCILobLocatorPtr;
											break;
										case 15:
										case 17:
										case 18:
										case 116:
											valuePtr = (MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(valuePtr)) as TOraObject).InstancePtr;
											break;
										case 16:
											valuePtr = (MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(valuePtr)) as TOraRef).OCIRefPtr;
											break;
										// Inline subtypes 1 and 120 get a first piece of Length +
										// 1 bytes appended to the blob, and that piece is defined
										// as an ordinary buffer.
										case 14:
											if (field.SubDataType == 1 || field.SubDataType == 120)
											{
												TBlob.AllocPiece(Elrevia.Delphi.Units.System.GetMetaFromObject(MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(valuePtr)) as TBlob) as TBlob.BlobFactory, ref pieceHeader, field.Length + 1);
												(MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(valuePtr)) as TBlob).AppendPiece(pieceHeader);
												valuePtr = MemUtils.PtrOffset((nint)pieceHeader, sizeof(TPieceHeader));
											}
											break;
										// Wide inline subtypes need two bytes per character plus
										// two. For example, Length 100 gives a 202-byte piece.
										case 30:
											if (field.SubDataType == 25 || field.SubDataType == 121)
											{
												TBlob.AllocPiece(Elrevia.Delphi.Units.System.GetMetaFromObject(MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(valuePtr)) as TBlob) as TBlob.BlobFactory, ref pieceHeader, (field.Length << 1) + 2);
												(MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(valuePtr)) as TBlob).AppendPiece(pieceHeader);
												valuePtr = MemUtils.PtrOffset((nint)pieceHeader, sizeof(TPieceHeader));
											}
											break;
										// String types get a new StringHeap buffer whose pointer
										// is stored in the record, and the buffer itself is
										// defined. Type 20 uses Length + 1 bytes, type 26 uses
										// Length * 2 + 2, and type 23 uses Length + 2.
										case 20:
											objHandle = StringHeap.NewBuf(field.Length + 1);
											Marshal.WriteIntPtr(valuePtr, objHandle);
											valuePtr = objHandle;
											break;
										case 26:
											objHandle = StringHeap.NewBuf((field.Length << 1) + 2);
											Marshal.WriteIntPtr(valuePtr, objHandle);
											valuePtr = objHandle;
											break;
										case 23:
											objHandle = StringHeap.NewBuf(field.Length + 2);
											Marshal.WriteIntPtr(valuePtr, objHandle);
											valuePtr = objHandle;
											break;
										case 109:
										case 110:
										case 111:
											valuePtr = (MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(valuePtr)) as TOraTimeStamp).OCIDateTimePtr;
											break;
										case 112:
										case 113:
											valuePtr = (MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(valuePtr)) as TOraInterval).OCIIntervalPtr;
											break;
										// The TOraNumber stored in the record supplies its native
										// number storage as the define target.
										case 115:
											objHandle = Marshal.ReadIntPtr(valuePtr);
											valuePtr = (MemUtils.GetGCHandleTarget(objHandle) as TOraNumber).OCINumberPtr;
											break;
									}
									ushort dataType = field.DataType;
									// Long types 13, 14 and 30 other than the inline subtypes are
									// defined for piecewise transfer instead of to a fixed buffer.
									if ((dataType == 13 || dataType == 14 || dataType == 30) &&
										field.SubDataType != 1 && field.SubDataType != 25 && field.SubDataType != 120 && field.SubDataType != 121)
									{
										// With the OCI73 call style the define gets no buffer, and
										// the pieces are pulled in the status == needData loop
										// below.
										if (FCommand.FOCICallStyle == TOCICallStyle.OCI73)
										{
											FCommand.DefinePieceData(field, IntPtr.Zero, indicator);
										}
										else
										{
											// Other call styles define dynamically. The driver
											// calls the callback at OCICallbackDefinePtr with this
											// object's GCHandle, and CallbackDefine then supplies
											// blob pieces. Charset 1000 is passed for Unicode
											// blobs, and the connection charset otherwise.
											objHandle = Marshal.ReadIntPtr(valuePtr);
											ushort charsetId;
											if ((MemUtils.GetGCHandleTarget(objHandle) as TBlob).IsUnicode)
												charsetId = 1000;
											else
												charsetId = FConnection.FCharsetId;
											FCommand.DefineDynamic(field, GCHandle, OraClassesUni.OCICallbackDefinePtr, charsetId);
										}
									}
									else
									{
										FCommand.DefineData(field, valuePtr, indicator);
									}
								}
							}
							// Must be set before the fetch, because CallbackDefine runs inside
							// InternalFetchPiece and finds the row through this pointer.
							FFetchItems = (nint)item;
							// A back fetch requests absolute position FFetchStart with mode 32;
							// for example, with FFetchStart 5 it fetches position 5 and
							// FFetchStart becomes 4 after linking. An absolute forward fetch asks
							// for FFetchEnd + 1, and a normal fetch asks for the next row with
							// mode 2.
							if (FetchBack)
								status = FCommand.InternalFetchPiece(32, FFetchStart);
							else if (FFetchAbsolute)
								status = FCommand.InternalFetchPiece(32, FFetchEnd + 1);
							else
								status = FCommand.InternalFetchPiece(2, 0);
							// After a back fetch the next forward fetch is absolute as well,
							// because sequential fetching no longer continues from FFetchEnd.
							FFetchAbsolute = FetchBack;
							// The status codes that mean more data is needed and no data depend on
							// the call style. For any style other than OCI73 and OCI80 the
							// connection is checked and both codes are 0, so a status of 0 enters
							// the piece branch below.
							if (FCommand.FOCICallStyle == TOCICallStyle.OCI73)
							{
								needData = -3130;
								noData = 4;
							}
							else if (FCommand.FOCICallStyle == TOCICallStyle.OCI80)
							{
								needData = 99;
								noData = 100;
							}
							else
							{
								FConnection.CheckOCI();
								needData = 0;
								noData = 0;
							}
							if (status == needData)
							{
								// GlobalBuf is a process-wide pointer-sized buffer, allocated once
								// and zeroed here. Once the final piece is reported, remaining
								// data is directed into it.
								if (OraClassesUni.GlobalBuf == IntPtr.Zero)
									OraClassesUni.GlobalBuf = Marshal.AllocHGlobal(sizeof(nint));
								Marshal.WriteIntPtr(OraClassesUni.GlobalBuf, IntPtr.Zero);
								for (i = 0; i < FieldCount; i++)
								{
									field = Fields[i];
									if (field.FieldDescKind == TFieldDescKind.fdkData)
									{
										// Same long-type test as the define loop, but it also
										// covers the inline types 14 and 30 with their subtypes
										// excluded.
										if (field.DataType == 13 ||
											field.DataType == 14 && field.SubDataType != 1 && field.SubDataType != 120 ||
											field.DataType == 30 && field.SubDataType != 25 && field.SubDataType != 121)
										{
											if (status != needData)
												Elrevia.Delphi.Units.System.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Oracle\\Source\\OraClasses.pas", 13564);
											// GetPI reports which handle and piece the driver is
											// waiting on. Only piece values 0 and 1 are accepted,
											// and anything else asserts with blob left null.
											FCommand.GetPI(ref handle, ref piece, ref buffer, ref iteration, ref index, ref direction);
											blob = null;
											if (piece == 1 || piece == 0)
											{
												objHandle = Marshal.ReadIntPtr((nint)item, sizeof(TItemHeader) + field.Offset);
												blob = MemUtils.GetGCHandleTarget(objHandle) as TBlob;
											}
											else
											{
												Elrevia.Delphi.Units.System.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Oracle\\Source\\OraClasses.pas", 13576);
											}
											// Each pass gives the driver a new piece of
											// blob.PieceSize bytes, fetches, and keeps the piece
											// only if bytes arrived. For example, with PieceSize
											// 32768 a return of 4464 bytes reallocates the piece
											// to 4464 before it is appended.
											do
											{
												pieceSize = (uint)blob.PieceSize;
												TBlob.AllocPiece(Elrevia.Delphi.Units.System.GetMetaFromObject(blob) as TBlob.BlobFactory, ref pieceHeader, (int)pieceSize);
												// SetPI hands over the piece buffer, pieceSize as an
												// in/out length, and this field's indicator slot in
												// the item.
												FCommand.SetPI(handle, 6u, piece, MemUtils.PtrOffset((nint)pieceHeader, sizeof(TPieceHeader)), ref pieceSize, MemUtils.PtrOffset(indicators, i << 1));
												status = FCommand.InternalFetchPiece(2, 0);
												if (pieceSize > 0u)
												{
													pieceHeader.Used = (int)pieceSize;
													if (pieceSize < (uint)blob.PieceSize)
														blob.ReallocPiece(ref pieceHeader, (int)pieceSize);
													blob.AppendPiece(pieceHeader);
												}
												else
												{
													blob.FreePiece(pieceHeader);
												}
												FCommand.GetPI(ref handle, ref piece, ref buffer, ref iteration, ref index, ref direction);
												// When piece 1 is reported, a 4-byte target in
												// GlobalBuf is supplied, so whatever the driver
												// still sends does not land in the blob.
												if (piece == 1)
												{
													pieceSize = 4u;
													FCommand.SetPI(handle, 6u, piece, OraClassesUni.GlobalBuf, ref pieceSize, IntPtr.Zero);
												}
												// The loop ends on success, on no data, or when
												// piece 1 was reported.
												if (status == 0 || status == noData)
													break;
											} while (piece != 1);
										}
										else if (field.DataType == 20)
										{
											objHandle = MemUtils.PtrOffset((nint)item, sizeof(TItemHeader) + field.Offset);
											buffer = Marshal.ReadIntPtr(objHandle);
											Marshal.WriteIntPtr(objHandle, StringHeap.ReAllocStr(buffer, field.Fixed && TrimFixedChar));
										}
										else if (field.DataType == 26)
										{
											objHandle = MemUtils.PtrOffset((nint)item, sizeof(TItemHeader) + field.Offset);
											buffer = Marshal.ReadIntPtr(objHandle);
											Marshal.WriteIntPtr(objHandle, StringHeap.ReAllocStr(buffer, field.Fixed && TrimFixedChar));
										}
										else if (field.DataType == 23)
										{
											// For type 23 the buffer starts with a 16-bit length,
											// and length + 2 bytes are copied into a new buffer
											// before the old one is disposed. For example, a
											// prefix of 10 gives a 12-byte buffer.
											buffer = MemUtils.PtrOffset((nint)item, sizeof(TItemHeader) + field.Offset);
											nint newBuf = StringHeap.NewBuf(Marshal.ReadInt16(Marshal.ReadIntPtr(buffer)) + 2);
											MemUtils.CopyBuffer(Marshal.ReadIntPtr(buffer), newBuf, Marshal.ReadInt16(Marshal.ReadIntPtr(buffer)) + 2);
											StringHeap.DisposeBuf(Marshal.ReadIntPtr(buffer));
											Marshal.WriteIntPtr(buffer, newBuf);
										}
									}
								}
								// GlobalBuf is left holding this constant after the piece loop.
								Marshal.WriteInt32(OraClassesUni.GlobalBuf, 16777215);
							}
							else if (FCommand.FOCICallStyle == TOCICallStyle.OCI73 && status != noData)
							{
								Elrevia.Delphi.Units.System.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Oracle\\Source\\OraClasses.pas", 13629);
							}
						}
						finally
						{
							// The connection is released even when a define or fetch throws.
							FConnection.Release();
						}
						// Only status 0 counts as a fetched row. Any other status frees the item
						// below and returns false.
						fetched = status == 0;
						if (fetched)
						{
							// Post-processing sets each complex value from the fetched data before
							// the row becomes visible.
							if (HasComplexFields)
							{
								for (i = 0; i < FieldCount; i++)
								{
									field = Fields[i];
									if (field.FieldDescKind == TFieldDescKind.fdkData)
									{
										objHandle = Marshal.ReadIntPtr((nint)item, sizeof(TItemHeader) + field.Offset);
										switch (field.DataType)
										{
											case 13:
											case 14:
												// An inline blob piece holds NUL-terminated data, so
												// Used becomes its string length. Piecewise blobs
												// are compressed instead.
												if (field.SubDataType == 1 || field.SubDataType == 120)
												{
													PPieceHeader firstPiece = (MemUtils.GetGCHandleTarget(objHandle) as TBlob).FirstPiece();
													firstPiece.Used = MemUtils.StrLen(MemUtils.PtrOffset((nint)(MemUtils.GetGCHandleTarget(objHandle) as TBlob).FirstPiece(), sizeof(TPieceHeader)));
												}
												else
												{
													(MemUtils.GetGCHandleTarget(objHandle) as TBlob).Compress();
												}
												break;
											// Wide inline pieces count characters, so Used is
											// StrLenW * 2; for example, 5 characters give 10
											// bytes.
											case 30:
												if (field.SubDataType == 25 || field.SubDataType == 121)
												{
													PPieceHeader firstPiece = (MemUtils.GetGCHandleTarget(objHandle) as TBlob).FirstPiece();
													firstPiece.Used = MemUtils.StrLenW(MemUtils.PtrOffset((nint)(MemUtils.GetGCHandleTarget(objHandle) as TBlob).FirstPiece(), sizeof(TPieceHeader))) << 1;
												}
												else
												{
													(MemUtils.GetGCHandleTarget(objHandle) as TBlob).Compress();
												}
												break;
											// LOBs are always flagged as needing a read, and are
											// read now only if FDeferredLobRead is off and
											// FCacheLobs is on.
											case 102:
											case 103:
											case 123:
												(MemUtils.GetGCHandleTarget(objHandle) as TOraLob).FNeedReadLob = true;
												if (!FDeferredLobRead && FCommand.FCacheLobs)
													(MemUtils.GetGCHandleTarget(objHandle) as TOraLob).ReadLob();
												break;
											// Files are read only if Exists reports true, and each
											// file is closed again even if ReadLob throws.
											case 104:
											case 105:
												(MemUtils.GetGCHandleTarget(objHandle) as TOraFile).FNeedReadLob = true;
												if (!FDeferredLobRead && FCommand.FCacheLobs)
												{
													TOraFile file = MemUtils.GetGCHandleTarget(objHandle) as TOraFile;
													if (file.Exists())
													{
														file.Open();
														try
														{
															file.ReadLob();
														}
														finally
														{
															file.Close();
														}
													}
												}
												break;
											// A ref is pinned only when the driver returned a
											// non-null ref.
											case 16:
												TOraRef reference = MemUtils.GetGCHandleTarget(objHandle) as TOraRef;
												if (reference.OCIRef != IntPtr.Zero)
													reference.Pin();
												break;
											// Timestamps, intervals and numbers copy their
											// indicator from the item's indicator area, at
											// DataSize + index * 2, into the object's own
											// FIndicator.
											case 109:
											case 110:
											case 111:
												Marshal.WriteInt16((MemUtils.GetGCHandleTarget(objHandle) as TOraTimeStamp).FIndicator, Marshal.ReadInt16((nint)item, sizeof(TItemHeader) + DataSize + (i << 1)));
												break;
											case 112:
											case 113:
												Marshal.WriteInt16((MemUtils.GetGCHandleTarget(objHandle) as TOraInterval).FIndicator, Marshal.ReadInt16((nint)item, sizeof(TItemHeader) + DataSize + (i << 1)));
												break;
											case 115:
												Marshal.WriteInt16((MemUtils.GetGCHandleTarget(objHandle) as TOraNumber).FIndicator, Marshal.ReadInt16((nint)item, sizeof(TItemHeader) + DataSize + (i << 1)));
												break;
											case 116:
												(MemUtils.GetGCHandleTarget(objHandle) as TOraXML).ReadXML();
												break;
										}
									}
								}
							}
							// A back fetch puts the row at the head with Order one less than the
							// old head, or FRecordCount if the list was empty. RecordCount is not
							// changed.
							if (FetchBack)
							{
								if ((nint)LastItem == IntPtr.Zero)
									LastItem = item;
								item.Prev = (PItemHeader)IntPtr.Zero;
								item.Next = FirstItem;
								if ((nint)FirstItem != IntPtr.Zero)
								{
									FirstItem.Prev = item;
									item.Order = FirstItem.Order - 1;
								}
								else
								{
									item.Order = FRecordCount;
								}
								FirstItem = item;
								FFetchStart--;
							}
							else
							{
								// A forward fetch appends the row with Order one more than the
								// tail, or 1 for the first row, and grows both FRecordCount and
								// FFetchEnd.
								if ((nint)FirstItem == IntPtr.Zero)
									FirstItem = item;
								item.Prev = LastItem;
								item.Next = (PItemHeader)IntPtr.Zero;
								if ((nint)LastItem != IntPtr.Zero)
								{
									LastItem.Next = item;
									item.Order = LastItem.Order + 1;
								}
								else
								{
									item.Order = 1;
								}
								LastItem = item;
								FRecordCount++;
								FFetchEnd++;
							}
							// FreeAllItems, SetToBookmark and TryLocateItemInBlock test for flag
							// 238 before they free or reuse an item pointer.
							item.Flag = 238;
							item.Rollback = (PItemHeader)IntPtr.Zero;
							item.Status = TItemStatus.isUnmodified;
							item.UpdateResult = TUpdateRecAction.urNone;
							item.FilterResult = TItemFilterState.fsNotChecked;
							UpdateCachedBuffer(item, item);
							// The command's fetched-row count follows RecordCount.
							FCommand.FFetchedRows = RecordCount;
							// During a non-blocking fetch-all, each row pulses hEvent, which wakes
							// a GetEOF that is waiting for more rows.
							if (GetNonBlocking() && FFetchAll)
								Windows.PulseEvent(hEvent.Handle);
						}
						else
						{
							// A row that did not arrive is discarded together with its complex
							// objects and never linked.
							FreeComplexFields(MemUtils.PtrOffset((nint)item, sizeof(TItemHeader)), true);
							BlockMan.FreeItem(item);
						}
					}
					catch
					{
						// On an exception the item is freed only while the block manager still has
						// a block, and the exception is rethrown.
						FreeComplexFields(MemUtils.PtrOffset((nint)item, sizeof(TItemHeader)), true);
						if ((nint)BlockMan.FirstBlock != IntPtr.Zero)
							BlockMan.FreeItem(item);
						throw;
					}
				}
				finally
				{
					FCommand.Release();
				}
			}
			return fetched;
		}

		/// <summary>
		/// Sizes and allocates FFetchBlock for block fetches, after freeing any earlier block. Only
		/// top-level fields of complex or converted type take space, using the same per-type sizes
		/// as AdvanceComplexFieldOffset.
		/// </summary>
		internal unsafe void AllocFetchBlock()
		{
			if (FFetchBlock != IntPtr.Zero)
				FreeFetchBlock();
			TFieldDesc field;
			int refFieldCount = 0;
			FFetchBlockItemSize = 0;
			for (int i = 0; i < FieldCount; i++)
			{
				field = Fields[i];
				if (!field.HasParent() &&
					((Elrevia.Delphi.Units.System.GetMetaFromObject(this) as FieldTypeChecker).IsComplexFieldType(field.DataType) || IsConvertedFieldType(field.DataType)))
				{
					// For example, a type 20 field of Length 30 takes 31 bytes, and a type 115
					// field takes 22, so the row needs 53 bytes.
					if (field.DataType == 20 || field.DataType == 14 && (field.SubDataType == 1 || field.SubDataType == 120))
					{
						FFetchBlockItemSize += field.Length + 1;
					}
					else if (field.DataType == 26 || field.DataType == 30 && (field.SubDataType == 25 || field.SubDataType == 121))
					{
						FFetchBlockItemSize += (field.Length << 1) + 2;
					}
					else
					{
						switch (field.DataType)
						{
							case 23:
								FFetchBlockItemSize += field.Length + 2;
								break;
							// Ref fields take one pointer each and are counted, because each needs
							// its own run of indicators after the row slots.
							case 16:
								FFetchBlockItemSize += sizeof(nint);
								refFieldCount++;
								break;
							case 11:
							case 27:
							case 28:
							case 115:
								FFetchBlockItemSize += 22;
								break;
							// XML takes two pointers, one for the instance and one for the
							// indicator that WriteComplexFieldPointers clears.
							case 116:
								FFetchBlockItemSize += 2 * sizeof(nint);
								break;
							default:
								FFetchBlockItemSize += sizeof(nint);
								break;
						}
					}
				}
			}
			// Total size is item size * FFetchRows + ref count * FFetchRows * 2. With 53 bytes, 25
			// rows and one ref field that gives 1325 + 50 = 1375 bytes. When no field qualifies
			// nothing is allocated and FFetchBlock stays zero.
			if (FFetchBlockItemSize > 0)
				FFetchBlock = Marshal.AllocHGlobal(FFetchBlockItemSize * FFetchRows + (refFieldCount * FFetchRows << 1));
		}

		/// <summary>
		/// Can be called repeatedly. It also zeroes the item size, so stale sizes cannot outlive
		/// the buffer.
		/// </summary>
		internal void FreeFetchBlock()
		{
			if (FFetchBlock != IntPtr.Zero)
				Marshal.FreeHGlobal(FFetchBlock);
			FFetchBlock = IntPtr.Zero;
			FFetchBlockItemSize = 0;
		}

		internal bool GetNonBlocking()
		{
			return FCommand.FNonBlocking;
		}

		/// <summary>
		/// The handle is created on first use and kept until Dispose frees it.
		/// </summary>
		internal nint GetGCHandle()
		{
			if (FGCHandle == IntPtr.Zero)
				FGCHandle = MemUtils.AllocGCHandle(this, false);
			return FGCHandle;
		}

		/// <summary>
		/// This getter and the next two refresh the cached value whenever a connection is set, and
		/// otherwise return the last cached value.
		/// </summary>
		internal bool GetDisconnectedMode()
		{
			if (FConnection != null)
				FDisconnectedMode = FConnection.DisconnectedMode;
			return FDisconnectedMode;
		}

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

		/// <summary>
		/// Converted types are fetched through FFetchBlock and rewritten into plain record values
		/// by ReadComplexFieldValues: type 11 as Int64, 27 as currency, 28 as BCD and 31 as SQL
		/// timestamp.
		/// </summary>
		internal bool IsConvertedFieldType(ushort DataType)
		{
			return DataType == 11 || DataType == 27 || DataType == 28 || DataType == 31;
		}

		protected internal override void CreateCommand()
		{
			SetCommand(new TOCICommand());
		}

		/// <summary>
		/// The base setter runs first. FConnection is then taken from the command, and stays
		/// unchanged when the value is not a TOCICommand.
		/// </summary>
		protected internal override void SetCommand(TCRCommand Value)
		{
			base.SetCommand(Value);
			FCommand = Value as TOCICommand;
			if (FCommand != null)
				FConnection = FCommand.FConnection;
		}

		/// <summary>
		/// With cursor parameters, the field list depends on which cursor gets bound, so fields
		/// must be initialized at prepare time.
		/// </summary>
		protected internal override bool NeedInitFieldsOnPrepare()
		{
			return base.NeedInitFieldsOnPrepare() || HasCursorParams();
		}

		/// <summary>
		/// InitFetchCursor must run before SetCommandType, because SetCommandType checks
		/// FFetchCursor for FSQLType 34.
		/// </summary>
		protected internal override void InternalPrepare()
		{
			if (FCommand.NativeCursor())
				FCommand.Prepare();
			InitFetchCursor();
			SetCommandType();
		}

		/// <summary>
		/// For non-native cursors the command is finished and detached, and the fetch cursor is
		/// freed, even if Finish throws. Any still-active cursor is then finished and the command
		/// type and SQL type are reset.
		/// </summary>
		protected internal override void InternalUnPrepare()
		{
			if (!FCommand.NativeCursor())
			{
				try
				{
					if (FCommand.GetCursorState() != TCursorState.csInactive)
						FCommand.Finish();
				}
				finally
				{
					FCommand.SetCursor(null);
					FFetchCursor.FreeCursor();
				}
			}
			if (FCommand.GetCursorState() != TCursorState.csInactive)
				FCommand.Finish();
			CommandType = TCommandType.ctUnknown;
			FCommand.FSQLType = 0;
		}

		protected internal override void InternalOpen(bool DisableInitFields = false)
		{
			base.InternalOpen(DisableInitFields);
		}

		/// <summary>
		/// Waits for any background thread before closing. An executing command is interrupted,
		/// hEvent is waited on twice, and messages for hODACWindow are pumped until
		/// hExecFetchThread is cleared, as EndExecFetch does.
		/// </summary>
		protected internal override void InternalClose()
		{
			Elrevia.Vcl.tagMSG msg;
			if (hExecFetchThread != null || hFetchAllThread != null)
			{
				if (FCommand.Executing)
					FCommand.BreakExec();
				hEvent.WaitFor(uint.MaxValue);
				hEvent.WaitFor(uint.MaxValue);
				while (hExecFetchThread != null)
				{
					if (Windows.PeekMessage(out msg, OraClassesUni.hODACWindow, 0u, 0u, 1u) != (Elrevia.Delphi.LongBool)0)
						Windows.DispatchMessage(ref msg);
				}
			}
			// A running non-blocking fetch-all is told to stop. The loop spins until DoFetchAll
			// leaves, then one pending message in the 1024 range is dispatched.
			if (GetNonBlocking() && hFetchAllThread != null)
			{
				FStopFetch = true;
				while (FFetching)
					SysUtils.Sleep(0u);
				if (Windows.PeekMessage(out msg, OraClassesUni.hODACWindow, 1024u, 1024u, 1u) != (Elrevia.Delphi.LongBool)0)
					Windows.DispatchMessage(ref msg);
			}
			// Non-native cursors are finished and released here, so the next open starts from a
			// new cursor.
			if (!FCommand.NativeCursor())
			{
				if (FCommand.GetCursorState() != TCursorState.csInactive)
					FCommand.Finish();
				FFetchCursor.FreeCursor();
				FCommand.SetCursor(null);
			}
			// Any further cursor state is demoted to csPrepared before the base close.
			if (FCommand.GetCursorState() > TCursorState.csPrepared)
				FCommand.SetCursorState(TCursorState.csPrepared);
			base.InternalClose();
			FreeFetchBlock();
			// A record set that is not marked Prepared is also unprepared.
			if (!Prepared)
				InternalUnPrepare();
		}

		/// <summary>
		/// Executes and starts fetching. In non-blocking mode fields are initialized on the calling
		/// thread, the filter is cleared, and DoExecFetch runs on a connection thread. In blocking
		/// mode DoExecFetch runs inline and EndExecFetch receives the exception, or null, before
		/// returning or rethrowing.
		/// </summary>
		protected internal override void ExecFetch(bool DisableInitFields)
		{
			FCommand.Executing = true;
			if (FCommand.FNonBlocking)
			{
				// Non-blocking execution requires a thread-safe connection.
				if (!FConnection.FThreadSafety)
					OraErrorUni.RaiseError(Elrevia.Delphi.Units.System.LoadResString(typeof(OraConstsUni), "Devart.Odac.OraConstsUni:SNeedThreadSafety"));
				if (!DisableInitFields)
				{
					this.InitFields();
					SetCommandType();
				}
				// Filtering is switched off while rows arrive on another thread. Filter text set
				// meanwhile is held in FTempFilterText.
				FFilterFunc = null;
				base.SetFilterText("");
				// StringHeap is made thread-safe only for the threaded path.
				StringHeap.ThreadSafety = true;
				hEvent.ResetEvent();
				FDisableInitFields = true;
				hExecFetchThread = FConnection.RunThread(new TRunMethod(DoExecFetch), new TEndMethod(EndExecFetch));
			}
			else
			{
				StringHeap.ThreadSafety = false;
				try
				{
					FDisableInitFields = DisableInitFields;
					DoExecFetch();
				}
				catch (Exception E)
				{
					EndExecFetch(E);
					throw;
				}
				EndExecFetch(null);
			}
		}

		/// <summary>
		/// Two bytes of indicator per field; for example, 10 fields need 20 bytes.
		/// </summary>
		protected internal override ushort GetIndicatorSize()
		{
			return (ushort)(FieldCount << 1);
		}

		/// <summary>
		/// At or past the last loaded item, a still-running execution thread makes this return true
		/// at once. Otherwise it waits on hEvent for more rows or for the end of the work before
		/// asking the base.
		/// </summary>
		protected internal override bool GetEOF()
		{
			if ((nint)CurrentItem == IntPtr.Zero || (nint)CurrentItem.Next == IntPtr.Zero)
			{
				if (hExecFetchThread != null)
					return true;
				hEvent.WaitFor(uint.MaxValue);
			}
			return base.GetEOF();
		}

		/// <summary>
		/// The filter is applied at once unless a non-blocking fetch is still running. In that case
		/// it is stored and applied by EndExecFetch.
		/// </summary>
		protected internal override void SetFilterText(string Value)
		{
			if (!GetNonBlocking() || FCommand.GetCursorState() == TCursorState.csFetched ||
				FCommand.GetCursorState() == TCursorState.csInactive && !FCommand.Executing)
				base.SetFilterText(Value);
			else
				FTempFilterText = Value;
		}

		/// <summary>
		/// With an active filter and no fetch-all (and blocking, or without index fields), the new
		/// items are filtered. A back fetch starts at the block's last item, at offset block header
		/// + (RowsObtained - 1) * (item header + RecordSize). Otherwise a forward fetch that did
		/// not hit no-data just adds RowsObtained to the record count.
		/// </summary>
		protected internal override unsafe void InitFetchedBlock(PBlockHeader Block, int RowsObtained, bool FetchBack)
		{
			if (Filtered() && !FFetchAll && (!GetNonBlocking() || IndexFields.Count <= 0))
			{
				if (FetchBack)
					InitFetchedItems(MemUtils.PtrOffset((nint)Block, sizeof(TBlockHeader) + (RowsObtained - 1) * (sizeof(TItemHeader) + RecordSize)), FNoData, FetchBack);
				else
					InitFetchedItems(MemUtils.PtrOffset((nint)Block, sizeof(TBlockHeader)), FNoData, FetchBack);
			}
			else if (!FetchBack && !FNoData)
			{
				FRecordCount += RowsObtained;
			}
			if (GetNonBlocking() && FFetchAll)
				Windows.PulseEvent(hEvent.Handle);
		}

		/// <summary>
		/// Fetches more rows unless the cursor is inactive or fully fetched, running OnBeforeFetch
		/// and OnAfterFetch around the fetch. The fetch is done by FetchPiece or FetchArray. With
		/// FAutoClose, a cursor that has reached csFetched is unprepared while CommandType is kept.
		/// </summary>
		protected internal override bool Fetch(bool FetchBack = false)
		{
			bool fetched = false;
			TCommandType commandType;
			if (FCommand.GetCursorState() != TCursorState.csInactive && FCommand.GetCursorState() != TCursorState.csFetched)
			{
				// Detects whether the caller is one of this record set's own fetch threads, by
				// comparing each thread's Handle with the current thread.
				bool inFetchThread =
					hFetchAllThread != null && object.Equals(hFetchAllThread.Handle, System.Threading.Thread.CurrentThread) ||
					hExecFetchThread != null && object.Equals(hExecFetchThread.Handle, System.Threading.Thread.CurrentThread);
				bool cancel = false;
				if (FOnBeforeFetch != null)
				{
					FOnBeforeFetch.Invoke(out cancel);
					if (cancel)
					{
						// A cancel with FAutoClose stops the command. Otherwise a fetch-all in
						// progress is downgraded to normal fetching.
						if (FAutoClose)
							FCommand.InternalCancel();
						else if (FCommand.GetCursorState() == TCursorState.csFetchingAll)
							FCommand.SetCursorState(TCursorState.csFetching);
					}
				}
				if (!cancel)
				{
					try
					{
						try
						{
							if (FPieceFetch || OraCallUni.OCILite)
								fetched = FetchPiece(FetchBack);
							else
								fetched = FetchArray(FetchBack);
						}
						catch
						{
							// Any fetch error marks EOF before the exception propagates.
							FEOF = true;
							throw;
						}
					}
					finally
					{
						if (FOnAfterFetch != null)
						{
							// OnAfterFetch never runs on a fetch thread. A message 1028 carrying
							// GCHandle is posted to hODACWindow instead, and during fetch-all only
							// once the cursor is fully fetched.
							if (inFetchThread)
							{
								if (!FFetchAll || FCommand.GetCursorState() == TCursorState.csFetched)
									Windows.PostMessage(OraClassesUni.hODACWindow, 1028u, (int)GCHandle, 0);
							}
							else
							{
								FOnAfterFetch.Invoke();
							}
						}
					}
				}
			}
			if (FCommand.GetCursorState() == TCursorState.csFetched && FAutoClose)
			{
				commandType = CommandType;
				InternalUnPrepare();
				CommandType = commandType;
				Prepared = false;
			}
			return fetched;
		}

		/// <summary>
		/// Backward fetching requires a scrollable cursor reference.
		/// </summary>
		protected internal override bool CanFetchBack()
		{
			return FCommand.FCursorRef != null && FCommand.FCursorRef.FScrollable;
		}

		/// <summary>
		/// Walks the list from FirstItem and frees only items marked 238, and only in piece-fetch
		/// mode. In block mode items stay in their blocks. Both list ends are null afterwards.
		/// </summary>
		protected internal void FreeAllItems()
		{
			while ((nint)FirstItem != IntPtr.Zero)
			{
				PItemHeader item = FirstItem;
				FirstItem = item.Next;
				if (item.Flag == 238 && FPieceFetch)
					BlockMan.FreeItem(item);
			}
			LastItem = (PItemHeader)IntPtr.Zero;
		}

		/// <summary>
		/// Executes and prepares fetching. hEvent is pulsed on entry and set in the finally, so
		/// waiters see both the start and the end.
		/// </summary>
		protected internal void DoExecFetch()
		{
			Windows.PulseEvent(hEvent.Handle);
			try
			{
				// In this state, SQL type and call-style combination the execution is skipped
				// after binding.
				bool deferExec = FCommand.GetCursorState() == TCursorState.csPrepared && FCommand.FSQLType == 4 &&
					FCommand.FOCICallStyle == TOCICallStyle.OCI80 && OraCallUni.PossibleOCICallStyles != TOCICallStyleSet.OCI80;
				bool executed = FCommand.GetCursorState() == TCursorState.csExecuted;
				// Only native cursors that have not yet executed are prepared, bound and executed
				// here.
				if (FCommand.NativeCursor() && !executed)
				{
					if (!Prepared)
						InternalPrepare();
					FCommand.BindParams();
					if (!deferExec)
						FCommand.Exec();
				}
				if (!FDisableInitFields)
					this.InitFields();
				if (!RowsReturn())
					OraErrorUni.RaiseError(Elrevia.Delphi.Units.System.LoadResString(typeof(DAConsts), "Devart.Dac.DAConsts:SNotRows"));
				// A scrollable cursor forces piece fetching and sizes block-manager blocks to
				// FFetchRows items.
				if (CanFetchBack())
				{
					OraCallUni.CheckOCI90();
					FPieceFetch = true;
					BlockMan.DefaultItemCount = (ushort)FFetchRows;
				}
				else
				{
					FPieceFetch = false;
					// Otherwise piece fetching is used only with the OCI73 call style when some
					// field of type 13 or 14 has Length 0.
					if (FCommand.FOCICallStyle == TOCICallStyle.OCI73)
					{
						int last = FFields.Count - 1;
						for (int i = 0; i <= last; i++)
						{
							ushort dataType = FFields[i].DataType;
							if (dataType >= 13 && dataType < 15 && FFields[i].Length == 0)
							{
								FPieceFetch = true;
								break;
							}
						}
					}
				}
				FCommand.SetCursor(FFetchCursor);
				// In non-blocking mode the first batch is fetched on this thread and the cursor is
				// positioned on the first row. BOF is set when nothing came back.
				if (GetNonBlocking())
				{
					Fetch(false);
					CurrentItem = FirstItem;
					FBOF = (nint)FirstItem == IntPtr.Zero;
				}
			}
			finally
			{
				hEvent.SetEvent();
			}
		}

		/// <summary>
		/// Finishes an execution. After a threaded run it clears hExecFetchThread. It returns at
		/// once when there is no command or in non-blocking mode without that thread, so a
		/// non-blocking run is finished only once.
		/// </summary>
		protected internal void EndExecFetch(Exception E)
		{
			if (hExecFetchThread != null)
				hExecFetchThread = null;
			else if (FCommand == null || GetNonBlocking())
				return;
			try
			{
				if (FAfterExecFetch != null)
					FAfterExecFetch.Invoke(E == null);
				if (E == null)
				{
					// A successful run fetches everything when FFetchAll is set or when
					// non-blocking sorting needs all rows. If rows are already complete it only
					// sorts.
					if (FFetchAll || GetNonBlocking() && IndexFields.Count > 0)
					{
						if (FCommand.GetCursorState() < TCursorState.csFetched)
							FetchAll();
						else if (GetNonBlocking() && IndexFields.Count > 0)
							SortItems();
					}
				}
				// Filter text set while the thread ran is applied now, and listeners are notified
				// of the data change.
				if (E == null && GetNonBlocking() && !string.IsNullOrEmpty(FTempFilterText))
				{
					base.SetFilterText(FTempFilterText);
					FTempFilterText = "";
					base.FilterUpdated();
					if (FOnDataChanged != null)
						FOnDataChanged.Invoke();
				}
				if (FFetchAll && GetNonBlocking() && FCommand.GetCursorState() != TCursorState.csFetchingAll)
					MemData.StopWait();
			}
			finally
			{
				// Executing is cleared even if an event handler throws.
				FCommand.Executing = false;
			}
			// In non-blocking mode an Oracle error goes to the connection's error handler. If the
			// handler clears fail, Abort raises a silent exception.
			if (FCommand.FNonBlocking && E is EOraError)
			{
				bool fail = true;
				FConnection.DoError(E, ref fail);
				if (!fail)
					SysUtils.Abort();
			}
		}

		/// <summary>
		/// Fetches all rows. A scrollable cursor moves to the end and fetches one row backwards;
		/// otherwise rows are fetched until Fetch returns false or a stop is requested, which
		/// cancels the command. Any error makes the cursor inactive before it is rethrown.
		/// </summary>
		protected internal void DoFetchAll()
		{
			try
			{
				FStopFetch = false;
				FFetching = true;
				try
				{
					if (CanFetchBack())
					{
						SetToEnd();
						Fetch(true);
					}
					else
					{
						do
						{
							if (FStopFetch)
							{
								FCommand.InternalCancel();
								break;
							}
						} while (Fetch(false));
					}
				}
				finally
				{
					FFetching = false;
				}
			}
			catch
			{
				FCommand.SetCursorState(TCursorState.csInactive);
				throw;
			}
		}

		/// <summary>
		/// Thread entry for FetchAll. It pulses hEvent on entry and sets it on exit so waiters see
		/// the start and the end.
		/// </summary>
		protected internal void DoFetchAllPulse()
		{
			Windows.PulseEvent(hEvent.Handle);
			try
			{
				DoFetchAll();
			}
			finally
			{
				hEvent.SetEvent();
			}
		}

		/// <summary>
		/// Finishes a fetch-all. The early return follows the same rule as EndExecFetch. It sorts
		/// in non-blocking mode with index fields, then raises AfterFetchAll and reports errors.
		/// </summary>
		protected internal void EndFetchAll(Exception E)
		{
			if (hFetchAllThread != null)
				hFetchAllThread = null;
			else if (FCommand == null || GetNonBlocking())
				return;
			if (GetNonBlocking() && IndexFields.Count > 0)
				SortItems();
			if (FAfterFetchAll != null)
				FAfterFetchAll.Invoke(E == null);
			if (FCommand.FNonBlocking && E is EOraError)
			{
				bool fail = true;
				FConnection.DoError(E, ref fail);
				if (!fail)
					SysUtils.Abort();
			}
		}

		/// <summary>
		/// Callback for dynamic defines. It finds the field by its define handle, appends a new
		/// full-size piece to that row's blob, and gives the driver the piece data, the address of
		/// the piece's Used count as the length, and the row's indicator.
		/// </summary>
		protected internal unsafe int CallbackDefine(IntPtr Define, uint Iter, ref nint Buf, ref nint BufLen, ref byte PieceStatus, ref nint Ind)
		{
			ushort fieldIndex = 0;
			while (fieldIndex < FieldCount && Fields[fieldIndex].Handle != Define)
				fieldIndex++;
			if (fieldIndex >= FieldCount)
				Elrevia.Delphi.Units.System.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Oracle\\Source\\OraClasses.pas", 12518);
			// The row address comes from Iter: item size * Iter + header + field offset. For
			// example, with RecordSize 200, a 40-byte header, Iter 2 and Offset 16 the handle is
			// read at 480 + 40 + 16 = 536.
			TBlob blob = MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(FFetchItems, (RecordSize + sizeof(TItemHeader)) * (int)Iter + sizeof(TItemHeader) + Fields[fieldIndex].Offset)) as TBlob;
			uint pieceSize = (uint)blob.PieceSize;
			PPieceHeader piece = default;
			TBlob.AllocPiece(Elrevia.Delphi.Units.System.GetMetaFromObject(blob) as TBlob.BlobFactory, ref piece, (int)pieceSize);
			blob.AppendPiece(piece);
			Buf = MemData.PieceData(piece);
			// Used starts at the full piece size, and the driver writes the actual length through
			// BufLen.
			piece.Used = (int)pieceSize;
			BufLen = MemData.PieceUsedPtr(piece);
			Ind = MemUtils.PtrOffset(FFetchItems, (RecordSize + sizeof(TItemHeader)) * (int)Iter + sizeof(TItemHeader) + DataSize + (fieldIndex << 1));
			// For OCIVersion from 8160 up to but not including 9000, the indicator address is
			// moved back by Iter * 2 bytes; for example, Iter 3 gives -6.
			if (OraCallUni.OCIVersion >= 8160u && OraCallUni.OCIVersion < 9000u)
				Ind = MemUtils.PtrOffset(Ind, -(int)Iter << 1);
			PieceStatus = 2;
			return -24200;
		}

		protected internal nint GCHandle
		{
			get { return GetGCHandle(); }
		}

		protected internal bool DisconnectedMode
		{
			get { return GetDisconnectedMode(); }
		}

		protected internal bool UseUnicode
		{
			get { return GetUseUnicode(); }
		}

		protected internal int CharLength
		{
			get { return GetCharLength(); }
		}

		/// <summary>
		/// Defaults are 25 rows per fetch and empty strings stored as null.
		/// </summary>
		public TOCIRecordSet()
		{
			FRequireEmptyStrToNull = true;
			FFetchRows = 25;
			hEvent = new Elrevia.Vcl.TEvent(IntPtr.Zero, true, true, "", false);
			FHasObjectFields = false;
		}

		/// <summary>
		/// Dispose closes first, so background work is interrupted before the threads are stopped
		/// and the event, fetch block and GC handle are freed. The Disposed_ flag makes repeated
		/// calls do nothing.
		/// </summary>
		public override void Dispose()
		{
			if (!Disposed_)
			{
				this.Close();
				if (hExecFetchThread != null)
					FConnection.StopThread(ref hExecFetchThread, true);
				if (hFetchAllThread != null)
					FConnection.StopThread(ref hFetchAllThread, true);
				hEvent.Free();
				FreeFetchBlock();
				if (FGCHandle != IntPtr.Zero)
					MemUtils.FreeGCHandle(FGCHandle);
				base.Dispose();
				Disposed_ = true;
			}
		}

		public override bool IsFullReopen()
		{
			return !FCommand.NativeCursor();
		}

		/// <summary>
		/// A native cursor is re-fetched in place. Messages are pumped until the execution thread
		/// ends and until a fetch-all thread ends (requesting a stop each pass), then data is
		/// rebuilt and reopened without reinitializing fields. Otherwise the set is closed and
		/// reopened, which is refused when FSQLType is 0.
		/// </summary>
		public override void Reopen()
		{
			if (FCommand.NativeCursor())
			{
				if (GetNonBlocking())
				{
					Elrevia.Vcl.tagMSG msg;
					while (hExecFetchThread != null)
					{
						if (Windows.PeekMessage(out msg, OraClassesUni.hODACWindow, 0u, 0u, 1u) != (Elrevia.Delphi.LongBool)0)
							Windows.DispatchMessage(ref msg);
					}
					while (GetNonBlocking() && hFetchAllThread != null)
					{
						FStopFetch = true;
						if (Windows.PeekMessage(out msg, OraClassesUni.hODACWindow, 0u, 0u, 1u) != (Elrevia.Delphi.LongBool)0)
							Windows.DispatchMessage(ref msg);
					}
				}
				this.FreeData();
				this.InitData();
				if (FOnDataChanged != null)
					FOnDataChanged.Invoke();
				InternalOpen(true);
			}
			else
			{
				if (FCommand.FSQLType == 0)
					OraErrorUni.RaiseError(Elrevia.Delphi.Units.System.LoadResString(typeof(OraConstsUni), "Devart.Odac.OraConstsUni:SReopenNotAllowed"));
				this.Close();
				this.Open();
			}
		}

		/// <summary>
		/// FSQLType 0 gives unknown and 4 gives a cursor. Other types are cursors if they return
		/// rows, or if they are type 34 with a fetch cursor, and statements otherwise.
		/// </summary>
		public void SetCommandType()
		{
			switch (FCommand.FSQLType)
			{
				case 0:
					CommandType = TCommandType.ctUnknown;
					break;
				case 4:
					CommandType = TCommandType.ctCursor;
					break;
				default:
					if (FCommand.RowsReturn() || FCommand.FSQLType == 34 && FFetchCursor != null)
						CommandType = TCommandType.ctCursor;
					else
						CommandType = TCommandType.ctStatement;
					break;
			}
		}

		/// <summary>
		/// A non-cursor command that is not prepared is prepared just for this execution.
		/// Afterwards the fetch cursor and command type are chosen again from the executed command.
		/// </summary>
		public override void ExecCommand()
		{
			bool needPrepare = CommandType != TCommandType.ctCursor && !Prepared;
			if (needPrepare)
				FCommand.Prepare();
			try
			{
				base.ExecCommand();
				InitFetchCursor();
				SetCommandType();
				// Forced unprepare is requested only for non-blocking runs that produced no
				// cursor.
				FCommand.FForceUnprepare = FCommand.FNonBlocking && CommandType != TCommandType.ctCursor;
			}
			finally
			{
				// In blocking mode the temporary preparation is undone unless the execution
				// produced a cursor. The test uses the command type as it stands after execution.
				if (!FCommand.FNonBlocking && CommandType != TCommandType.ctCursor)
				{
					if (needPrepare && FCommand.GetPrepared())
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
			GetDisconnectedMode();
			GetUseUnicode();
			GetCharLength();
			base.Disconnect();
		}

		/// <summary>
		/// Does nothing once fetch-all has started, or when the command is inactive. The state
		/// becomes csExecuteFetchAll before execution starts and csFetchingAll after.
		/// </summary>
		public override void FetchAll()
		{
			if (FCommand.GetCursorState() < TCursorState.csFetchingAll && FCommand.GetActive())
			{
				if (FCommand.GetCursorState() < TCursorState.csExecuting)
					FCommand.SetCursorState(TCursorState.csExecuteFetchAll);
				else
					FCommand.SetCursorState(TCursorState.csFetchingAll);
				FStopFetch = false;
				// Non-blocking mode runs DoFetchAllPulse on a connection thread and throws a plain
				// Exception when the connection is not thread-safe. Blocking mode fetches inline.
				if (FCommand.FNonBlocking)
				{
					if (!FConnection.FThreadSafety)
						throw new Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(OraConstsUni), "Devart.Odac.OraConstsUni:SNeedThreadSafety"));
					hEvent.ResetEvent();
					hFetchAllThread = FConnection.RunThread(new TRunMethod(DoFetchAllPulse), new TEndMethod(EndFetchAll));
				}
				else
				{
					DoFetchAll();
				}
			}
		}

		/// <summary>
		/// While the command type is unknown, the command itself is asked.
		/// </summary>
		public override bool RowsReturn()
		{
			if (CommandType != TCommandType.ctUnknown)
				return base.RowsReturn();
			else
				return FCommand.RowsReturn();
		}

		public override TFieldDesc.FieldDescFactory GetFieldDescType()
		{
			return TOCIFieldDesc.FieldDescFactory.Instance;
		}

		/// <summary>
		/// FieldNo is 1-based. The indicator is written as -1 for null and 0 otherwise at DataSize
		/// + (FieldNo - 1) * 2; for example, FieldNo 3 uses DataSize + 4. The same value is
		/// mirrored into objects that keep their own null state.
		/// </summary>
		public override void SetNull(ushort FieldNo, IntPtr RecBuf, bool Value)
		{
			TFieldDesc field = Fields[FieldNo - 1];
			if (!field.HasParent())
			{
				short indicator;
				if (Value)
					indicator = -1;
				else
					indicator = 0;
				Marshal.WriteInt16(RecBuf, DataSize + (FieldNo - 1 << 1), indicator);
				// Setting a blob field to null also clears its contents.
				if (Value && (Elrevia.Delphi.Units.System.GetMetaFromObject(this) as FieldTypeChecker).IsBlobFieldType(field.DataType))
				{
					TBlob blob = MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(RecBuf, field.Offset)) as TBlob;
					if (blob != null)
						blob.Clear();
				}
				switch (field.DataType)
				{
					case 15:
					case 17:
					case 18:
						TOraObject obj = MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(RecBuf, field.Offset)) as TOraObject;
						if (obj != null)
							obj.IsNull = Value;
						break;
					case 109:
					case 110:
					case 111:
						TOraTimeStamp timeStamp = MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(RecBuf, field.Offset)) as TOraTimeStamp;
						if (timeStamp != null)
							Marshal.WriteInt16(timeStamp.FIndicator, indicator);
						break;
					case 112:
					case 113:
						TOraInterval interval = MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(RecBuf, field.Offset)) as TOraInterval;
						if (interval != null)
							Marshal.WriteInt16(interval.FIndicator, indicator);
						break;
					case 115:
						nint objHandle = Marshal.ReadIntPtr(RecBuf, field.Offset);
						TOraNumber number = MemUtils.GetGCHandleTarget(objHandle) as TOraNumber;
						if (number != null)
							Marshal.WriteInt16(number.FIndicator, indicator);
						break;
				}
			}
			else
			{
				// Child fields are nulled by writing a zero value through the parent.
				PutChildField(field, RecBuf, IntPtr.Zero);
			}
		}

		/// <summary>
		/// Object types 15, 17 and 18 use the object's IsNull. Other top-level fields read the
		/// indicator, where -1 means null. A value that still looks null is finally checked through
		/// GetNullByBlob.
		/// </summary>
		public override bool GetNull(ushort FieldNo, IntPtr RecBuf)
		{
			TFieldDesc field = Fields[FieldNo - 1];
			bool isNull;
			if (!field.HasParent())
			{
				ushort dataType = field.DataType;
				if (dataType == 15 || dataType == 17 || dataType == 18)
				{
					TOraObject obj = MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(RecBuf, field.Offset)) as TOraObject;
					isNull = obj.IsNull;
				}
				else
				{
					isNull = Marshal.ReadInt16(RecBuf, DataSize + (FieldNo - 1 << 1)) == -1;
				}
				// A type 8 value whose indicator says not null is still reported null unless byte
				// 0 > 100, the 16-bit value at offset 2 is nonzero, byte 4 is in 1..24 and bytes 5
				// and 6 are in 1..60.
				if (!isNull && field.DataType == 8)
				{
					nint date = MemUtils.PtrOffset(RecBuf, field.Offset);
					isNull = !(Marshal.ReadByte(date, 0) > 100 && Marshal.ReadInt16(date, 2) != 0 &&
						Marshal.ReadByte(date, 4) >= 1 && Marshal.ReadByte(date, 5) >= 1 && Marshal.ReadByte(date, 6) >= 1 &&
						Marshal.ReadByte(date, 4) <= 24 && Marshal.ReadByte(date, 5) <= 60 && Marshal.ReadByte(date, 6) <= 60);
				}
			}
			else
			{
				isNull = GetChildFieldIsNull(field, RecBuf);
			}
			if (isNull)
				isNull = GetNullByBlob(FieldNo, RecBuf);
			return isNull;
		}

		/// <summary>
		/// Top-level fields convert the Oracle date buffer directly. If conversion fails,
		/// milliseconds become the fixed value 8.64e+07 and a DateTime becomes 0.0.
		/// </summary>
		public override void GetDateFromBuf(nint Buf, TFieldDesc Field, nint Date, TDateFormat Format)
		{
			if (Field.HasParent())
			{
				base.GetDateFromBuf(Buf, Field, Date, Format);
			}
			else
			{
				switch (Format)
				{
					case TDateFormat.dfMSecs:
						try
						{
							Marshal.WriteInt64(Date, BitConverter.DoubleToInt64Bits(OraClassesUni.OraDateToMSecs(Buf)));
						}
						catch (Elrevia.Delphi.EConvertError)
						{
							Marshal.WriteInt64(Date, BitConverter.DoubleToInt64Bits(8.64e+07));
						}
						break;
					case TDateFormat.dfDateTime:
						try
						{
							Elrevia.Delphi.TDateTime dateTime = OraClassesUni.OraDateToDateTime(Buf);
							Marshal.WriteInt64(Date, BitConverter.DoubleToInt64Bits((double)dateTime));
						}
						catch (Elrevia.Delphi.EConvertError)
						{
							Marshal.WriteInt64(Date, 0L);
						}
						break;
					default:
						base.GetDateFromBuf(Buf, Field, Date, Format);
						break;
				}
			}
		}

		/// <summary>
		/// Top-level fields convert into the Oracle date buffer; other formats and child fields use
		/// the base conversion.
		/// </summary>
		public override void PutDateToBuf(nint Buf, TFieldDesc Field, nint Date, TDateFormat Format)
		{
			if (Field.HasParent())
			{
				base.PutDateToBuf(Buf, Field, Date, Format);
			}
			else
			{
				switch (Format)
				{
					case TDateFormat.dfMSecs:
						OraClassesUni.MSecsToOraDate(BitConverter.Int64BitsToDouble(Marshal.ReadInt64(Date)), Buf);
						break;
					case TDateFormat.dfDateTime:
						OraClassesUni.DateTimeToOraDate((Elrevia.Delphi.TDateTime)BitConverter.Int64BitsToDouble(Marshal.ReadInt64(Date)), Buf);
						break;
					default:
						base.PutDateToBuf(Buf, Field, Date, Format);
						break;
				}
			}
		}

		/// <summary>
		/// Types 107 and 117 gain CR before line ends when NeedConvertEOL is on. For 117 the count
		/// passed is in two-byte characters, Field.Size / 2.
		/// </summary>
		public override void GetFieldData(TFieldDesc Field, nint FieldBuf, nint Dest)
		{
			switch (Field.DataType)
			{
				case 107:
					if (this.NeedConvertEOL())
						MemData.AddCRString(FieldBuf, Dest, Field.Size);
					else
						MemUtils.CopyBuffer(FieldBuf, Dest, Field.Size);
					break;
				case 117:
					if (this.NeedConvertEOL())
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
		/// A child field is copied into a temporary buffer that is freed in the finally block. The
		/// object handle is read from the field slot before the type switch, including in the
		/// default case.
		/// </summary>
		public override void GetFieldAsVariant(ushort FieldNo, nint RecBuf, [Elrevia.Vcl.Variant] ref object Value)
		{
			nint fieldBuf = default;
			bool isBlank = default, isNative = default;
			if (GetNull(FieldNo, RecBuf))
			{
				Value = Variants.Null();
			}
			else
			{
				Value = Variants.Unassigned();
				TFieldDesc field = Fields[FieldNo - 1];
				if (!field.HasParent())
				{
					fieldBuf = MemUtils.PtrOffset(RecBuf, field.Offset);
					isNative = true;
				}
				else
				{
					GetChildField(field, RecBuf, ref fieldBuf, ref isBlank, ref isNative);
				}
				try
				{
					nint objHandle = Marshal.ReadIntPtr(fieldBuf);
					switch (field.DataType)
					{
						case 103:
							Value = (MemUtils.GetGCHandleTarget(objHandle) as TBlob).AsString;
							break;
						case 109:
						case 110:
						case 111:
							Value = (MemUtils.GetGCHandleTarget(objHandle) as TOraTimeStamp).AsDateTime;
							break;
						case 112:
						case 113:
							Value = (MemUtils.GetGCHandleTarget(objHandle) as TOraInterval).AsString;
							break;
						case 115:
							Value = (MemUtils.GetGCHandleTarget(objHandle) as TOraNumber).AsFloat;
							break;
						case 123:
							Value = (MemUtils.GetGCHandleTarget(objHandle) as TBlob).AsWideString;
							break;
						default:
							base.GetFieldAsVariant(FieldNo, RecBuf, ref Value);
							break;
					}
				}
				finally
				{
					if (!isNative)
						Marshal.FreeHGlobal(fieldBuf);
				}
			}
		}

		/// <summary>
		/// Null or empty values go to SetNull. Type 115 converts integer variant types 2, 3 and 17
		/// through AsInteger, types 4 and 5 and strings through AsString, and rejects others with
		/// EConvertError.
		/// </summary>
		public override void PutFieldAsVariant(ushort FieldNo, nint RecBuf, [Elrevia.Vcl.Variant] object Value, bool IsDatabaseValue = false)
		{
			nint fieldBuf = default;
			bool isBlank = default, isNative = default;
			if (Variants.VarIsNull(Value) || Variants.VarIsEmpty(Value))
			{
				SetNull(FieldNo, RecBuf, true);
			}
			else
			{
				TFieldDesc field = Fields[FieldNo - 1];
				if (!field.HasParent())
				{
					fieldBuf = MemUtils.PtrOffset(RecBuf, field.Offset);
					isNative = true;
				}
				else
				{
					GetChildField(field, RecBuf, ref fieldBuf, ref isBlank, ref isNative);
				}
				try
				{
					nint objHandle = Marshal.ReadIntPtr(fieldBuf);
					if (field.DataType == 115)
					{
						switch (Variants.VarType(Value))
						{
							case 2:
							case 3:
							case 17:
								(MemUtils.GetGCHandleTarget(objHandle) as TOraNumber).AsInteger = Convert.ToInt32(Value);
								break;
							case 4:
							case 5:
								(MemUtils.GetGCHandleTarget(objHandle) as TOraNumber).AsString = Convert.ToString(Value);
								break;
							default:
								if (Variants.VarIsStr(Value))
									(MemUtils.GetGCHandleTarget(objHandle) as TOraNumber).AsString = Convert.ToString(Value);
								else
									throw new Elrevia.Delphi.EConvertError(Elrevia.Delphi.Units.System.LoadResString(typeof(DAConsts), "Devart.Dac.DAConsts:SCannotConvertType"));
								break;
						}
					}
					else
					{
						base.PutFieldAsVariant(FieldNo, RecBuf, Value, IsDatabaseValue);
					}
				}
				finally
				{
					if (!isNative)
						Marshal.FreeHGlobal(fieldBuf);
				}
			}
		}

		/// <summary>
		/// Only SQL type 34 with cursor parameters makes the field list depend on the bound
		/// parameters.
		/// </summary>
		public override bool FieldListDependsOnParams()
		{
			return FCommand != null && FCommand.FSQLType == 34 && HasCursorParams();
		}

		/// <summary>
		/// After the base work, it creates one object per top-level complex field and stores its GC
		/// handle in the record. Blob-type fields are skipped unless WithBlob is set. Types 15 to
		/// 18 and 116 need a live connection and describe their type first if it is not valid.
		/// </summary>
		public override void CreateComplexFields(IntPtr RecBuf, bool WithBlob)
		{
			if (HasComplexFields)
			{
				base.CreateComplexFields(RecBuf, WithBlob);
				TFieldDesc field;
				for (int i = 0; i < FieldCount; i++)
				{
					field = Fields[i];
					if (!field.HasParent() && (!(Elrevia.Delphi.Units.System.GetMetaFromObject(this) as FieldTypeChecker).IsBlobFieldType(field.DataType) || WithBlob))
					{
						TOraObject obj;
						nint fieldPtr = MemUtils.PtrOffset(RecBuf, field.Offset);
						switch (field.DataType)
						{
							case 13:
							case 14:
							case 30:
								if (WithBlob)
								{
									TBlob blob = MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(RecBuf, field.Offset)) as TBlob;
									// Under OCI80 only subtypes 1 and 25 take the record set's
									// Unicode setting.
									if (FCommand.FOCICallStyle == TOCICallStyle.OCI80 && (field.SubDataType == 1 || field.SubDataType == 25))
										blob.IsUnicode = UseUnicode;
								}
								break;
							case 102:
							case 103:
							case 123:
								// Type 102 becomes a binary LOB. Types 103 and 123 become
								// character LOBs with the Unicode and character-length settings.
								TOraLob lob = new TOraLob(FConnection.GetSvcCtx());
								if (field.DataType != 102)
								{
									lob.IsUnicode = UseUnicode;
									lob.LobType = TLobType.ltClob;
									lob.FCharLength = (byte)CharLength;
								}
								else
								{
									lob.LobType = TLobType.ltBlob;
								}
								lob.AllocLob();
								lob.Cached = FCommand.FCacheLobs;
								lob.EnableRollback();
								Marshal.WriteIntPtr(fieldPtr, lob.GCHandle);
								break;
							case 104:
							case 105:
								TOraFile file;
								// Without a live connection a file gets a zero service context, so
								// the record can still be created.
								if (FConnection != null && FConnection.GetConnected())
									file = new TOraFile(FConnection.GetSvcCtx());
								else
									file = new TOraFile(IntPtr.Zero);
								file.AllocLob();
								file.Cached = FCommand.FCacheLobs;
								file.EnableRollback();
								Marshal.WriteIntPtr(fieldPtr, file.GCHandle);
								break;
							case 32:
								TOraCursor cursor = new TOraCursor();
								cursor.FOCICallStyle = FCommand.FOCICallStyle;
								Marshal.WriteIntPtr(fieldPtr, cursor.GCHandle);
								break;
							case 116:
								if (FConnection == null || !FConnection.GetConnected())
									OraErrorUni.RaiseError("Unsupported Disconnected mode type");
								if (!(field.ObjectType as TOraType).Valid)
									(field.ObjectType as TOraType).Describe(FConnection.GetSvcCtx());
								obj = new TOraXML(field.ObjectType as TOraType);
								// The XML instance is allocated here only for OCIVersion above
								// 9203 and below 9206.
								if (OraCallUni.OCIVersion > 9203u && OraCallUni.OCIVersion < 9206u)
									obj.AllocObject(FConnection.GetSvcCtx());
								obj.OCIError = OraCallUni.hOCIError;
								Marshal.WriteIntPtr(fieldPtr, obj.GCHandle);
								break;
							case 15:
								if (FConnection == null || !FConnection.GetConnected())
									OraErrorUni.RaiseError("Unsupported Disconnected mode type");
								if (!(field.ObjectType as TOraType).Valid)
									(field.ObjectType as TOraType).Describe(FConnection.GetSvcCtx());
								obj = new TOraObject(field.ObjectType as TOraType);
								obj.OCIError = OraCallUni.hOCIError;
								obj.NativeInstance = true;
								Marshal.WriteIntPtr(fieldPtr, obj.GCHandle);
								break;
							case 16:
								if (FConnection == null || !FConnection.GetConnected())
									OraErrorUni.RaiseError("Unsupported Disconnected mode type");
								if (!(field.ObjectType as TOraType).Valid)
									(field.ObjectType as TOraType).Describe(FConnection.GetSvcCtx());
								TOraRef reference = new TOraRef(field.ObjectType as TOraType);
								reference.OCIError = OraCallUni.hOCIError;
								Marshal.WriteIntPtr(fieldPtr, reference.GCHandle);
								break;
							case 17:
								if (FConnection == null || !FConnection.GetConnected())
									OraErrorUni.RaiseError("Unsupported Disconnected mode type");
								if (!(field.ObjectType as TOraType).Valid)
									(field.ObjectType as TOraType).Describe(FConnection.GetSvcCtx());
								TOraArray array = new TOraArray(field.ObjectType as TOraType);
								array.OCIError = OraCallUni.hOCIError;
								array.AllocObject(FConnection.GetSvcCtx());
								Marshal.WriteIntPtr(fieldPtr, array.GCHandle);
								break;
							case 18:
								if (FConnection == null || !FConnection.GetConnected())
									OraErrorUni.RaiseError("Unsupported Disconnected mode type");
								if (!(field.ObjectType as TOraType).Valid)
									(field.ObjectType as TOraType).Describe(FConnection.GetSvcCtx());
								TOraNestTable table = new TOraNestTable(field.ObjectType as TOraType);
								table.OCIError = OraCallUni.hOCIError;
								table.AllocObject(FConnection.GetSvcCtx());
								Marshal.WriteIntPtr(fieldPtr, table.GCHandle);
								break;
							case 109:
							case 110:
							case 111:
								TOraTimeStamp timeStamp = new TOraTimeStamp(field.DataType);
								timeStamp.Precision = (byte)field.Length;
								Marshal.WriteIntPtr(fieldPtr, timeStamp.GCHandle);
								break;
							case 112:
							case 113:
								Marshal.WriteIntPtr(fieldPtr, new TOraInterval(field.DataType).GCHandle);
								break;
							case 115:
								Marshal.WriteIntPtr(fieldPtr, new TOraNumber().GCHandle);
								break;
						}
					}
				}
			}
		}

		/// <summary>
		/// Frees the shared objects behind top-level handles, then lets the base class free the
		/// rest. Blob-type fields are skipped unless WithBlob is set.
		/// </summary>
		public override void FreeComplexFields(IntPtr RecBuf, bool WithBlob)
		{
			TFieldDesc field;
			for (int i = 0; i < FieldCount; i++)
			{
				field = Fields[i];
				if (!field.HasParent() && (!(Elrevia.Delphi.Units.System.GetMetaFromObject(this) as FieldTypeChecker).IsBlobFieldType(field.DataType) || WithBlob))
				{
					ushort dataType = field.DataType;
					bool isShared;
					// A type counts as shared when it is 15..18 or 32 below 102, or when it is
					// 102..105, 109..113, 115, 116 or 123. For example, 104 is freed here and 106
					// is not.
					if (dataType < 102)
						isShared = dataType >= 15 && dataType <= 18 || dataType == 32;
					else
						isShared = dataType <= 105 || dataType >= 109 && dataType <= 113 || dataType == 115 || dataType == 116 || dataType == 123;
					if (isShared)
					{
						TSharedObject obj = MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(RecBuf, field.Offset)) as TSharedObject;
						obj.Free();
					}
				}
			}
			base.FreeComplexFields(RecBuf, WithBlob);
		}

		/// <summary>
		/// The base copy runs first, then each complex value is copied object to object into the
		/// destination's existing objects.
		/// </summary>
		public override void CopyComplexFields(nint Source, nint Dest, bool WithBlob)
		{
			base.CopyComplexFields(Source, Dest, WithBlob);
			TFieldDesc field;
			for (int i = 0; i < FieldCount; i++)
			{
				field = Fields[i];
				if (!field.HasParent() &&
					(!(Elrevia.Delphi.Units.System.GetMetaFromObject(this) as FieldTypeChecker).IsBlobFieldType(field.DataType) || WithBlob) &&
					(Elrevia.Delphi.Units.System.GetMetaFromObject(this) as FieldTypeChecker).IsComplexFieldType(field.DataType))
				{
					nint sourceHandle = Marshal.ReadIntPtr(Source, field.Offset);
					nint destHandle = Marshal.ReadIntPtr(Dest, field.Offset);
					switch (field.DataType)
					{
						case 15:
						case 16:
						case 17:
						case 18:
						case 116:
							TOraObject sourceObject = MemUtils.GetGCHandleTarget(sourceHandle) as TOraObject;
							TOraObject destObject = MemUtils.GetGCHandleTarget(destHandle) as TOraObject;
							destObject.Assign(sourceObject);
							// In disconnected mode the copied object is cached as well.
							if (DisconnectedMode)
								destObject.CacheObject();
							break;
						case 109:
						case 110:
						case 111:
							(MemUtils.GetGCHandleTarget(sourceHandle) as TOraTimeStamp).AssignTo(MemUtils.GetGCHandleTarget(destHandle) as TOraTimeStamp);
							break;
						case 112:
						case 113:
							(MemUtils.GetGCHandleTarget(sourceHandle) as TOraInterval).AssignTo(MemUtils.GetGCHandleTarget(destHandle) as TOraInterval);
							break;
						case 115:
							(MemUtils.GetGCHandleTarget(sourceHandle) as TOraNumber).AssignTo(MemUtils.GetGCHandleTarget(destHandle) as TOraNumber);
							break;
					}
				}
			}
		}

		/// <summary>
		/// Compares a loose value with the field's object and returns that comparison. For
		/// timestamps, ValueType 1 is read as an ANSI string and 8 as a DateTime stored as double
		/// bits. For numbers, 4 is Int32, 5 is double and 11 is Int64. A ValueType equal to the
		/// field's own type family is read as an object handle.
		/// </summary>
		public override int CompareFieldValue(IntPtr ValuePtr, int ValueType, TFieldDesc FieldDesc, IntPtr RecBuf, TCompareOptions Options)
		{
			nint fieldBuf = default;
			bool isBlank = default, isNative = default;
			if (FieldDesc.ParentField == null)
			{
				fieldBuf = MemUtils.PtrOffset(RecBuf, FieldDesc.Offset);
				isNative = true;
			}
			else
			{
				GetChildField(FieldDesc, RecBuf, ref fieldBuf, ref isBlank, ref isNative);
			}
			int result = 0;
			try
			{
				TOraInterval interval;
				TOraNumber number;
				TOraTimeStamp timeStamp;
				switch (FieldDesc.DataType)
				{
					case 109:
					case 110:
					case 111:
						// Loose values go into a temporary object that is always freed.
						// Unsupported value types assert and leave the result 0.
						if (ValueType == 1 || ValueType == 8)
						{
							timeStamp = new TOraTimeStamp(FieldDesc.DataType);
							try
							{
								if (ValueType == 1)
									timeStamp.AsString = Marshal.PtrToStringAnsi(ValuePtr);
								else if (ValueType == 8)
									timeStamp.AsDateTime = (Elrevia.Delphi.TDateTime)BitConverter.Int64BitsToDouble(Marshal.ReadInt64(ValuePtr));
								result = timeStamp.Compare(MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(fieldBuf)) as TOraTimeStamp);
							}
							finally
							{
								timeStamp.Free();
							}
						}
						else if (ValueType >= 109 && ValueType < 112)
						{
							timeStamp = MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(ValuePtr)) as TOraTimeStamp;
							result = timeStamp.Compare(MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(fieldBuf)) as TOraTimeStamp);
						}
						else
						{
							Elrevia.Delphi.Units.System.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Oracle\\Source\\OraClasses.pas", 12326);
						}
						break;
					case 112:
					case 113:
						if (ValueType == 1)
						{
							interval = new TOraInterval(FieldDesc.DataType);
							try
							{
								interval.AsString = Marshal.PtrToStringAnsi(ValuePtr);
								result = interval.Compare(MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(fieldBuf)) as TOraInterval);
							}
							finally
							{
								interval.Free();
							}
						}
						else if (ValueType >= 112 && ValueType < 114)
						{
							interval = MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(ValuePtr)) as TOraInterval;
							result = interval.Compare(MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(fieldBuf)) as TOraInterval);
						}
						else
						{
							Elrevia.Delphi.Units.System.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Oracle\\Source\\OraClasses.pas", 12343);
						}
						break;
					case 115:
						// Accepted number value types are 1, 4, 5 and 11.
						if (ValueType == 1 || ValueType >= 4 && (ValueType < 6 || ValueType == 11))
						{
							number = new TOraNumber();
							try
							{
								switch (ValueType)
								{
									case 5:
										number.AsFloat = BitConverter.Int64BitsToDouble(Marshal.ReadInt64(ValuePtr));
										break;
									case 4:
										number.AsInteger = Marshal.ReadInt32(ValuePtr);
										break;
									case 1:
										number.AsString = Marshal.PtrToStringAnsi(ValuePtr);
										break;
									case 11:
										number.AsLargeInt = Marshal.ReadInt64(ValuePtr);
										break;
								}
								result = number.Compare(MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(fieldBuf)) as TOraNumber);
							}
							finally
							{
								number.Free();
							}
						}
						else if (ValueType == 115)
						{
							number = MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(ValuePtr)) as TOraNumber;
							result = number.Compare(MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(fieldBuf)) as TOraNumber);
						}
						else
						{
							Elrevia.Delphi.Units.System.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Oracle\\Source\\OraClasses.pas", 12304);
						}
						break;
					default:
						result = base.CompareFieldValue(ValuePtr, ValueType, FieldDesc, RecBuf, Options);
						break;
				}
			}
			finally
			{
				if (!isNative)
					Marshal.FreeHGlobal(fieldBuf);
			}
			return result;
		}

		/// <summary>
		/// Only types 109 to 113 and 115 are handled here. A null sorts before a non-null (-1 or 1)
		/// and two nulls are equal. Otherwise the first record's field slot is passed as a value of
		/// the field's own type, so the handle path of CompareFieldValue is used.
		/// </summary>
		public override int CompareFields(nint RecBuf1, nint RecBuf2, TFieldDesc FieldDesc, TCompareOptions Options = 0)
		{
			int result;
			ushort dataType = FieldDesc.DataType;
			if ((dataType < 109 || dataType > 113) && dataType != 115)
			{
				result = base.CompareFields(RecBuf1, RecBuf2, FieldDesc, Options);
			}
			else
			{
				nint buffer = IntPtr.Zero;
				try
				{
					nint value;
					bool isNull1 = false;
					if (FieldDesc.ParentField == null)
					{
						value = MemUtils.PtrOffset(RecBuf1, FieldDesc.Offset);
						isNull1 = GetNull(FieldDesc.FieldNo, RecBuf1);
					}
					else
					{
						// A child field is copied into a 4001-byte temporary buffer, which is
						// freed in the finally block.
						buffer = Marshal.AllocHGlobal(4001);
						value = buffer;
						GetField(FieldDesc.FieldNo, RecBuf1, value, ref isNull1);
					}
					bool isNull2 = GetNull(FieldDesc.FieldNo, RecBuf2);
					if (isNull1 && !isNull2)
						result = -1;
					else if (!isNull1 && isNull2)
						result = 1;
					else if (isNull1 && isNull2)
						result = 0;
					else
						result = CompareFieldValue(value, FieldDesc.DataType, FieldDesc, RecBuf2, Options);
				}
				finally
				{
					if (buffer != IntPtr.Zero)
						Marshal.FreeHGlobal(buffer);
				}
			}
			return result;
		}

		/// <summary>
		/// Sorting and filter updates are put off while a non-blocking fetch is running;
		/// EndExecFetch and EndFetchAll sort later.
		/// </summary>
		public override void SortItems()
		{
			if (!GetNonBlocking() || FCommand.GetCursorState() == TCursorState.csFetched ||
				FCommand.GetCursorState() == TCursorState.csInactive && !FCommand.Executing)
				base.SortItems();
		}

		public override void FilterUpdated()
		{
			if (!GetNonBlocking() || FCommand.GetCursorState() == TCursorState.csFetched ||
				FCommand.GetCursorState() == TCursorState.csInactive && !FCommand.Executing)
				base.FilterUpdated();
		}

		/// <summary>
		/// If the window does not start at position 0, all items are dropped and the next fetch is
		/// absolute at FFetchEnd + 1, which is 1.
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
		/// In non-blocking fetch-all it waits until fetch-all ends. Otherwise an unfinished cursor
		/// either jumps to the end (when scrollable) or is fetched completely, waiting for any
		/// threaded fetch-all.
		/// </summary>
		public override void SetToEnd()
		{
			MemData.StartWait();
			try
			{
				if (GetNonBlocking() && FFetchAll)
				{
					while (FCommand.GetCursorState() == TCursorState.csFetchingAll)
						SysUtils.Sleep(0u);
				}
				else if (FCommand.GetCursorState() < TCursorState.csFetched)
				{
					if (CanFetchBack())
					{
						// The jump is skipped when the window already ends at the last fetched row
						// and no-data was reached. Otherwise the cursor is moved, items are
						// dropped, and FFetchStart is set to the fetched-row count.
						if (FFetchEnd != FCommand.FFetchedRows || !FNoData)
						{
							FCommand.InternalFetch(1, 8, 0);
							FNoData = true;
							FreeAllItems();
							FFetchStart = FCommand.FFetchedRows;
						}
					}
					else
					{
						FetchAll();
						while (FCommand.GetCursorState() == TCursorState.csFetchingAll)
							SysUtils.Sleep(0u);
					}
				}
			}
			finally
			{
				MemData.StopWait();
			}
			base.SetToEnd();
		}

		/// <summary>
		/// For scrollable cursors the bookmark keeps the item pointer plus a fetch position. In
		/// piece mode the position is counted from FFetchStart; in block mode it is the block's
		/// start position plus the item's index in that block, (item offset - block header) / item
		/// size.
		/// </summary>
		public override unsafe void GetBookmark(PRecBookmark Bookmark)
		{
			if (CanFetchBack())
			{
				Bookmark.Item = CurrentItem;
				if ((nint)CurrentItem != IntPtr.Zero)
				{
					if (FPieceFetch)
					{
						Bookmark.Order = GetItemFetchPos(CurrentItem);
					}
					else
					{
						Bookmark.RefreshIteration = GetBlockFetchPos(CurrentItem.Block);
						int itemSize = RecordSize + sizeof(TItemHeader);
						Bookmark.Order = (MemUtils.PtrSubstract((nint)CurrentItem, (nint)CurrentItem.Block) - sizeof(TBlockHeader)) / itemSize;
					}
				}
			}
			else
			{
				base.GetBookmark(Bookmark);
			}
		}

		/// <summary>
		/// Jumps to a bookmark on a scrollable cursor. The kept item is reused if it is still
		/// marked 238 at the same position. Nearby rows are fetched toward the target, and distant
		/// targets restart the window at that position. A bookmark without an item clears
		/// CurrentItem.
		/// </summary>
		public override void SetToBookmark(PRecBookmark Bookmark)
		{
			FetchStartHolder fetchStart = default;
			if (CanFetchBack())
			{
				if ((nint)Bookmark.Item != IntPtr.Zero)
				{
					FBOF = false;
					FEOF = false;
					if (FPieceFetch)
					{
						PItemHeader item = Bookmark.Item;
						int order = Bookmark.Order;
						if (item.Flag == 238 && order == GetItemFetchPos(Bookmark.Item))
						{
							CurrentItem = Bookmark.Item;
						}
						else if (order >= FFetchStart - (BlockMan.DefaultItemCount >> 1) && order < FFetchEnd + (BlockMan.DefaultItemCount >> 1))
						{
							if (order < FFetchStart)
							{
								int last = FFetchStart - 1;
								for (int i = order; i <= last; i++)
									Fetch(true);
								CurrentItem = FirstItem;
							}
							else if (order > FFetchEnd)
							{
								for (int i = FFetchEnd; i <= order; i++)
									Fetch(false);
								CurrentItem = LastItem;
							}
						}
						else
						{
							FreeAllItems();
							FFetchAbsolute = true;
							FFetchStart = order;
							FFetchEnd = order;
							FirstItem = (PItemHeader)IntPtr.Zero;
							LastItem = (PItemHeader)IntPtr.Zero;
							Fetch(false);
							CurrentItem = FirstItem;
						}
					}
					else
					{
						PItemHeader item = Bookmark.Item;
						if (item.Flag == 238 && Bookmark.RefreshIteration == GetBlockFetchPos(Bookmark.Item.Block))
						{
							CurrentItem = Bookmark.Item;
							return;
						}
						// In block mode the target is RefreshIteration + Order. Within FFetchRows
						// of the window it fetches one batch toward the target, then looks in the
						// first block, starting at FFetchEnd - UsedItems, and then in the next
						// block, starting at FFetchStart.
						fetchStart.AFetchStart = Bookmark.RefreshIteration + Bookmark.Order;
						if (fetchStart.AFetchStart >= FFetchStart - FFetchRows && fetchStart.AFetchStart < FFetchEnd + FFetchRows)
						{
							if (fetchStart.AFetchStart < FFetchStart)
								Fetch(true);
							else if (fetchStart.AFetchStart > FFetchEnd)
								Fetch(false);
							if (!TryLocateItemInBlock(this, ref fetchStart, BlockMan.FirstBlock, FFetchEnd - BlockMan.FirstBlock.UsedItems))
								TryLocateItemInBlock(this, ref fetchStart, BlockMan.FirstBlock.Next, FFetchStart);
						}
						else
						{
							FreeAllItems();
							FFetchAbsolute = true;
							FFetchStart = fetchStart.AFetchStart;
							FFetchEnd = fetchStart.AFetchStart;
							FirstItem = (PItemHeader)IntPtr.Zero;
							LastItem = (PItemHeader)IntPtr.Zero;
							Fetch(false);
							CurrentItem = FirstItem;
						}
						// The list ends are closed again so no stale neighbour pointers remain
						// after the move.
						if ((nint)FirstItem != IntPtr.Zero)
							FirstItem.Prev = (PItemHeader)IntPtr.Zero;
						if ((nint)LastItem != IntPtr.Zero)
							LastItem.Next = (PItemHeader)IntPtr.Zero;
					}
				}
				else
				{
					CurrentItem = (PItemHeader)IntPtr.Zero;
				}
			}
			else
			{
				base.SetToBookmark(Bookmark);
			}
		}

		/// <summary>
		/// The first block starts at FFetchEnd minus its used items, and any other block at
		/// FFetchStart. For example, FFetchEnd 50 with 25 used items gives 25.
		/// </summary>
		public int GetBlockFetchPos(PBlockHeader Block)
		{
			if (Block == BlockMan.FirstBlock)
				return FFetchEnd - BlockMan.FirstBlock.UsedItems;
			else
				return FFetchStart;
		}

		/// <summary>
		/// Counts steps back to FirstItem and adds them to FFetchStart. For example, the third item
		/// gives FFetchStart + 2, and a null item or the head gives FFetchStart.
		/// </summary>
		public int GetItemFetchPos(PItemHeader Item)
		{
			int position = FFetchStart;
			while ((nint)Item != IntPtr.Zero && (nint)Item != (nint)FirstItem)
			{
				Item = Item.Prev;
				position++;
			}
			return position;
		}

		public override void SetConnection(TCRConnection Value)
		{
			base.SetConnection(Value);
			FConnection = Value as TOCIConnection;
		}

		/// <summary>
		/// Property 21 drops the fetch block before the base stores the value. Properties 50, 1003
		/// and 1007 are kept here and return true.
		/// </summary>
		public override bool SetProp(int Prop, [Elrevia.Vcl.Variant] object Value)
		{
			bool result = true;
			switch (Prop)
			{
				case 21:
					FreeFetchBlock();
					result = base.SetProp(Prop, Value);
					break;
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
					result = base.SetProp(Prop, Value);
					break;
			}
			return result;
		}

		/// <summary>
		/// Property 23 reports the command's fetched-row count, and 1003, 1007 and 1032 report
		/// local flags. Other properties go to the base.
		/// </summary>
		public override bool GetProp(int Prop, [Elrevia.Vcl.Variant] ref object Value)
		{
			bool result = true;
			switch (Prop)
			{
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
					result = base.GetProp(Prop, ref Value);
					break;
			}
			return result;
		}

		/// <summary>
		/// Moves the running offset past one field's slot, using exactly the sizes AllocFetchBlock
		/// adds up. Changing one without the other misaligns every later slot.
		/// </summary>
		private static void AdvanceComplexFieldOffset(ref BlockFetchState state, TFieldDesc field)
		{
			if (field.DataType == 20 || field.DataType == 14 && (field.SubDataType == 1 || field.SubDataType == 120))
			{
				state.ComplexFieldOffset = state.ComplexFieldOffset + (field.Length + 1);
			}
			else if (field.DataType == 26 || field.DataType == 30 && (field.SubDataType == 25 || field.SubDataType == 121))
			{
				state.ComplexFieldOffset = state.ComplexFieldOffset + ((field.Length << 1) + 2);
			}
			else
			{
				switch (field.DataType)
				{
					case 23:
						state.ComplexFieldOffset = state.ComplexFieldOffset + (field.Length + 2);
						break;
					case 11:
					case 27:
					case 28:
					case 115:
						state.ComplexFieldOffset = state.ComplexFieldOffset + 22;
						break;
					case 116:
						state.ComplexFieldOffset = state.ComplexFieldOffset + 2 * IntPtr.Size;
						break;
					default:
						state.ComplexFieldOffset = state.ComplexFieldOffset + IntPtr.Size;
						break;
				}
			}
		}

		/// <summary>
		/// For every row slot in the block it creates complex objects, then writes each field's
		/// native handle into FFetchBlock at a running offset. The offset is not reset between
		/// rows; for example, with 53 bytes per row, row 1 starts at 53.
		/// </summary>
		private static unsafe void WriteComplexFieldPointers(TOCIRecordSet Self, ref BlockFetchState state)
		{
			state.ComplexFieldOffset = 0;
			if (Self.HasComplexFields || Self.FHasConvertedFields)
			{
				TFieldDesc field;
				for (int row = 0; row < Self.FFetchRows; row++)
				{
					nint recBuf = MemUtils.PtrOffset((nint)state.Block, sizeof(TBlockHeader) + row * state.ItemSize + sizeof(TItemHeader));
					Self.CreateComplexFields(recBuf, true);
					for (int i = 0; i < Self.FieldCount; i++)
					{
						field = Self.Fields[i];
						if (!field.HasParent() &&
							((Elrevia.Delphi.Units.System.GetMetaFromObject(Self) as FieldTypeChecker).IsComplexFieldType(field.DataType) || Self.IsConvertedFieldType(field.DataType)))
						{
							nint objHandle = Marshal.ReadIntPtr(recBuf, field.Offset);
							nint dest = MemUtils.PtrOffset(Self.FFetchBlock, state.ComplexFieldOffset);
							switch (field.DataType)
							{
								// Nested cursors are marked executed so they can be fetched
								// without being executed again.
								case 32:
									(MemUtils.GetGCHandleTarget(objHandle) as TOraCursor).State = TCursorState.csExecuted;
									Marshal.WriteIntPtr(dest, (MemUtils.GetGCHandleTarget(objHandle) as TOraCursor).OCIStmt);
									break;
								case 102:
								case 103:
								case 104:
								case 105:
								case 123:
									Marshal.WriteIntPtr(dest, (MemUtils.GetGCHandleTarget(objHandle) as TOraLob).OCILobLocator);
									break;
								case 15:
								case 17:
								case 18:
									Marshal.WriteIntPtr(dest, (MemUtils.GetGCHandleTarget(objHandle) as TOraObject).Instance);
									break;
								case 16:
									Marshal.WriteIntPtr(dest, (MemUtils.GetGCHandleTarget(objHandle) as TOraRef).OCIRef);
									break;
								// Inline blob and string slots start empty: a single zero byte for
								// narrow data and a zero 16-bit value for wide data.
								case 14:
									if (field.SubDataType == 1 || field.SubDataType == 120)
										Marshal.WriteByte(dest, (byte)0);
									break;
								case 30:
									if (field.SubDataType == 25 || field.SubDataType == 121)
										Marshal.WriteInt16(dest, (short)0);
									break;
								case 109:
								case 110:
								case 111:
									Marshal.WriteIntPtr(dest, (MemUtils.GetGCHandleTarget(objHandle) as TOraTimeStamp).OCIDateTime);
									break;
								// Type 31 gets a new timestamp stored in the record slot. Its
								// handle is replaced by the converted value in
								// ReadComplexFieldValues, and timestamps of rows that were not
								// fetched are freed by FreeConvertedTimeStamps.
								case 31:
									TOraTimeStamp timeStamp = new TOraTimeStamp(field.DataType);
									timeStamp.Precision = (byte)field.Length;
									Marshal.WriteIntPtr(recBuf, field.Offset, timeStamp.GCHandle);
									Marshal.WriteIntPtr(dest, timeStamp.OCIDateTime);
									break;
								case 112:
								case 113:
									Marshal.WriteIntPtr(dest, (MemUtils.GetGCHandleTarget(objHandle) as TOraInterval).OCIInterval);
									break;
								case 20:
								case 26:
								case 23:
									Marshal.WriteIntPtr(dest, IntPtr.Zero);
									break;
								// XML uses two pointer slots: the instance, and an indicator
								// pointer cleared to zero.
								case 116:
									Marshal.WriteIntPtr(dest, (MemUtils.GetGCHandleTarget(objHandle) as TOraXML).Instance);
									Marshal.WriteIntPtr(dest, sizeof(nint), IntPtr.Zero);
									break;
							}
							AdvanceComplexFieldOffset(ref state, field);
						}
					}
				}
			}
		}

		/// <summary>
		/// For each fetched row it reads the FFetchBlock slots back into record values, walking the
		/// same running offset as WriteComplexFieldPointers. One shared TOraNumber is pointed at
		/// each number slot to convert types 11, 27 and 28.
		/// </summary>
		private static unsafe void ReadComplexFieldValues(TOCIRecordSet Self, ref BlockFetchState state, int Fetched)
		{
			PPieceHeader pieceHeader = default;
			Elrevia.Vcl.TBcd bcd;
			Elrevia.Vcl.TSQLTimeStamp sqlTimeStamp = default;
			state.ComplexFieldOffset = 0;
			if (Self.HasComplexFields || Self.FHasConvertedFields)
			{
				TFieldDesc field;
				nint recBuf, objHandle;
				int length;
				nint source, buffer;
				TOraNumber number;
				if (Self.FHasConvertedFields)
					number = new TOraNumber();
				else
					number = null;
				try
				{
					for (int row = 0; row < Fetched; row++)
					{
						state.RefFieldCount = 0;
						recBuf = MemUtils.PtrOffset((nint)state.Block, sizeof(TBlockHeader) + row * state.ItemSize + sizeof(TItemHeader));
						for (int i = 0; i < Self.FieldCount; i++)
						{
							field = Self.Fields[i];
							if (!field.HasParent() &&
								((Elrevia.Delphi.Units.System.GetMetaFromObject(Self) as FieldTypeChecker).IsComplexFieldType(field.DataType) || Self.IsConvertedFieldType(field.DataType)))
							{
								objHandle = Marshal.ReadIntPtr(recBuf, field.Offset);
								source = MemUtils.PtrOffset(Self.FFetchBlock, state.ComplexFieldOffset);
								Elrevia.Delphi.Currency currency;
								TOraTimeStamp timeStamp;
								byte[] bytes;
								switch (field.DataType)
								{
									case 16:
										TOraRef reference = MemUtils.GetGCHandleTarget(objHandle) as TOraRef;
										reference.Indicator = MemUtils.PtrOffset(recBuf, Self.DataSize + (i << 1));
										// Ref indicators sit after all row slots. For example,
										// with 53-byte slots, 25 rows, ref index 1 and row 3 the
										// offset is 1325 + 50 + 6 = 1381.
										Marshal.WriteInt16(reference.Indicator, Marshal.ReadInt16(Self.FFetchBlock, Self.FFetchRows * Self.FFetchBlockItemSize + (state.RefFieldCount * Self.FFetchRows << 1) + (row << 1)));
										reference.OCIRef = Marshal.ReadIntPtr(source);
										state.RefFieldCount = state.RefFieldCount + 1;
										break;
									case 14:
										if (field.SubDataType == 1 || field.SubDataType == 120)
										{
											// A non-empty NUL-terminated value is copied into a
											// new first piece whose Used is its length. An empty
											// value appends nothing.
											length = MemUtils.StrLen(MemUtils.PtrOffset(Self.FFetchBlock, state.ComplexFieldOffset));
											if (length > 0)
											{
												TBlob.AllocPiece(Elrevia.Delphi.Units.System.GetMetaFromObject(MemUtils.GetGCHandleTarget(objHandle) as TBlob) as TBlob.BlobFactory, ref pieceHeader, length);
												(MemUtils.GetGCHandleTarget(objHandle) as TBlob).AppendPiece(pieceHeader);
												MemUtils.CopyBuffer(source, MemUtils.PtrOffset((nint)(MemUtils.GetGCHandleTarget(objHandle) as TBlob).FirstPiece(), sizeof(TPieceHeader)), length);
												PPieceHeader firstPiece = (MemUtils.GetGCHandleTarget(objHandle) as TBlob).FirstPiece();
												firstPiece.Used = length;
											}
										}
										break;
									case 30:
										if (field.SubDataType == 25 || field.SubDataType == 121)
										{
											length = MemUtils.StrLenW(MemUtils.PtrOffset(Self.FFetchBlock, state.ComplexFieldOffset)) << 1;
											if (length > 0)
											{
												TBlob.AllocPiece(Elrevia.Delphi.Units.System.GetMetaFromObject(MemUtils.GetGCHandleTarget(objHandle) as TBlob) as TBlob.BlobFactory, ref pieceHeader, length);
												(MemUtils.GetGCHandleTarget(objHandle) as TBlob).AppendPiece(pieceHeader);
												MemUtils.CopyBuffer(source, MemUtils.PtrOffset((nint)(MemUtils.GetGCHandleTarget(objHandle) as TBlob).FirstPiece(), sizeof(TPieceHeader)), length);
												PPieceHeader firstPiece = (MemUtils.GetGCHandleTarget(objHandle) as TBlob).FirstPiece();
												firstPiece.Used = length;
											}
										}
										break;
									case 20:
										// Strings are copied into StringHeap, and the record slot
										// receives the new buffer pointer.
										Marshal.WriteIntPtr(recBuf, field.Offset, Self.StringHeap.AllocStr(source, field.Fixed && Self.TrimFixedChar, -1));
										break;
									case 26:
										Marshal.WriteIntPtr(recBuf, field.Offset, Self.StringHeap.AllocWideStr(source, field.Fixed && Self.TrimFixedChar, -1));
										break;
									case 23:
										// For type 23 the 16-bit length prefix plus two bytes are
										// copied; for example, prefix 8 gives 10 bytes.
										buffer = Self.StringHeap.NewBuf(Marshal.ReadInt16(source) + 2);
										Marshal.WriteIntPtr(recBuf, field.Offset, buffer);
										MemUtils.CopyBuffer(source, buffer, Marshal.ReadInt16(source) + 2);
										break;
									case 115:
										// Number slots are 22 bytes and are copied into the
										// field's own TOraNumber.
										MemUtils.CopyBuffer(source, (MemUtils.GetGCHandleTarget(objHandle) as TOraNumber).OCINumberPtr, 22);
										break;
									case 11:
										number.OCINumberPtr = source;
										Marshal.WriteInt16(number.FIndicator, Marshal.ReadInt16(recBuf, Self.DataSize + (i << 1)));
										Marshal.WriteInt64(recBuf, field.Offset, number.AsLargeInt);
										break;
									case 27:
										number.OCINumberPtr = source;
										Marshal.WriteInt16(number.FIndicator, Marshal.ReadInt16(recBuf, Self.DataSize + (i << 1)));
										// A null value is stored as currency 0, and any other
										// value goes through its string form.
										if (number.IsNull)
											currency = (Elrevia.Delphi.Currency)0;
										else
											currency = SysUtils.StrToCurr(number.AsString);
										Marshal.WriteInt64(recBuf, field.Offset, decimal.ToOACurrency((decimal)currency));
										break;
									case 28:
										number.OCINumberPtr = source;
										Marshal.WriteInt16(number.FIndicator, Marshal.ReadInt16(recBuf, Self.DataSize + (i << 1)));
										bcd = number.AsBCD;
										bcd.CloneFraction();
										bytes = Elrevia.Vcl.TBcd.ToBytes(bcd);
										// The BCD value fills 34 bytes at the field offset.
										Marshal.Copy(bytes, 0, MemUtils.PtrOffset(recBuf, field.Offset), 34);
										break;
									case 31:
										// The timestamp is converted, freed, and its handle slot
										// is overwritten with the SQL timestamp bytes.
										timeStamp = MemUtils.GetGCHandleTarget(objHandle) as TOraTimeStamp;
										Marshal.WriteInt16(timeStamp.FIndicator, Marshal.ReadInt16(recBuf, Self.DataSize + (i << 1)));
										OraClassesUni.OraTimeStampToSQLTimeStamp(timeStamp, ref sqlTimeStamp);
										timeStamp.Free();
										bytes = Elrevia.Vcl.TSQLTimeStamp.ToBytes(sqlTimeStamp);
										Marshal.Copy(bytes, 0, MemUtils.PtrOffset(recBuf, field.Offset), sizeof(Elrevia.Vcl.TSQLTimeStamp));
										break;
									case 15:
										(MemUtils.GetGCHandleTarget(objHandle) as TOraObject).Instance = Marshal.ReadIntPtr(source);
										break;
									case 116:
										(MemUtils.GetGCHandleTarget(objHandle) as TOraXML).Instance = Marshal.ReadIntPtr(source);
										(MemUtils.GetGCHandleTarget(objHandle) as TOraXML).Indicator = Marshal.ReadIntPtr(source, sizeof(nint));
										(MemUtils.GetGCHandleTarget(objHandle) as TOraXML).ReadXML();
										break;
								}
								AdvanceComplexFieldOffset(ref state, field);
							}
						}
					}
				}
				finally
				{
					number.Free();
				}
			}
		}

		/// <summary>
		/// Frees the type 31 timestamps of the row slots that received no data, from state.Fetched
		/// up to FFetchRows; for example, rows 10 to 24 when 10 of 25 rows arrived.
		/// </summary>
		private static unsafe void FreeConvertedTimeStamps(ref BlockFetchState state, TOCIRecordSet Self)
		{
			if (Self.FHasConvertedFields)
			{
				TFieldDesc field;
				for (int row = state.Fetched; row < Self.FFetchRows; row++)
				{
					nint recBuf = MemUtils.PtrOffset((nint)state.Block, sizeof(TBlockHeader) + row * state.ItemSize + sizeof(TItemHeader));
					for (int i = 0; i < Self.FieldCount; i++)
					{
						field = Self.Fields[i];
						if (!field.HasParent() && field.DataType == 31)
						{
							nint objHandle = Marshal.ReadIntPtr(recBuf, field.Offset);
							TSharedObject timeStamp = MemUtils.GetGCHandleTarget(objHandle) as TOraTimeStamp;
							timeStamp.Free();
						}
					}
				}
			}
		}

		/// <summary>
		/// Frees the complex objects of every row slot in the block, fetched or not.
		/// </summary>
		private static unsafe void FreeFetchBlockComplexFields(ref BlockFetchState state, TOCIRecordSet Self)
		{
			if (Self.HasComplexFields)
			{
				for (int row = 0; row < Self.FFetchRows; row++)
					Self.FreeComplexFields(MemUtils.PtrOffset((nint)state.Block, sizeof(TBlockHeader) + row * state.ItemSize + sizeof(TItemHeader)), true);
			}
		}

		/// <summary>
		/// Links exactly two blocks, with open outer ends.
		/// </summary>
		private static void LinkBlocks(PBlockHeader Block1, PBlockHeader Block2)
		{
			Block1.Prev = (PBlockHeader)IntPtr.Zero;
			Block1.Next = Block2;
			Block2.Next = (PBlockHeader)IntPtr.Zero;
			Block2.Prev = Block1;
		}

		/// <summary>
		/// Returns true when the target lies in [ABlockFetchStart, ABlockFetchStart + UsedItems)
		/// and points CurrentItem at it. For example, start 25 with 25 used items and target 30
		/// selects item index 5. An item not marked 238 asserts.
		/// </summary>
		private static unsafe bool TryLocateItemInBlock(TOCIRecordSet Self, ref FetchStartHolder fetchStart, PBlockHeader Block, int ABlockFetchStart)
		{
			bool found;
			if ((nint)Block != IntPtr.Zero)
				found = fetchStart.AFetchStart >= ABlockFetchStart && fetchStart.AFetchStart < ABlockFetchStart + Block.UsedItems;
			else
				found = false;
			if (found)
			{
				int itemSize = Self.RecordSize + sizeof(TItemHeader);
				Self.CurrentItem = (PItemHeader)MemUtils.PtrOffset((nint)Block, sizeof(TBlockHeader) + (fetchStart.AFetchStart - ABlockFetchStart) * itemSize);
				if (Self.CurrentItem.Flag != 238)
					Elrevia.Delphi.Units.System.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Oracle\\Source\\OraClasses.pas", 14706);
			}
			return found;
		}
	}
}
