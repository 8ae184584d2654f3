using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Devart.Dac;
using Devart.Dac.Units;
using Devart.Odac.Units;
using TCommandType = Devart.Dac.TCommandType;

namespace Devart.Odac
{
	// Field description and block fetch of the UniDac provider's record set.
	public partial class TOCIRecordSet
	{
		/// <summary>
		/// Describes the select list of the statement (or of the REF cursor it returned) into
		/// FFields, one field per column.
		/// </summary>
		protected internal override void InternalInitFields()
		{
			if (FCommand.GetCursorState() == TCursorState.csInactive)
				InternalPrepare();
			if (CommandType != TCommandType.ctCursor && !FCommand.RowsReturn())
				return;
			int FieldNo = 1;
			while (true)
			{
				TFieldDesc Field = GetFieldDescType().CreateInstance() as TFieldDesc;
				if (!FCommand.GetFieldDesc(FieldNo, ref Field, FLongStrings, FFlatBuffers))
				{
					Field.Free();
					break;
				}
				FFields.Add(Field);
				FieldNo++;
			}
		}

		/// <summary>
		/// True when every column is kept in the record itself (strings, numbers as integer or
		/// float, dates, booleans, bytes), so one array define per column fills a whole block.
		/// </summary>
		internal bool CanFetchArray()
		{
			for (int i = 0; i < FieldCount; i++)
			{
				TFieldDesc Field = Fields[i];
				if (Field.FieldDescKind != TFieldDescKind.fdkData)
					continue;
				switch (Field.DataType)
				{
					case 1:
					case 4:
					case 5:
					case 8:
					case 10:
					case 21:
					case 22:
					case 25:
					case 107:
					case 117:
						break;
					default:
						return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Fetches up to FFetchRows rows straight into a new block, every column defined as an
		/// array over the block's records. Record sets with columns held as objects, scrollable
		/// cursors and the OCI 7 call style fetch row by row instead (FetchPiece).
		/// </summary>
		/// <returns>True when at least one row arrived.</returns>
		internal unsafe bool FetchArray(bool FetchBack = false)
		{
			if (FetchBack || FCommand.FCursorRef.FScrollable || FCommand.FOCICallStyle != TOCICallStyle.OCI80 || !CanFetchArray())
				return FetchPiece(FetchBack);
			bool Result = false;
			FCommand.Busy();
			try
			{
				if (FCommand.GetCursorState() < TCursorState.csBound || FCommand.GetCursorState() == TCursorState.csFetched)
					return false;
				PBlockHeader Block = default(PBlockHeader);
				BlockMan.AllocBlock(ref Block, FFetchRows);
				try
				{
					int Step = sizeof(TItemHeader) + RecordSize;
					nint FirstRec = MemUtils.PtrOffset((nint)Block, sizeof(TBlockHeader) + sizeof(TItemHeader));
					FConnection.BusyWait();
					ushort Rows;
					try
					{
						for (int i = 0; i < FieldCount; i++)
						{
							TFieldDesc Field = Fields[i];
							if (Field.HasParent() || Field.FieldDescKind != TFieldDescKind.fdkData)
								continue;
							FCommand.DefineArray(Field, MemUtils.PtrOffset(FirstRec, Field.Offset), MemUtils.PtrOffset(FirstRec, DataSize + (i << 1)), Step);
						}
						FFetchItems = FirstRec - sizeof(TItemHeader);
						Rows = FCommand.InternalFetch((ushort)FFetchRows);
					}
					finally
					{
						FConnection.Release();
					}
					if (Rows > 0)
					{
						CreateBlockStruct(Block, Rows, FetchBack);
						FFetchEnd += Rows;
						FCommand.FFetchedRows = RecordCount;
						Result = true;
					}
					else
					{
						BlockMan.FreeBlock(Block);
						FNoData = true;
					}
				}
				catch
				{
					BlockMan.FreeBlock(Block);
					throw;
				}
			}
			finally
			{
				FCommand.Release();
			}
			return Result;
		}
	}
}
