/*
 * Inspects the command's parameters to decide how results are fetched. InitFetchCursor chooses, as
 * the cursor to fetch from, the first parameter of code 32 whose open statement reports type 2.
 * SetCommandType then sets CommandType from the command's SQL type and that choice, so it reads
 * the FFetchCursor that InitFetchCursor leaves.
 */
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
	// The members of TOCIRecordSet that the standalone provider's record set also uses.
	public partial class OraRecordSet
	{
	
		/// <summary>
		/// True as soon as any parameter has code 32; false for a command without parameters.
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
		/// Refreshes the cached flag from the connection when one is set. With no connection, the
		/// last cached value is returned.
		/// </summary>
		internal bool GetDisconnectedMode()
		{
			if (FConnection != null)
				FDisconnectedMode = FConnection.DisconnectedMode;
			return FDisconnectedMode;
		}

		internal void InitFetchCursor()
		{
			FFetchCursor = FCommand.FCursorRef;
			OracleCursor cursor;
			int statementType = default;
			// The parameter scan runs only for native cursors with SQL type 34. Otherwise
			// FFetchCursor keeps the command's FCursorRef.
			if (FCommand.NativeCursor() && FCommand.FSQLType == 34)
			{
				FFetchCursor = null;
				int last = FCommand.GetParamCount() - 1;
				for (int i = 0; i <= last; i++)
				{
					if (FCommand.GetParam(i).DataType == 32)
					{
						cursor = FCommand.GetParam(i).GetAsCursor();
						if (cursor != null && cursor.OciStatementHandle != IntPtr.Zero)
						{
							// Before OCI version 9100 the statement type is not queried, and any
							// open cursor is taken as type 2.
							if (OraCall.OCIVersion >= 9100u)
								OraCall.Check(OraCall.OCIAttrGet2.Invoke(cursor.OciStatement, 4u, ref statementType, IntPtr.Zero, 182u, FCommand.hOCIError), IntPtr.Zero);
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
				if (FFetchCursor == null)
					FCommandType = TCommandType.ctStatement;
				else
					FCommandType = TCommandType.ctCursor;
			}
		}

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
					// Any other SQL type is a cursor when the command returns rows, or when it is
					// type 34 and a fetch cursor was found.
					if (FCommand.RowsReturn() || FCommand.FSQLType == 34 && FFetchCursor != null)
						CommandType = TCommandType.ctCursor;
					else
						CommandType = TCommandType.ctStatement;
					break;
			}
		}
}
}
