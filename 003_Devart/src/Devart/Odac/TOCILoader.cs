/*
 * Bulk-loads rows into a database table through OCI, either by direct path (the default) or by
 * array INSERT through an internal command. Prepare must run first: it builds per-column layouts
 * or the INSERT statement and sizes a row buffer. PutColumnData fills that buffer cell by cell and
 * calls DoLoad to flush once a row lies past the buffer's capacity. Finish releases the OCI
 * handles, the row buffer and the per-row LOB copies. In direct mode the handles, FBuffer,
 * FRowSize and FLobBuffer are shared state between these calls.
 */
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Devart.Dac;
using Devart.Dac.Units;
using Devart.Odac.Units;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Devart.Odac
{
	[TUnitName("Devart.Odac.OraClassesUni")]
	public partial class TOCILoader : TCRLoader
	{
		/// <summary>
		/// Holds only one handler: adding replaces any existing handler, and removing clears it
		/// only when the given handler is the stored one.
		/// </summary>
		[BrowsableAttribute(false)]
		public event _TDPErrorEvent OnError
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnError(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if (object.Equals(get_OnError(), value))
					set_OnError(null);
			}
		}
		/// <summary>
		/// Typed view of the base connection, kept in step by SetConnection; Prepare and DoLoad
		/// read schema, service context and properties from it.
		/// </summary>
		internal TOCIConnection FConnection;
		/// <summary>
		/// Chooses the load path for every later call; property 1059 reads and writes it.
		/// </summary>
		internal bool FIsDirectMode;
		internal _TDPErrorEvent FOnError;
		/// <summary>
		/// Parameterised INSERT used only when direct mode is off; it is created in the constructor
		/// and freed in Dispose.
		/// </summary>
		internal TOCICommand FDML;
		/// <summary>
		/// The direct-path context; the column array and stream handles are allocated under it, and
		/// all three are freed together in Finish.
		/// </summary>
		internal IntPtr hDirPathCtx;
		internal IntPtr hColumnArray;
		internal IntPtr hStream;
		/// <summary>
		/// Rows the buffer holds at once: reported by OCI in direct mode, fixed at 100 otherwise.
		/// </summary>
		internal int FBufNumRows;
		internal UInt16 FBufNumCols;
		/// <summary>
		/// Bytes per buffered row, the sum of each column's slot width, with each column's FOffset
		/// marking where its slot starts.
		/// </summary>
		internal UInt16 FRowSize;
		/// <summary>
		/// Unmanaged block of FBufNumRows * FRowSize bytes for direct-mode cell values.
		/// </summary>
		internal IntPtr FBuffer;
		/// <summary>
		/// Unmanaged copies of LOB values for the rows now buffered; they must outlive the stream
		/// conversion and are freed by ClearLobBuffer after each flush.
		/// </summary>
		internal TList FLobBuffer;

		[MethodImpl(MethodImplOptions.Synchronized)]
		public _TDPErrorEvent get_OnError()
		{
			return FOnError;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnError(_TDPErrorEvent Value)
		{
			FOnError = Value;
		}

		/// <summary>
		/// Calls the base first and then keeps a typed reference; it is null if the connection is
		/// not a TOCIConnection.
		/// </summary>
		protected internal override void  SetConnection(TCRConnection Value)
		{
			base.SetConnection(Value);
			FConnection = Value as TOCIConnection;
		}
		/// <summary>
		/// Adds OCI-specific settings on top of the base column fill: a text date format for the
		/// date and time type codes, and for code 115 a zero Size with precision taken from the
		/// field length. The national flag is copied for every column.
		/// </summary>
		protected internal override void  FillColumn(TCRLoaderColumn Column, TFieldDesc FieldDesc)
		{
			base.FillColumn(Column, FieldDesc);
			TOCILoaderColumn LoaderColumn = Column as TOCILoaderColumn;
			switch (FieldDesc.DataType)
			{
				case 7:
					LoaderColumn.FDateFormat = "hh24:mi:ss";
					break;
				case 6:
					LoaderColumn.FDateFormat = "dd.mm.yyyy";
					break;
				case 8:
				case 109:
				case 110:
				case 111:
					LoaderColumn.FDateFormat = "dd.mm.yyyy hh24:mi:ss";
					break;
				case 115:
					LoaderColumn.Size = 0;
					LoaderColumn.Precision = FieldDesc.Length;
					LoaderColumn.Scale = FieldDesc.Scale;
					break;
			}
			LoaderColumn.FIsNational = (FieldDesc as TOCIFieldDesc).IsNational();
		}

		/// <summary>
		/// Creates the LOB pointer list lazily so that ClearLobBuffer and FreeLobBuffer can tell
		/// "never created" apart by null.
		/// </summary>
		protected internal void  CheckLobBuffer()
		{
			if (FLobBuffer == null)
				FLobBuffer = new TList();
		}
		/// <summary>
		/// Frees every unmanaged block in the list but keeps the list itself for the next batch.
		/// </summary>
		protected internal void  ClearLobBuffer()
		{
			if (FLobBuffer != null)
			{
				for (int i = 0, _to = FLobBuffer.Count - 1; i <= _to; i++)
					Marshal.FreeHGlobal((IntPtr)FLobBuffer[i]);
				FLobBuffer.Clear();
			}
		}
		/// <summary>
		/// Frees the blocks and then the list, leaving null so a later Prepare recreates it.
		/// </summary>
		protected internal void  FreeLobBuffer()
		{
			if (FLobBuffer != null)
			{
				ClearLobBuffer();
				FLobBuffer.Free();
				FLobBuffer = null;
			}
		}
		/// <summary>
		/// Direct mode is on by default; the handles and buffer start at zero so Prepare knows it
		/// must allocate them.
		/// </summary>
		public TOCILoader() : base()
		{
			FDML = new TOCICommand();
			FDML.SetProp(5, true);
			FDML.SetProp(1026, true);
			hDirPathCtx = IntPtr.Zero;
			hColumnArray = IntPtr.Zero;
			hStream = IntPtr.Zero;
			FBuffer = IntPtr.Zero;
			FLobBuffer = null;
			FIsDirectMode = true;
			FSkipReadOnlyFieldDescs = false;
		}

		/// <summary>
		/// The Disposed_ guard makes repeated calls harmless; the command is freed before the base
		/// is torn down.
		/// </summary>
		public override void  Dispose()
		{
			if (!Disposed_)
			{
				FDML.Free();
				base.Dispose();
				Disposed_ = true;
			}
		}
		/// <summary>
		/// Only property 1059 (direct mode) is handled; any other id triggers an assertion and
		/// returns false.
		/// </summary>
		public override bool SetProp(int Prop, [In] [Variant] Object Value)
		{
			bool Result = true;
			switch (Prop)
			{
				case 1059:
					FIsDirectMode = Convert.ToBoolean(Value);
					break;
				default:
					Elrevia.Delphi.Units.System.Assert(SysUtils.IntToStr(Prop), "D:\\Projects\\Delphi\\Dac\\Oracle\\Source\\OraClasses.pas", 17314);
					Result = false;
					break;
			}
			return Result;
		}
		/// <summary>
		/// Mirrors SetProp: it returns the direct-mode flag for 1059 and false with an assertion
		/// for anything else.
		/// </summary>
		public override bool GetProp(int Prop, [Variant] ref Object Value)
		{
			bool Result = true;
			switch (Prop)
			{
				case 1059:
					Value = FIsDirectMode;
					break;
				default:
					Elrevia.Delphi.Units.System.Assert(SysUtils.IntToStr(Prop), "D:\\Projects\\Delphi\\Dac\\Oracle\\Source\\OraClasses.pas", 17326);
					Result = false;
					break;
			}
			return Result;
		}
		/// <summary>
		/// In direct mode, describes each target column to OCI and lays out the row buffer.
		/// Otherwise it builds and prepares an array INSERT. Either way it must run before
		/// PutColumnData.
		/// </summary>
		public override void  Prepare()
		{
			IntPtr pParam = default(IntPtr);
			IntPtr pParmDescr = default(IntPtr);
			int i = default(int);
			int attrptr = default(int);
			int StrLen = default(int);
			base.Prepare();
			if (FIsDirectMode)
			{
				// Direct path needs a call style beyond the oldest one, so a setup limited to that
				// style raises an error at once.
				if (OraCallUni.PossibleOCICallStyles == TOCICallStyleSet.OCI80)
				{
					OraErrorUni.RaiseError(Elrevia.Delphi.Units.System.LoadResString(typeof(OraConstsUni), "Devart.Odac.OraConstsUni:SDirectPathLoadingNotSupportedWithDirect"));
				}
				OraCallUni.CheckOCI81();
				FConnection.CheckOCI80();
				// The context is reused if it already exists; on a failed allocation the handle is
				// zeroed before Check raises, so no partial handle is kept.
				if (hDirPathCtx == IntPtr.Zero)
				{
					i = OraCallUni.OCIHandleAlloc(OraCallUni.hOCIEnv, ref hDirPathCtx, 14, 0, IntPtr.Zero);
					if (i != 0)
					{
						hDirPathCtx = IntPtr.Zero;
						OraCallUni.Check(i, IntPtr.Zero);
					}
				}

				// Splits an optional owner prefix by the dot's 1-based position j, e.g.
				// "scott.emp" gives j = 6, Name "EMP" and Owner "SCOTT"; with no dot the
				// connection's cached schema is used as owner.
				int j = Elrevia.Delphi.Units.System.Pos(".", TableName);
				string Owner, Name;

				if (j > 0)
				{
					Name = CRFunctions._UpperCase(TableName.Substring(j));
					Owner = CRFunctions._UpperCase(TableName.Substring(0, j - 1));
				}
				else
				{
					Name = CRFunctions._UpperCase(TableName);
					Owner = FConnection.GetCachedSchema();
				}

				// Each string attribute is copied to unmanaged memory, set, then freed before
				// Check, so the copy is released even when the call failed.
				IntPtr ParamBuf = OraCallUni.StringToHGlobalOCI(Owner, ref StrLen, OraCallUni.OCIUnicode);
				i = OraCallUni.OCIAttrSet1(hDirPathCtx, 14, ParamBuf, (uint)StrLen, 9, OraCallUni.hOCIError);
				OraCallUni.FreeStringOCI(ParamBuf, OraCallUni.OCIUnicode);
				OraCallUni.Check(i, IntPtr.Zero);

				ParamBuf = OraCallUni.StringToHGlobalOCI(Name, ref StrLen, OraCallUni.OCIUnicode);
				i = OraCallUni.OCIAttrSet1(hDirPathCtx, 14, ParamBuf, (uint)StrLen, 4, OraCallUni.hOCIError);
				OraCallUni.FreeStringOCI(ParamBuf, OraCallUni.OCIUnicode);
				OraCallUni.Check(i, IntPtr.Zero);

				// Declares how many columns will be loaded, and then fetches the context's column
				// list to describe them one by one.
				int Count = Columns.Count;
				OraCallUni.Check(OraCallUni.OCIAttrSet2(hDirPathCtx, 14, ref Count, 0, 102, OraCallUni.hOCIError), IntPtr.Zero);

				// The attribute getter writes a pointer, so pParam is passed through an
				// ordinal-to-pointer wrapper and read back in finally.
				IntPtr Ctx = MemUtils.OrdinalToPtr(ref pParam);
				try
				{
					OraCallUni.Check(OraCallUni.OCIAttrGet1(hDirPathCtx, 14, Ctx, IntPtr.Zero, 103, OraCallUni.hOCIError), IntPtr.Zero);
				}
				finally
				{
					MemUtils.PtrToOrdinal(Ctx, ref pParam);
				}
				OraCallUni.Check(OraCallUni.OCIAttrGet2(pParam, 53, ref attrptr, IntPtr.Zero, 123, OraCallUni.hOCIError), IntPtr.Zero);
				if ((byte)attrptr != 11)
				{
					Elrevia.Delphi.Units.System.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Oracle\\Source\\OraClasses.pas", 17407);
				}

				// Column slots are laid out one after another; the width chosen for each column
				// sets both the data size OCI expects and the column's buffer offset.
				FRowSize = 0;
				for (i = 0; i <= Count - 1; i++)
				{
					// Column descriptors are fetched by 1-based position, so index i maps to
					// position i + 1.
					OraCallUni.Check(OraCallUni.OCIParamGet(pParam, 53, OraCallUni.hOCIError,
						ref pParmDescr, (uint)(i + 1)), IntPtr.Zero);

					try
					{
						ParamBuf = OraCallUni.StringToHGlobalOCI(Columns[i].Name, ref StrLen, OraCallUni.OCIUnicode);
						int Res = OraCallUni.OCIAttrSet1(pParmDescr, 53, ParamBuf,
							(uint)StrLen, 4, OraCallUni.hOCIError);
						OraCallUni.FreeStringOCI(ParamBuf, OraCallUni.OCIUnicode);
						OraCallUni.Check(Res, IntPtr.Zero);

						TOCILoaderColumn LoaderColumn = Columns[i] as TOCILoaderColumn;
						// Integer-like types get a 4-byte slot, float-like and date types get 8,
						// and LOB types get a 4-byte slot flagged FIsLob because their data goes
						// in separate buffers. Other types load as text of DataSize bytes, or 20
						// if DataSize is 0.
						attrptr = LoaderColumn.DataSize;
						switch (LoaderColumn.DataType)
						{
							case 2:
							case 3:
							case 4:
								LoaderColumn.FColumnType = 3;
								attrptr = 4;
								break;
							case 9:
							case 24:
								LoaderColumn.FColumnType = 68;
								attrptr = 4;
								break;
							case 5:
							case 11:
							case 12:
							case 27:
							case 28:
								LoaderColumn.FColumnType = 4;
								attrptr = 8;
								break;
							case 6:
							case 7:
							case 8:
							case 109:
							case 110:
							case 111:
								LoaderColumn.FColumnType = 12;
								attrptr = 8;
								break;
							case 13:
							case 102:
								LoaderColumn.FColumnType = 1;
								attrptr = 4;
								LoaderColumn.FIsLob = true;
								break;
							case 103:
							case 122:
							case 123:
								LoaderColumn.FColumnType = 1;
								attrptr = 4;
								LoaderColumn.FIsLob = true;
								break;
							case 115:
								LoaderColumn.FColumnType = 4;
								attrptr = 8;
								break;
							default:
								LoaderColumn.FColumnType = 1;
								if (attrptr == 0)
								{
									attrptr = 20;
								}
								break;
						}
						OraCallUni.Check(OraCallUni.OCIAttrSet2(pParmDescr, 53,
							ref LoaderColumn.FColumnType, 0, 2, OraCallUni.hOCIError), IntPtr.Zero);
						// Columns converted to Unicode get charset form 1000 on their descriptor.
						if (ConverToUnicode(Columns[i] as TOCILoaderColumn))
						{
							int CharsetForm = 1000;
							OraCallUni.Check(OraCallUni.OCIAttrSet2(pParmDescr, 53,
								ref CharsetForm, 0, 31, OraCallUni.hOCIError), IntPtr.Zero);
						}
						int DataSize = attrptr;
						OraCallUni.Check(OraCallUni.OCIAttrSet2(pParmDescr, 53,
							ref DataSize, 0, 1, OraCallUni.hOCIError), IntPtr.Zero);
						if (LoaderColumn.Precision > 0)
						{
							int val = LoaderColumn.Precision;
							OraCallUni.Check(OraCallUni.OCIAttrSet2(pParmDescr, 53,
								ref val, 0, 5, OraCallUni.hOCIError), IntPtr.Zero);
						}
						if (LoaderColumn.Scale > 0)
						{
							int val = LoaderColumn.Scale;
							OraCallUni.Check(OraCallUni.OCIAttrSet2(pParmDescr, 53,
								ref val, 0, 6, OraCallUni.hOCIError), IntPtr.Zero);
						}
						if (!string.IsNullOrEmpty(LoaderColumn.FDateFormat))
						{
							ParamBuf = OraCallUni.StringToHGlobalOCI(LoaderColumn.FDateFormat, ref StrLen, OraCallUni.OCIUnicode);
							Res = OraCallUni.OCIAttrSet1(pParmDescr, 53, ParamBuf,
								(uint)StrLen, 75, OraCallUni.hOCIError);
							OraCallUni.FreeStringOCI(ParamBuf, OraCallUni.OCIUnicode);
							OraCallUni.Check(Res, IntPtr.Zero);
						}
						if (LoaderColumn.Scale > 0)
						{
							int val = 1;
							OraCallUni.Check(OraCallUni.OCIAttrSet2(pParmDescr, 53,
								ref val, 0, 31, OraCallUni.hOCIError), IntPtr.Zero);
						}

						// Running offsets, e.g. widths 4, 8 and 30 give offsets 0, 4 and 12 and a
						// row size of 42.
						LoaderColumn.FOffset = FRowSize;
						FRowSize = (UInt16)(FRowSize + (UInt16)attrptr);
					}
					finally
					{
						// The descriptor is freed even when a column attribute fails, so an error
						// inside the loop does not leak it.
						OraCallUni.OCIDescriptorFree(pParmDescr, 53);
					}
				}
				// Sets a 128 KB (131072-byte) value on the context before preparing it.
				attrptr = 128 * 1024;
				OraCallUni.Check(OraCallUni.OCIAttrSet2(hDirPathCtx, 14, ref attrptr, 0, 77, OraCallUni.hOCIError), IntPtr.Zero);
				// If preparing fails, the context is freed and zeroed before rethrowing, so the
				// next Prepare starts from a new handle.
				try
				{
				OraCallUni.Check(OraCallUni.OCIDirPathPrepare(hDirPathCtx, FConnection.GetSvcCtx(), OraCallUni.hOCIError), IntPtr.Zero);
				}
				catch (Exception)
				{
					OraCallUni.Check(OraCallUni.OCIHandleFree(hDirPathCtx, 14), IntPtr.Zero);
					hDirPathCtx = IntPtr.Zero;
					throw;
				}

				// Column array and stream are created only after the context is prepared, as
				// children of it.
				if (hColumnArray == IntPtr.Zero)
				{
					OraCallUni.Check(OraCallUni.OCIHandleAlloc(hDirPathCtx, ref hColumnArray, 15, 0, IntPtr.Zero), IntPtr.Zero);
				}
				if (hStream == IntPtr.Zero)
				{
					OraCallUni.Check(OraCallUni.OCIHandleAlloc(hDirPathCtx, ref hStream, 16, 0, IntPtr.Zero), IntPtr.Zero);
				}
				// The row and column counts come from the prepared column array, and the row count
				// decides the buffer size, e.g. 100 rows of 42 bytes give 4200 bytes.
				OraCallUni.Check(OraCallUni.OCIAttrGet2(hColumnArray, 15, ref attrptr, IntPtr.Zero, 81, OraCallUni.hOCIError), IntPtr.Zero);
				FBufNumRows = attrptr;
				OraCallUni.Check(OraCallUni.OCIAttrGet2(hColumnArray, 15, ref attrptr, IntPtr.Zero, 102, OraCallUni.hOCIError), IntPtr.Zero);
				FBufNumCols = (UInt16)attrptr;
				FBuffer = Marshal.AllocHGlobal(FBufNumRows * FRowSize);
				CheckLobBuffer();
				Reset();
			}
			else
			{
				FDML.SetConnection(FConnection);
				// Builds a statement with quoted names and matching named parameters, e.g. columns
				// ID and NAME give INSERT INTO T("ID", "NAME") VALUES (:"ID", :"NAME").
				string sQuery = "INSERT INTO " + TableName + "(";
				for (i = 0; i <= Columns.Count - 1; i++)
				{
					if (i > 0)
					{
						sQuery += ", ";
					}
					sQuery = sQuery + "\"" + Columns[i].Name + "\"";
				}
				sQuery += ") VALUES (";
				for (i = 0; i <= Columns.Count - 1; i++)
				{
					if (i > 0)
					{
						sQuery += ", ";
					}
					sQuery = sQuery + ":\"" + Columns[i].Name + "\"";
				}
				sQuery += ")";
				FDML.SetSQL(sQuery);

				FBufNumRows = 100;
				// Parameters are bound as arrays of FBufNumRows items; LOB types get size 0 and
				// others take the column's Size.
				for (i = 0; i <= Columns.Count - 1; i++)
				{
					FDML.Params[i].SetDataType(Columns[i].DataType);
					switch (Columns[i].DataType)
					{
						case 13:
						case 103:
						case 102:
						case 122:
						case 123:
							FDML.Params[i].SetSize(0);
							break;
						default:
							FDML.Params[i].SetSize(((TOCILoaderColumn)Columns[i]).Size);
							break;
					}
					((TOraParamDesc)FDML.Params[i]).SetLength(FBufNumRows);
				}
				FDML.Prepare();
			}
		}
		/// <summary>
		/// Also clears any rows already placed in the column array and stream, but only for handles
		/// that exist, so it is callable before Prepare allocates them.
		/// </summary>
		public override void  Reset()
		{
			base.Reset();
			for (int i = 0; i <= FColumns.Count - 1; i++)
				((TOCILoaderColumn)FColumns[i]).VerifySize();
			if (hColumnArray != IntPtr.Zero)
			{
				OraCallUni.Check(OraCallUni.OCIDirPathColArrayReset(hColumnArray, OraCallUni.hOCIError), IntPtr.Zero);
			}
			if (hStream != IntPtr.Zero)
			{
				OraCallUni.Check(OraCallUni.OCIDirPathStreamReset(hStream, OraCallUni.hOCIError), IntPtr.Zero);
			}
		}
		/// <summary>
		/// Rows are 1-based and must lie after the rows already loaded. Writing to a row past the
		/// buffer's capacity flushes the pending rows first. In direct mode the value is converted
		/// into the row's slot, or into a separate LOB block, and registered with the column array.
		/// </summary>
		public override void  PutColumnData(int Col, int Row, [In] [Variant] Object Value)
		{
			string sBuffer = null;
			AnsiString bBuffer = default(AnsiString);
			if (Row > FLoadedRows + FBufNumRows)
				DoLoad();
			base.PutColumnData(Col, Row, Value);
			if (Row <= FLoadedRows)
			{
				OraErrorUni.RaiseError("Invalid row number");
			}
			if (FIsDirectMode)
			{
                TOCILoaderColumn LoaderColumn = Columns[Col] as TOCILoaderColumn;
                // Slot address, e.g. FLoadedRows 100, Row 103, FRowSize 42 and FOffset 4 give 2 *
                // 42 + 4 = 88 bytes into FBuffer.
                IntPtr pBuffer = MemUtils.PtrOffset(FBuffer, (Row - FLoadedRows - 1) * FRowSize + LoaderColumn.FOffset);
                Byte bInd = 0;
                int nSize = LoaderColumn.Size;
                // Null and empty values pass flag 1 with the column's Size and no data written.
                if (Variants.VarIsNull(Value) || Variants.VarIsEmpty(Value))
                    bInd = 1;
                else
                {
                    // LOB values do not fit the fixed slot, so pBuffer is pointed at a new
                    // unmanaged block holding the whole value, and nSize becomes its byte length.
                    if (LoaderColumn.FIsLob)
                    {
                        if (Variants.VarIsStr(Value))
                        {
                            if (ConverToUnicode(LoaderColumn))
                            {
                                string sValue = Variants.VarToStr(Value);
                                // Unicode LOB text takes two bytes per character, e.g. 5
                                // characters give 10 bytes.
                                nSize = sValue == null ? 0 : sValue.Length * 2;
                                IntPtr hBuffer = Marshal.StringToHGlobalUni(sValue);
                                try
                                {
                                    pBuffer = Marshal.AllocHGlobal(nSize);
                                    MemUtils.CopyBuffer(hBuffer, pBuffer, nSize);
                                }
                                finally
                                {
                                    MemUtils.FreeString(hBuffer);
                                }
                            }
                            else
                            {
                                AnsiString sValue = default(AnsiString);
                                sValue.Data = Elrevia.Delphi.Units.System.StringToAnsi(Variants.VarToStr(Value));
                                nSize = sValue.Data == null ? 0 : sValue.Data.Length;
                                IntPtr hBuffer = Marshal.StringToHGlobalAnsi(Elrevia.Delphi.Units.System.AnsiToString(sValue.Data));
                                try
                                {
                                    pBuffer = Marshal.AllocHGlobal(nSize);
                                    MemUtils.CopyBuffer(hBuffer, pBuffer, nSize);
                                }
                                finally
                                {
                                    MemUtils.FreeString(hBuffer);
                                }
                            }
                        }
                        else
                        if (Variants.VarType(Value) == 8209)
                        {
                            // Byte arrays are copied element by element from their own lower
                            // bound, e.g. bounds 1..4 give 4 bytes.
                            int pLowBound = Variants.VarArrayLowBound(Value, 1);
                            nSize = Variants.VarArrayHighBound(Value, 1) - pLowBound + 1;
                            pBuffer = Marshal.AllocHGlobal(nSize);
                            for (int i = 0; i <= nSize - 1; i++)
                                Marshal.WriteByte(pBuffer, i, Convert.ToByte(Variants.VarArrayGet(Value, new int[] { i + pLowBound })));
                        }
                        else
                        if (Variants.VarType(Value) == 12)
                        {
                            // An object value must be a shared LOB; its full size is read into the
                            // new block starting at offset 0.
                            if (!(Value is TSharedObject))
                                Elrevia.Delphi.Units.System.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Oracle\\Source\\OraClasses.pas", 17691);
                            TSharedObject lob = Value as TSharedObject;
                            nSize = (int)(lob as TOraLob).Size;
                            pBuffer = Marshal.AllocHGlobal(nSize);
                            (lob as TOraLob).Read(0, (uint)nSize, pBuffer);
                        }
                        else
                            ConvertDataError(LoaderColumn);

                        // Recording the block lets ClearLobBuffer free it after DoLoad has
                        // streamed the row.
                        FLobBuffer.Add(pBuffer);
                    }
                    else
                    {
                        switch (LoaderColumn.FColumnType)
                        {
                            // Text columns turn numbers, floats and dates into strings, in Unicode
                            // or single-byte form depending on the column.
                            case 1:
                                switch (Variants.VarType(Value))
                                {
                                    case 2:
                                    case 3:
                                    case 16:
                                    case 17:
                                    case 18:
                                    case 19:
                                        if (ConverToUnicode(LoaderColumn))
                                            sBuffer = SysUtils.IntToStr(Convert.ToInt64(Value));
                                        else
                                            bBuffer.Data = Elrevia.Delphi.Units.System.StringToAnsi(SysUtils.IntToStr(Convert.ToInt64(Value)));
                                        break;
                                    case 4:
                                    case 5:
                                    case 6:
                                        // Floats are formatted with the connection's decimal
                                        // separator, property 1021, and the global separator is
                                        // restored in finally even if formatting throws.
                                        var oldDecSep = SysUtils.DecimalSeparator;
                                        object decSep = null;
                                        FConnection.GetProp(1021, ref decSep);
                                        SysUtils.DecimalSeparator = Elrevia.Delphi.Units.System.CharToString(Variants.VarToStr(decSep)[0]);
                                        try
                                        {
                                            if (ConverToUnicode(LoaderColumn))
                                                sBuffer = SysUtils.FloatToStr(Convert.ToDouble(Value));
                                            else
                                                bBuffer.Data = Elrevia.Delphi.Units.System.StringToAnsi(SysUtils.FloatToStr(Convert.ToDouble(Value)));
                                        }
                                        finally
                                        {
                                            SysUtils.DecimalSeparator = oldDecSep;
                                        }
                                        break;
                                    case 7:
                                        if (!string.IsNullOrEmpty(LoaderColumn.DateFormat))
                                            if (ConverToUnicode(LoaderColumn))
                                                sBuffer = SysUtils.FormatDateTime(LoaderColumn.DateFormat, Variants.VarToDateTime(Value));
                                            else
                                                bBuffer.Data = Elrevia.Delphi.Units.System.StringToAnsi(SysUtils.FormatDateTime(LoaderColumn.DateFormat, Variants.VarToDateTime(Value)));
                                        else
                                        if (ConverToUnicode(LoaderColumn))
                                            sBuffer = SysUtils.DateToStr(Variants.VarToDateTime(Value));
                                        else
                                            bBuffer.Data = Elrevia.Delphi.Units.System.StringToAnsi(SysUtils.DateToStr(Variants.VarToDateTime(Value)));
                                        break;
                                    default:
                                        if (Variants.VarIsStr(Value))
                                            if (ConverToUnicode(LoaderColumn))
                                                sBuffer = Variants.VarToStr(Value);
                                            else
                                                bBuffer.Data = Elrevia.Delphi.Units.System.StringToAnsi(Variants.VarToStr(Value));
                                        else
                                            ConvertDataError(LoaderColumn);
                                        break;
                                }
                                // Text longer than the column Size is cut to Size characters
                                // before doubling for Unicode, e.g. Size 10 and 15 characters copy
                                // 20 bytes.
                                if (ConverToUnicode(LoaderColumn))
                                {
                                    string sValue = sBuffer;
                                    nSize = sValue == null ? 0 : sValue.Length;
                                    if (nSize > LoaderColumn.Size)
                                        nSize = LoaderColumn.Size;
                                    nSize = nSize * 2;
                                    IntPtr hBuffer = Marshal.StringToHGlobalUni(sValue);
                                    try
                                    {
                                        MemUtils.CopyBuffer(hBuffer, pBuffer, nSize);
                                    }
                                    finally
                                    {
                                        MemUtils.FreeString(hBuffer);
                                    }
                                }
                                else
                                {
                                    nSize = bBuffer.Data == null ? 0 : bBuffer.Data.Length;
                                    if (nSize > LoaderColumn.Size)
                                        nSize = LoaderColumn.Size;
                                    IntPtr hBuffer = Marshal.StringToHGlobalAnsi(Elrevia.Delphi.Units.System.AnsiToString(bBuffer.Data));
                                    try
                                    {
                                        MemUtils.CopyBuffer(hBuffer, pBuffer, nSize);
                                    }
                                    finally
                                    {
                                        MemUtils.FreeString(hBuffer);
                                    }
                                }
                                break;
                            // Integer slots take the value as a 32-bit int; strings are parsed
                            // first and other variants raise a conversion error.
                            case 3:
                            case 68:
                                switch (Variants.VarType(Value))
                                {
                                    case 2:
                                    case 3:
                                    case 4:
                                    case 5:
                                    case 6:
                                    case 16:
                                    case 17:
                                    case 18:
                                    case 19:
                                        Marshal.WriteInt32(pBuffer, Convert.ToInt32(Value));
                                        break;
                                    default:
                                        if (Variants.VarIsStr(Value))
                                            Marshal.WriteInt32(pBuffer, SysUtils.StrToInt(Variants.VarToStr(Value)));
                                        else
                                            ConvertDataError(LoaderColumn);
                                        break;
                                }
                                break;
                            // Float slots store the value's IEEE bits as a 64-bit write.
                            case 4:
                                switch (Variants.VarType(Value))
                                {
                                    case 2:
                                    case 3:
                                    case 4:
                                    case 5:
                                    case 6:
                                    case 16:
                                    case 17:
                                    case 18:
                                    case 19:
                                    case 20:
                                        Marshal.WriteInt64(pBuffer, BitConverter.DoubleToInt64Bits(Convert.ToDouble(Value)));
                                        break;
                                    default:
                                        if (Variants.VarIsStr(Value))
                                            Marshal.WriteInt64(pBuffer, BitConverter.DoubleToInt64Bits(SysUtils.StrToFloat(Variants.VarToStr(Value))));
                                        else
                                            ConvertDataError(LoaderColumn);
                                        break;
                                }
                                break;
                            // Date slots accept only date variants, which DateTimeToOraDate writes
                            // into the slot.
                            case 12:
                                switch (Variants.VarType(Value))
                                {
                                    case 7:
                                        OraClassesUni.DateTimeToOraDate(Variants.VarToDateTime(Value), pBuffer);
                                        break;
                                    default:
                                        ConvertDataError(LoaderColumn);
                                        break;
                                }
                                break;
                            default:
                                ConvertDataError(LoaderColumn);
                                break;
                        }
                    }
                }

				// The entry's row index is relative to the buffer, the same zero-based index used
				// for the slot address.
				OraCallUni.Check(OraCallUni.OCIDirPathColArrayEntrySet(hColumnArray, OraCallUni.hOCIError, (uint)(Row - FLoadedRows - 1), (ushort)Col, pBuffer, (uint)nSize, bInd), IntPtr.Zero);
			}
			else
			{
				// Maps the absolute row onto the parameter array, e.g. Row 205 with 100 rows per
				// batch gives item 5.
				int nRow = (Row - 1) % FBufNumRows + 1;
				TOraParamDesc pParam = (TOraParamDesc)FDML.Params[Col];
				pParam.AllocBuffer();

				switch (pParam.GetDataType())
				{
					case 103:
					case 122:
					case 123:
						// LOB parameter items take their Unicode mode from the connection before
						// the value is assigned.
						TOraLob lob = (TOraLob)pParam.GetItemAsObject(nRow);
						lob.IsUnicode = FConnection.FUseUnicode;
						break;
				}
				pParam.SetNational(((TOCILoaderColumn)Columns[Col]).IsNational);
				pParam.SetItemAsVariant(nRow, Value);
			}
		}
		/// <summary>
		/// Sends the buffered rows, from FLoadedRows up to FLastRow, to the server and advances
		/// FLoadedRows. In direct mode it loops converting and loading stream pieces until every
		/// buffered row is accounted for.
		/// </summary>
		public override void  DoLoad()
		{
			if (FIsDirectMode)
			{
				int nRowCount = 0;
				ushort nErrorOffset = 0;
				int nCount = FLastRow - FLoadedRows + 1;
				_TDPErrorAction Action = _TDPErrorAction._dpFail;
				int nRes;
				int nRows = 0;
				// Each pass converts rows from offset nRowCount into the stream; a nonzero result
				// means conversion stopped early, and the loop continues from the new offset.
				do
				{
					nRes = OraCallUni.OCIDirPathColArrayToStream(hColumnArray, hDirPathCtx, hStream, OraCallUni.hOCIError,
					  (uint)nCount, (uint)nRowCount);
					OraCallUni.Check(OraCallUni.OCIAttrGet2(hColumnArray, 15, ref nRows,
					  IntPtr.Zero, 9, OraCallUni.hOCIError), IntPtr.Zero);
					int nCurRows = nRows;
					int nRowsStored;
					// For OCIVersion 8170 and above the reported count is taken as this call's
					// rows; below it, as a running total, e.g. total 60 after 40 earlier gives 20
					// stored.
					if (OraCallUni.OCIVersion >= 8170)
						nRowsStored = nCurRows;
					else
						nRowsStored = nCurRows - nRowCount;
					if (nRes != 0)
					{
						if (OraCallUni.OCIVersion >= 8170)
							nRowCount = nRowCount + nCurRows;
						else
							nRowCount = nCurRows;
						// On a conversion error the handler chooses an action: fail rethrows,
						// abort leaves the loop, and any other action skips the bad row by
						// counting it as stored and moving the offset past it.
						if (nRes == -1)
						{
							try
							{
								OraCallUni.Check(OraCallUni.OCIAttrGet2(hColumnArray, 15,
								ref nRows, IntPtr.Zero, 82, OraCallUni.hOCIError), IntPtr.Zero);
								nErrorOffset = (ushort)nRows;
								OraCallUni.Check(nRes, IntPtr.Zero);
							}
							catch (Exception E)
							{
								Action = _TDPErrorAction._dpFail;
								if (FOnError != null)
									FOnError(E, nErrorOffset, FLoadedRows + nCurRows, ref Action);
								if (Action != _TDPErrorAction._dpAbort)
								{
									if (Action == _TDPErrorAction._dpFail)
										throw;
								}
								else
								{
									break;
								}
							}
							nRowsStored++;
							nRowCount++;
						}
					}
                    // Errors while loading the stream follow the same handler rules, with the row
                    // count re-read from the column array.
                    nRes = OraCallUni.OCIDirPathLoadStream(hDirPathCtx, hStream, OraCallUni.hOCIError);
                    if (nRes == -1)
					{
						nErrorOffset = 0;
						try
						{
							OraCallUni.Check(OraCallUni.OCIAttrGet2(hColumnArray, 15, ref nRows,
							  IntPtr.Zero, 9, OraCallUni.hOCIError), IntPtr.Zero);
							nCurRows = nRows;
							OraCallUni.Check(OraCallUni.OCIAttrGet2(hColumnArray, 15,
							ref nRows, IntPtr.Zero, 82, OraCallUni.hOCIError), IntPtr.Zero);
							nErrorOffset = (ushort)nRows;
							OraCallUni.Check(nRes, IntPtr.Zero);
						}
						catch (Exception E)
						{
							Action = _TDPErrorAction._dpFail;
							if (FOnError != null)
								FOnError(E, nErrorOffset, FLoadedRows + nCurRows, ref Action);
							if (Action != _TDPErrorAction._dpAbort)
							{
								if (Action == _TDPErrorAction._dpFail)
									throw;
							}
							else
							{
								break;
							}
						}
					}
                    // The stream is emptied after each pass so the next conversion starts clean;
                    // FLoadedRows advances by the rows handled in this pass.
                    OraCallUni.Check(OraCallUni.OCIDirPathStreamReset(hStream, OraCallUni.hOCIError), IntPtr.Zero);
					FLoadedRows = FLoadedRows + nRowsStored;
				}
				while (!(FLoadedRows >= FLastRow + 1));
				if (Action != _TDPErrorAction._dpAbort && FLoadedRows != FLastRow + 1)
				{
					Elrevia.Delphi.Units.System.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Oracle\\Source\\OraClasses.pas", 17918);
				}
				// After all rows are handled the column array is reset and the LOB copies freed,
				// before any abort is raised, so neither outlives the batch.
				OraCallUni.Check(OraCallUni.OCIDirPathColArrayReset(hColumnArray, OraCallUni.hOCIError), IntPtr.Zero);

				ClearLobBuffer();
				if (Action == _TDPErrorAction._dpAbort)
					SysUtils.Abort();
			}
			else
			{
				// Array DML runs the pending rows as one execute of nCount items.
				int nCount = FLastRow - FLoadedRows + 1;
				FDML.Execute(nCount);
				FLoadedRows = FLoadedRows + nCount;
			}
		}
		/// <summary>
		/// Flushes nothing itself; it resets pending rows, ends the direct-path load, and frees the
		/// column array and stream before their parent context. Handles are zeroed, so a later
		/// Prepare allocates fresh ones.
		/// </summary>
		public override void  Finish()
		{
			if (FIsDirectMode)
			{
				Reset();
				if (hDirPathCtx != IntPtr.Zero)
				{
					OraCallUni.Check(OraCallUni.OCIDirPathFinish(hDirPathCtx, OraCallUni.hOCIError), IntPtr.Zero);
					OraCallUni.Check(OraCallUni.OCIHandleFree(hColumnArray, 15), IntPtr.Zero);
					OraCallUni.Check(OraCallUni.OCIHandleFree(hStream, 16), IntPtr.Zero);
					OraCallUni.Check(OraCallUni.OCIHandleFree(hDirPathCtx, 14), IntPtr.Zero);
					hColumnArray = IntPtr.Zero;
					hStream = IntPtr.Zero;
					hDirPathCtx = IntPtr.Zero;
				}
				Marshal.FreeHGlobal(FBuffer);
				FBuffer = IntPtr.Zero;
				FreeLobBuffer();
			}
			else
			{
				FDML.Unprepare();
			}
			base.Finish();
		}
		/// <summary>
		/// Always throws, naming the column whose value had an unsupported type.
		/// </summary>
		private static void ConvertDataError(TOCILoaderColumn Column)
		{
			throw new EConvertError("Cannot convert data for " + Column.Name + " column");
		}
		/// <summary>
		/// Factory registering TOCILoader under the generic loader factory; its static constructor
		/// creates the shared Instance and forces TOCILoader's own class initialisation.
		/// </summary>
		[global::System.CLSCompliant(false), global::System.Runtime.InteropServices.ComVisible(false)]
		public class LoaderFactory : TCRLoader.LoaderClassFactory
		{
			public static new LoaderFactory Instance;
			public LoaderFactory()
			{
				FInstanceTypeHandle = typeof(TOCILoader).TypeHandle;
				FClassParent = TCRLoader.LoaderClassFactory.Instance;
			}
			static LoaderFactory()
			{
				Instance = new LoaderFactory();
				global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TOCILoader).TypeHandle);
			}
		}
	}
}
