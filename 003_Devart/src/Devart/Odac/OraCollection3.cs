using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Devart.Odac.Units;

namespace Devart.Odac
{
	/// <summary>
	/// Represents an Oracle collection object.
	/// </summary>
	public partial class OraCollection3 : OraDbObject
	{
		/// <summary>
		/// Sets the count of items in the collection.
		/// </summary>
		internal void SetSize(int Value)
		{
			CheckAlloc(true);
			int size = Size;
			if (Value > size)
			{
				// InsertItem takes the last index to create, hence Value - 1. Growing from 2 to 5
				// appends elements at 2, 3 and 4.
				InsertItem(Value - 1);
			}
			else
			{
				// Trims size - Value elements from the end. Shrinking 5 to 2 trims 3, and an
				// unchanged size trims 0.
				Check(OraCall.OCICollTrim.Invoke(FOCIEnv, FOCIError, size - Value, Instance));
			}
		}

		/// <summary>
		/// Returns the maximum number of elements in the collection.
		/// </summary>
		/// <returns>the maximum number of elements in the collection.</returns>
		internal int GetMaxSize()
		{
			CheckAlloc(true);
			return OraCall.OCICollMax.Invoke(FOCIEnv, Instance);
		}

		/// <summary>
		/// Returns whether the item with the appropriate index exists.
		/// </summary>
		/// <param name="Index">an index of the Item to return.</param>
		/// <returns>whether the item with the appropriate index exists.</returns>
		internal bool GetItemExists(int Index)
		{
			CheckAlloc(true);
			IntPtr elem = IntPtr.Zero, indicator = IntPtr.Zero;
			int exists = 0;
			Check(OraCall.OCICollGetElem.Invoke(FOCIEnv, FOCIError, Instance, Index, ref exists, ref elem, ref indicator));
			return exists == 1;
		}

		/// <summary>
		/// Returns whether the value of item in the list is null
		/// </summary>
		/// <param name="Index">an index of the Item to return.</param>
		/// <returns>whether the value of item in the list is null.</returns>
		internal bool GetItemIsNull(int Index)
		{
			CheckAlloc(true);
			IntPtr elem = IntPtr.Zero, indicator = IntPtr.Zero;
			int exists = 0;
			Check(OraCall.OCICollGetElem.Invoke(FOCIEnv, FOCIError, Instance, Index, ref exists, ref elem, ref indicator));
			// The indicator is read only for an existing element. A missing element reports false,
			// not null.
			if (exists == 1)
				return Marshal.ReadInt16(indicator) != 0;
			return false;
		}

		/// <summary>
		/// Sets the value of item in the list is null
		/// </summary>
		/// <param name="Index">an index of the Item to return.</param>
		/// <param name="Value">a value of the Item to set.</param>
		internal void SetItemIsNull(int Index, bool Value)
		{
			CheckAlloc(true);
			CheckIndex(Index);
			IntPtr elem = IntPtr.Zero, indicator = IntPtr.Zero;
			int exists = 0;
			Check(OraCall.OCICollGetElem.Invoke(FOCIEnv, FOCIError, Instance, Index, ref exists, ref elem, ref indicator));
			// -1 marks the element null and 0 marks it not null. The same elem pointer is assigned
			// back, so only the indicator changes.
			if (Value)
				Marshal.WriteInt16(indicator, -1);
			else
				Marshal.WriteInt16(indicator, 0);
			Check(OraCall.OCICollAssignElem.Invoke(FOCIEnv, FOCIError, Index, elem, indicator, Instance));
		}

		/// <summary>
		/// Returns the value of items as Oracle OCI string in the list.
		/// </summary>
		/// <returns>the value of items as Oracle OCI string in the list.</returns>
		internal IntPtr GetItemAsOCIString(int Index)
		{
			CheckAlloc(true);
			IntPtr elem = IntPtr.Zero, indicator = IntPtr.Zero;
			int exists = 0;
			Check(OraCall.OCICollGetElem.Invoke(FOCIEnv, FOCIError, Instance, Index, ref exists, ref elem, ref indicator));
			// A missing or null element returns IntPtr.Zero, and otherwise the
			// OCI string handle stored in the slot is returned.
			if (exists == 1 && Marshal.ReadInt16(indicator) == 0)
				return Marshal.ReadIntPtr(elem);
			return IntPtr.Zero;
		}

		/// <summary>
		/// Sets the value of items as Oracle OCI string in the list.
		/// </summary>
		/// <param name="Index">an index of the Item to return.</param>
		/// <param name="Value">a value of the Item to set.</param>
		internal void SetItemAsOCIString(int Index, IntPtr Value)
		{
			CheckAlloc(true);
			CheckIndex(Index);
			Check(OraCall.OCICollAssignElem.Invoke(FOCIEnv, FOCIError, Index, Value, OraObjects.NotNullInd, Instance));
			// Runs only after the assign call above returned, and marks the collection's own
			// indicator not null.
			Marshal.WriteInt16(Indicator, 0);
		}

		/// <summary>
		/// Returns the value of items as DateTime in the list.
		/// </summary>
		/// <param name="Index">an index of the Item to return.</param>
		/// <returns>the value of items as DateTime in the list.</returns>
		internal TDateTime GetItemAsDateTime(int Index)
		{
			CheckAlloc(true);
			IntPtr elem = IntPtr.Zero, indicator = IntPtr.Zero;
			int exists = 0;
			Check(OraCall.OCICollGetElem.Invoke(FOCIEnv, FOCIError, Instance, Index, ref exists, ref elem, ref indicator));
			if (exists != 1 || Marshal.ReadInt16(indicator) != 0)
				return (TDateTime)0;

			if (ItemType != 8)
				throw new EConvertError("Cannot convert type to Date");

			// The element is read as a 16-bit year at offset 0, then one byte each for month, day,
			// hour, minute and second at offsets 2 to 6. Milliseconds are always 0.
			TDateTime date = Elrevia.Vcl.Units.SysUtils.EncodeDate((ushort)Marshal.ReadInt16(elem), Marshal.ReadByte(elem, 2), Marshal.ReadByte(elem, 3));
			TDateTime time = Elrevia.Vcl.Units.SysUtils.EncodeTime(Marshal.ReadByte(elem, 4), Marshal.ReadByte(elem, 5), Marshal.ReadByte(elem, 6), 0);
			// A TDateTime before the base date is negative while its time fraction counts forward,
			// so the time is subtracted. For example, day -1.0 with a time of 0.25 gives -1.25,
			// not -0.75.
			if (date < (TDateTime)0)
				date = date - time;
			else
				date = date + time;
			return date;
		}

		/// <summary>
		/// Sets the value of items as DateTime in the list.
		/// </summary>
		/// <param name="Index">an index of the Item to return.</param>
		/// <param name="Value">a value of the Item to set.</param>
		internal unsafe void SetItemAsDateTime(int Index, TDateTime Value)
		{
			CheckAlloc(true);
			CheckIndex(Index);
			// Allocated before try and freed in finally, so the buffer is released even when the
			// type check below throws.
			IntPtr buffer = Marshal.AllocHGlobal(sizeof(OCIDate));
			ushort year = 0, month = 0, day = 0, hour = 0, minute = 0, second = 0, msec = 0;
			try
			{
				// This check sits inside try so the buffer above is still freed when it throws.
				if (ItemType != 8)
					throw new EConvertError("Cannot convert type to Date");

				Elrevia.Vcl.Units.SysUtils.DecodeDate(Value, ref year, ref month, ref day);
				// msec is decoded but never stored, so fractions of a second are dropped.
				Elrevia.Vcl.Units.SysUtils.DecodeTime(Value, ref hour, ref minute, ref second, ref msec);
				Marshal.WriteInt16(buffer, (short)year);
				Marshal.WriteByte(buffer, 2, (byte)month);
				Marshal.WriteByte(buffer, 3, (byte)day);
				Marshal.WriteByte(buffer, 4, (byte)hour);
				Marshal.WriteByte(buffer, 5, (byte)minute);
				Marshal.WriteByte(buffer, 6, (byte)second);
				Check(OraCall.OCICollAssignElem.Invoke(FOCIEnv, FOCIError, Index, buffer, OraObjects.NotNullInd, Instance));
			}
			finally
			{
				Marshal.FreeHGlobal(buffer);
			}
			// Placed after finally, so it is reached only when nothing above threw.
			Marshal.WriteInt16(Indicator, 0);
		}

		/// <summary>
		/// Returns the value of items as Floating-point in the list.
		/// </summary>
		/// <param name="Index">an index of the Item to return.</param>
		/// <returns>the value of items as Floating-point in the list.</returns>
		internal double GetItemAsFloat(int Index)
		{
			CheckAlloc(true);
			ushort itemType = ItemType;
			// Only ItemType 4, 5 or 11 is accepted. Any other type throws before any OCI call.
			if (itemType != 4 && itemType != 5 && itemType != 11)
				throw new EConvertError("Cannot convert type to Float");

			IntPtr elem = IntPtr.Zero, indicator = IntPtr.Zero;
			int exists = 0;
			Check(OraCall.OCICollGetElem.Invoke(FOCIEnv, FOCIError, Instance, Index, ref exists, ref elem, ref indicator));
			// Missing and null elements both read as 0, so a 0 result is ambiguous. Use the
			// ItemExists indexer or get_ItemIsNull to tell them apart.
			if (exists != 1 || Marshal.ReadInt16(indicator) != 0)
				return 0d;

			// Subtype 118 is read as a 4-byte single and 119 as 8-byte double bits. Any other
			// subtype goes through OCINumberToReal with an 8-byte result.
			switch (ItemSubType)
			{
				case 118:
				{
					byte[] bytes = new byte[4];
					Marshal.Copy(elem, bytes, 0, 4);
					return BitConverter.ToSingle(bytes, 0);
				}
				case 119:
					return BitConverter.Int64BitsToDouble(Marshal.ReadInt64(elem));
				default:
				{
					double result = 0d;
					Check(OraCall.OCINumberToReal.Invoke(FOCIError, elem, 8u, ref result));
					return result;
				}
			}
		}

		/// <summary>
		/// Sets the value of items as Floating-point in the list.
		/// </summary>
		/// <param name="Index">an index of the Item to return.</param>
		/// <param name="Value">a value of the Item to set.</param>
		internal void SetItemAsFloat(int Index, double Value)
		{
			CheckAlloc(true);
			CheckIndex(Index);
			ushort itemType = ItemType;
			if (itemType != 4 && itemType != 5 && itemType != 11)
				throw new EConvertError("Cannot convert type to Float");

			// One 22-byte buffer serves every subtype. The binary forms use only its first 4 or 8
			// bytes. It is freed in finally on every path.
			IntPtr buffer = Marshal.AllocHGlobal(22);
			try
			{
				switch (ItemSubType)
				{
					case 118:
					{
						float single = (float)Value;
						// A double outside single range turns into infinity when cast. For
						// example, 1e39 is rejected here, as is NaN. The 8-byte path below stores
						// the double bits unchanged.
						if (float.IsInfinity(single) || float.IsNaN(single))
							throw new OverflowException();
						byte[] bytes = BitConverter.GetBytes(single);
						Marshal.Copy(bytes, 0, buffer, 4);
						break;
					}
					case 119:
						Marshal.WriteInt64(buffer, BitConverter.DoubleToInt64Bits(Value));
						break;
					default:
						Check(OraCall.OCINumberFromReal.Invoke(FOCIError, ref Value, 8u, buffer));
						break;
				}
				Check(OraCall.OCICollAssignElem.Invoke(FOCIEnv, FOCIError, Index, buffer, OraObjects.NotNullInd, Instance));
				Marshal.WriteInt16(Indicator, 0);
			}
			finally
			{
				Marshal.FreeHGlobal(buffer);
			}
		}

		/// <summary>
		/// Returns the value of items as Integer in the collection.
		/// </summary>
		/// <param name="Index">an index of the Item to return.</param>
		/// <returns>the value of items as Integer in the collection.</returns>
		internal int GetItemAsInteger(int Index)
		{
			CheckAlloc(true);
			ushort itemType = ItemType;
			if (itemType != 4 && itemType != 5 && itemType != 11)
				throw new EConvertError("Cannot convert type to Integer");

			IntPtr elem = IntPtr.Zero, indicator = IntPtr.Zero;
			int exists = 0;
			Check(OraCall.OCICollGetElem.Invoke(FOCIEnv, FOCIError, Instance, Index, ref exists, ref elem, ref indicator));
			if (exists != 1 || Marshal.ReadInt16(indicator) != 0)
				return 0;

			switch (ItemSubType)
			{
				case 118:
				{
					byte[] bytes = new byte[4];
					Marshal.Copy(elem, bytes, 0, 4);
					return (int)Elrevia.Delphi.Units.System.Round((double)BitConverter.ToSingle(bytes, 0));
				}
				case 119:
					return (int)Elrevia.Delphi.Units.System.Round(BitConverter.Int64BitsToDouble(Marshal.ReadInt64(elem)));
				default:
				{
					long result = 0;
					Check(OraCall.OCINumberToInt.Invoke(FOCIError, elem, 4u, 2u, ref result));
					return (int)result;
				}
			}
		}

		/// <summary>
		/// Sets the value of items as Integer in the collection.
		/// </summary>
		/// <param name="Index">an index of the Item to return.</param>
		/// <param name="Value">a value of the Item to set.</param>
		internal void SetItemAsInteger(int Index, int Value)
		{
			CheckAlloc(true);
			CheckIndex(Index);
			ushort itemType = ItemType;
			if (itemType != 4 && itemType != 5 && itemType != 11)
				throw new EConvertError("Cannot convert type to Integer");

			IntPtr buffer = Marshal.AllocHGlobal(22);
			try
			{
				switch (ItemSubType)
				{
					case 118:
					{
						// Above 2^24 a float cannot hold every int. For example, 16777217 is
						// stored as 16777216.
						byte[] bytes = BitConverter.GetBytes((float)Value);
						Marshal.Copy(bytes, 0, buffer, 4);
						break;
					}
					case 119:
						Marshal.WriteInt64(buffer, BitConverter.DoubleToInt64Bits(Value));
						break;
					default:
					{
						long number = Value;
						Check(OraCall.OCINumberFromInt.Invoke(FOCIError, ref number, 4u, 2u, buffer));
						break;
					}
				}
				Check(OraCall.OCICollAssignElem.Invoke(FOCIEnv, FOCIError, Index, buffer, OraObjects.NotNullInd, Instance));
				Marshal.WriteInt16(Indicator, 0);
			}
			finally
			{
				Marshal.FreeHGlobal(buffer);
			}
		}

		/// <summary>
		/// Returns the value of items as Int64 in the collection.
		/// </summary>
		/// <param name="Index">an index of the Item to return.</param>
		/// <returns>the value of items as Int64 in the collection.</returns>
		internal long GetItemAsLargeInt(int Index)
		{
			CheckAlloc(true);
			ushort itemType = ItemType;
			if (itemType != 4 && itemType != 5 && itemType != 11)
				throw new EConvertError("Cannot convert type to Integer");

			IntPtr elem = IntPtr.Zero, indicator = IntPtr.Zero;
			int exists = 0;
			Check(OraCall.OCICollGetElem.Invoke(FOCIEnv, FOCIError, Instance, Index, ref exists, ref elem, ref indicator));
			if (exists != 1 || Marshal.ReadInt16(indicator) != 0)
				return 0L;

			switch (ItemSubType)
			{
				case 118:
				{
					byte[] bytes = new byte[4];
					Marshal.Copy(elem, bytes, 0, 4);
					return Elrevia.Delphi.Units.System.Round((double)BitConverter.ToSingle(bytes, 0));
				}
				case 119:
					return Elrevia.Delphi.Units.System.Round(BitConverter.Int64BitsToDouble(Marshal.ReadInt64(elem)));
				default:
				{
					long result = 0;
					Check(OraCall.OCINumberToInt.Invoke(FOCIError, elem, 8u, 2u, ref result));
					return result;
				}
			}
		}

		/// <summary>
		/// Sets the value of items as Int64 in the collection.
		/// </summary>
		/// <param name="Index">an index of the Item to return.</param>
		/// <param name="Value">a value of the Item to set.</param>
		internal void SetItemAsLargeInt(int Index, long Value)
		{
			CheckAlloc(true);
			CheckIndex(Index);
			ushort itemType = ItemType;
			if (itemType != 4 && itemType != 5 && itemType != 11)
				throw new EConvertError("Cannot convert type to Integer");

			IntPtr buffer = Marshal.AllocHGlobal(22);
			try
			{
				switch (ItemSubType)
				{
					case 118:
					{
						// The long goes through double before single, so precision is lost above
						// 2^53 on both binary paths. For example, 9007199254740993 becomes
						// 9007199254740992.
						byte[] bytes = BitConverter.GetBytes((float)(double)Value);
						Marshal.Copy(bytes, 0, buffer, 4);
						break;
					}
					case 119:
						Marshal.WriteInt64(buffer, BitConverter.DoubleToInt64Bits(Value));
						break;
					default:
						Check(OraCall.OCINumberFromInt.Invoke(FOCIError, ref Value, 8u, 2u, buffer));
						break;
				}
				Check(OraCall.OCICollAssignElem.Invoke(FOCIEnv, FOCIError, Index, buffer, OraObjects.NotNullInd, Instance));
				Marshal.WriteInt16(Indicator, 0);
			}
			finally
			{
				Marshal.FreeHGlobal(buffer);
			}
		}

		/// <summary>
		/// Returns the value of items as String in the collection.
		/// </summary>
		/// <param name="Index">an index of the Item to return.</param>
		/// <returns>the value of items as String in the collection.</returns>
		internal string GetItemAsString(int Index)
		{
			return get_ItemAsWideString(Index);
		}

		/// <summary>
		/// Sets the value of items as String in the collection.
		/// </summary>
		/// <param name="Index">an index of the Item to return.</param>
		/// <param name="Value">a value of the Item to set.</param>
		internal void SetItemAsString(int Index, string Value)
		{
			set_ItemAsWideString(Index, Value);
		}

		/// <summary>
		/// Returns the value of items as AnsiString in the collection.
		/// </summary>
		/// <param name="Index">an index of the Item to return.</param>
		/// <returns>the value of items as AnsiString in the collection.</returns>
		internal AnsiString GetItemAsAnsiString(int Index)
		{
			IntPtr elem = IntPtr.Zero, indicator = IntPtr.Zero;
			int exists = 0;
			CheckAlloc(true);
			Check(OraCall.OCICollGetElem.Invoke(FOCIEnv, FOCIError, Instance, Index, ref exists, ref elem, ref indicator));
			AnsiString result = default(AnsiString);
			// A missing or null element yields an AnsiString whose Data is null.
			if (exists != 1 || Marshal.ReadInt16(indicator) != 0)
			{
				result.Data = null;
				return result;
			}

			switch (ItemType)
			{
				case 1:
					// ItemType 1 is read as ANSI text and 25 as UTF-16 text, both through the
					// handle stored in the slot.
					result.Data = Elrevia.Delphi.Units.System.StringToAnsi(Marshal.PtrToStringAnsi(OraCall.OCIStringPtr.Invoke(FOCIEnv, Marshal.ReadIntPtr(elem))));
					return result;
				case 25:
					result.Data = Elrevia.Delphi.Units.System.StringToAnsi(Marshal.PtrToStringUni(OraCall.OCIStringPtr.Invoke(FOCIEnv, Marshal.ReadIntPtr(elem))));
					return result;
				default:
					throw new EConvertError("Cannot convert type to String");
			}
		}

		/// <summary>
		/// Sets the value of items as AnsiString in the collection.
		/// </summary>
		/// <param name="Index">an index of the Item to return.</param>
		/// <param name="Value">a value of the Item to set.</param>
		internal void SetItemAsAnsiString(int Index, AnsiString Value)
		{
			IntPtr elem = IntPtr.Zero, indicator = IntPtr.Zero;
			int exists = 0;
			CheckAlloc(true);
			CheckIndex(Index);
			AnsiString text;
			IntPtr buffer;
			int result;
			switch (ItemType)
			{
				case 1:
					Check(OraCall.OCICollGetElem.Invoke(FOCIEnv, FOCIError, Instance, Index, ref exists, ref elem, ref indicator));
					// CheckIndex above has already grown the collection to cover Index, so the
					// element is expected to exist here.
					if (exists != 1)
						Elrevia.Delphi.Units.System.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Oracle\\Source\\OraObjects.pas", 4244);
					text = Value;
					// An empty value is swapped for a single zero byte only to set the length. The
					// marshalled buffer still comes from the original Value, so OCI gets length 1,
					// covering just the string's terminating zero.
					if (Elrevia.Delphi.Units.System.CompareStr(Elrevia.Delphi.Units.System.AnsiToString(text.Data), "") == 0)
						text.Data = new byte[] { 0 };
					// The buffer is freed before the result is checked, so it is released even
					// when the text assignment fails.
					buffer = Marshal.StringToHGlobalAnsi(Elrevia.Delphi.Units.System.AnsiToString(Value.Data));
					result = OraCall.OCIStringAssignText.Invoke(FOCIEnv, FOCIError, buffer, (uint)(text.Data != null ? text.Data.Length : 0), elem);
					Devart.Dac.Units.MemUtils.FreeString(buffer);
					Check(result);
					break;
				case 25:
					// The AnsiString and WideString setters each handle one ItemType themselves
					// and pass the other to each other. Because ItemType does not change between
					// the calls, there is at most one hop.
					set_ItemAsWideString(Index, Elrevia.Delphi.Units.System.AnsiToString(Value.Data));
					return;
				default:
					throw new EConvertError("Cannot convert type to String");
			}
			// elem points at the slot holding the OCI string handle, and OCIStringAssignText above
			// rewrote that string. The handle read here is what gets assigned back, with a
			// not-null indicator.
			Check(OraCall.OCICollAssignElem.Invoke(FOCIEnv, FOCIError, Index, Marshal.ReadIntPtr(elem), OraObjects.NotNullInd, Instance));
			Marshal.WriteInt16(Indicator, 0);
		}

		/// <summary>
		/// Returns the value of items as WideString in the collection.
		/// </summary>
		/// <param name="Index">an index of the Item to return.</param>
		/// <returns>the value of items as WideString in the collection.</returns>
		internal string GetItemAsWideString(int Index)
		{
			IntPtr elem = IntPtr.Zero, indicator = IntPtr.Zero;
			int exists = 0;
			CheckAlloc(true);
			Check(OraCall.OCICollGetElem.Invoke(FOCIEnv, FOCIError, Instance, Index, ref exists, ref elem, ref indicator));
			// A missing or null element returns "", so null and empty text read the same here.
			if (exists != 1 || Marshal.ReadInt16(indicator) != 0)
				return "";

			switch (ItemType)
			{
				case 1:
					return Marshal.PtrToStringAnsi(OraCall.OCIStringPtr.Invoke(FOCIEnv, Marshal.ReadIntPtr(elem)));
				case 25:
					return Marshal.PtrToStringUni(OraCall.OCIStringPtr.Invoke(FOCIEnv, Marshal.ReadIntPtr(elem)));
				default:
					throw new EConvertError("Cannot convert type to String");
			}
		}

		/// <summary>
		/// Sets the value of items as WideString in the collection.
		/// </summary>
		/// <param name="Index">an index of the Item to return.</param>
		/// <param name="Value">a value of the Item to set.</param>
		internal void SetItemAsWideString(int Index, string Value)
		{
			IntPtr elem = IntPtr.Zero, indicator = IntPtr.Zero;
			int exists = 0;
			CheckAlloc(true);
			CheckIndex(Index);
			IntPtr buffer;
			int result;
			switch (ItemType)
			{
				case 1:
				{
					AnsiString text = default(AnsiString);
					text.Data = Elrevia.Delphi.Units.System.StringToAnsi(Value);
					set_ItemAsAnsiString(Index, text);
					return;
				}
				case 25:
					Check(OraCall.OCICollGetElem.Invoke(FOCIEnv, FOCIError, Instance, Index, ref exists, ref elem, ref indicator));
					// CheckIndex above has already grown the collection to cover Index, so the
					// element is expected to exist here.
					if (exists != 1)
						Elrevia.Delphi.Units.System.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Oracle\\Source\\OraObjects.pas", 4307);
					buffer = Marshal.StringToHGlobalUni(Value);
					// OCI takes the length in bytes, two per UTF-16 char. For example, "abc"
					// passes 6, and a null Value passes 0.
					result = OraCall.OCIStringAssignText.Invoke(FOCIEnv, FOCIError, buffer, (uint)((Value != null ? Value.Length : 0) << 1), elem);
					Devart.Dac.Units.MemUtils.FreeString(buffer);
					Check(result);
					break;
				default:
					throw new EConvertError("Cannot convert type to String");
			}
			Check(OraCall.OCICollAssignElem.Invoke(FOCIEnv, FOCIError, Index, Marshal.ReadIntPtr(elem), OraObjects.NotNullInd, Instance));
			Marshal.WriteInt16(Indicator, 0);
		}

		/// <summary>
		/// Sets the value of items as OraDbObject in the collection.
		/// </summary>
		/// <param name="Index">an index of the Item to set.</param>
		/// <param name="Value">a value of the Item to set.</param>
		internal void SetItemAsObject(int Index, OraDbObject Value)
		{
			CheckAlloc(true);
			CheckIndex(Index);
			if (ItemType == 15)
				Check(OraCall.OCICollAssignElem.Invoke(FOCIEnv, FOCIError, Index, Value.Instance, Value.Indicator, Instance));
			else
				throw new EConvertError("Cannot convert type to Object");
			Marshal.WriteInt16(Indicator, 0);
		}

		/// <summary>
		/// Sets the value of items as OraRef in the collection.
		/// </summary>
		/// <param name="Index">an index of the Item to set.</param>
		/// <param name="Value">a value of the Item to set.</param>
		internal void SetItemAsRef(int Index, OraRef Value)
		{
			CheckAlloc(true);
			CheckIndex(Index);
			if (ItemType == 16)
				Check(OraCall.OCICollAssignElem.Invoke(FOCIEnv, FOCIError, Index, Value.OCIRef, OraObjects.NotNullInd, Instance));
			else
				throw new EConvertError("Cannot convert type to Reference");
			Marshal.WriteInt16(Indicator, 0);
		}

		/// <summary>
		/// Sets the value of items as OraCompressedBlob in the collection.
		/// </summary>
		/// <param name="Index">an index of the Item to set.</param>
		/// <param name="Value">a value of the Item to set.</param>
		internal void SetItemAsLob(int Index, OraCompressedBlob Value)
		{
			CheckAlloc(true);
			CheckIndex(Index);
			ushort itemType = ItemType;
			// Only these five ItemType values are accepted. Any other type throws without changing
			// the collection.
			if (itemType == 13 || itemType == 102 || itemType == 103 || itemType == 122 || itemType == 123)
				Check(OraCall.OCICollAssignElem.Invoke(FOCIEnv, FOCIError, Index, Value.OCILobLocator, OraObjects.NotNullInd, Instance));
			else
				throw new EConvertError("Cannot convert type to Lob");
			// Runs only after the LOB assign above, and marks the collection itself not null.
			Marshal.WriteInt16(Indicator, 0);
		}

		protected internal void CheckIndex(int Index)
		{
			// Every setter calls this, so writing past the end grows the collection until Index is
			// the last valid slot. For example, Size 3 and Index 5 give Size 6. Getters never call
			// it, so reading past the end does not grow anything.
			if (Index >= Size)
				Size = Index + 1;
		}

		protected internal virtual int GetSize()
		{
			CheckAlloc(true);
			int size = 0;
			Check(OraCall.OCICollSize.Invoke(FOCIEnv, FOCIError, Instance, ref size));
			return size;
		}

		/// <summary>
		/// Completely clears a collection.
		/// </summary>
		public void Clear()
		{
			CheckAlloc(true);
			FreeObjects();
			// GetSize is evaluated before the trim, so every current element is removed and Size
			// is 0 afterwards.
			Check(OraCall.OCICollTrim.Invoke(FOCIEnv, FOCIError, GetSize(), Instance));
		}

		/// <summary>
		/// Inserts an element before the element that has the specified index or after if specified index
		/// is greater then the size of collection.
		/// </summary>
		/// <param name="Index">an index of the Item to insert.</param>
		public void InsertItem(int Index)
		{
			int size = Size;
			// This only appends from the current Size through Index inclusive. For example, Size 2
			// and Index 4 append three elements. An Index below Size appends nothing.
			for (int i = size; i <= Index; i++)
				AppendItem();
		}

		/// <summary>
		/// Assigns the value of items from another Object to the current Object.
		/// </summary>
		/// <param name="Source">an object which contains the values to be copied to destination object.</param>
		public override void Assign(OraDbObject Source)
		{
			if (Source is OraCollection3)
			{
				CheckAlloc(true);
				// Copies the whole Source collection into this instance. Any other OraDbObject
				// kind falls back to the base Assign.
				Check(OraCall.OCICollAssign.Invoke(FOCIEnv, FOCIError, Source.Instance, Instance));
			}
			else
			{
				base.Assign(Source);
			}
		}

		/// <summary>
		/// Gets or sets the number of items in a collection.
		/// </summary>
		[Browsable(false)]
		public int Size
		{
			// Size is not cached. Each read is a fresh OCICollSize call, so read it once when it
			// is used in a loop.
			get { return GetSize(); }
			set { SetSize(value); }
		}

		/// <summary>
		/// Returns the maximum number of elements in a collection.
		/// </summary>
		[Browsable(false)]
		public int MaxSize
		{
			get { return GetMaxSize(); }
		}

		/// <summary>
		/// Returns the value of the data type of an item in a collection.
		/// </summary>
		[Browsable(false)]
		public ushort ItemType
		{
			get { return GetItemType(); }
		}

		/// <summary>
		/// Returns the value of the data subtype of an item in a collection.
		/// </summary>
		[Browsable(false)]
		public ushort ItemSubType
		{
			get { return GetItemSubType(); }
		}

		/// <summary>
		/// Returns whether the item with the appropriate index exists.
		/// </summary>
		/// <param name="Index">an index of the Item to return.</param>
		/// <returns>whether the item with the appropriate index exists.</returns>
		[IndexerName("ItemExists")]
		[Browsable(false)]
		public bool this[int Index]
		{
			get { return GetItemExists(Index); }
		}

		/// <summary>
		/// Returns whether the value of item in the list is null
		/// </summary>
		/// <param name="Index">an index of the Item to return.</param>
		/// <returns>whether the value of item in the list is null.</returns>
		public bool get_ItemIsNull(int Index)
		{
			return GetItemIsNull(Index);
		}

		/// <summary>
		/// Sets the value of item in the list is null
		/// </summary>
		/// <param name="Index">an index of the Item to return.</param>
		/// <param name="Value">a value of the Item to set.</param>
		public void set_ItemIsNull(int Index, bool Value)
		{
			SetItemIsNull(Index, Value);
		}

		/// <summary>
		/// Returns the value of items as Oracle OCI string in the collection.
		/// </summary>
		/// <param name="Index">an index of the Item to return.</param>
		/// <returns>the value of items as Oracle OCI string in the collection.</returns>
		public IntPtr get_ItemAsOCIString(int Index)
		{
			return GetItemAsOCIString(Index);
		}

		/// <summary>
		/// Sets the value of items as Oracle OCI string in the collection.
		/// </summary>
		/// <param name="Index">an index of the Item to return.</param>
		/// <param name="Value">a value of the Item to set.</param>
		public void set_ItemAsOCIString(int Index, IntPtr Value)
		{
			SetItemAsOCIString(Index, Value);
		}

		/// <summary>
		/// Returns the value of items as DateTime in the collection.
		/// </summary>
		/// <param name="Index">an index of the Item to return.</param>
		/// <returns>the value of items as DateTime in the collection.</returns>
		public TDateTime get_ItemAsDateTime(int Index)
		{
			return GetItemAsDateTime(Index);
		}

		/// <summary>
		/// Sets the value of items as DateTime in the collection.
		/// </summary>
		/// <param name="Index">an index of the Item to return.</param>
		/// <param name="Value">a value of the Item to set.</param>
		public void set_ItemAsDateTime(int Index, TDateTime Value)
		{
			SetItemAsDateTime(Index, Value);
		}

		/// <summary>
		/// Returns the value of items as Floating-point in the collection.
		/// </summary>
		/// <param name="Index">an index of the Item to return.</param>
		/// <returns>the value of items as Floating-point in the collection.</returns>
		public double get_ItemAsFloat(int Index)
		{
			return GetItemAsFloat(Index);
		}

		/// <summary>
		/// Sets the value of items as Floating-point in the collection.
		/// </summary>
		/// <param name="Index">an index of the Item to return.</param>
		/// <param name="Value">a value of the Item to set.</param>
		public void set_ItemAsFloat(int Index, double Value)
		{
			SetItemAsFloat(Index, Value);
		}

		/// <summary>
		/// Returns the value of items as Integer in the collection.
		/// </summary>
		/// <param name="Index">an index of the Item to return.</param>
		/// <returns>the value of items as Integer in the collection.</returns>
		public int get_ItemAsInteger(int Index)
		{
			return GetItemAsInteger(Index);
		}

		/// <summary>
		/// Sets the value of items as Integer in the collection.
		/// </summary>
		/// <param name="Index">an index of the Item to return.</param>
		/// <param name="Value">a value of the Item to set.</param>
		public void set_ItemAsInteger(int Index, int Value)
		{
			SetItemAsInteger(Index, Value);
		}

		/// <summary>
		/// Returns the value of items as Int64 in the collection.
		/// </summary>
		/// <param name="Index">an index of the Item to return.</param>
		/// <returns>the value of items as Int64 in the collection.</returns>
		public long get_ItemAsLargeInt(int Index)
		{
			return GetItemAsLargeInt(Index);
		}

		/// <summary>
		/// Sets the value of items as Int64 in the collection.
		/// </summary>
		/// <param name="Index">an index of the Item to return.</param>
		/// <param name="Value">a value of the Item to set.</param>
		public void set_ItemAsLargeInt(int Index, long Value)
		{
			SetItemAsLargeInt(Index, Value);
		}

		/// <summary>
		/// Returns the value of items as String in the collection.
		/// </summary>
		/// <param name="Index">an index of the Item to return.</param>
		/// <returns>the value of items as String in the collection.</returns>
		public string get_ItemAsString(int Index)
		{
			return GetItemAsString(Index);
		}

		/// <summary>
		/// Sets the value of items as String in the collection.
		/// </summary>
		/// <param name="Index">an index of the Item to return.</param>
		/// <param name="Value">a value of the Item to set.</param>
		public void set_ItemAsString(int Index, string Value)
		{
			SetItemAsString(Index, Value);
		}

		/// <summary>
		/// Returns the value of items as AnsiString in the collection.
		/// </summary>
		/// <param name="Index">an index of the Item to return.</param>
		/// <returns>the value of items as AnsiString in the collection.</returns>
		public AnsiString get_ItemAsAnsiString(int Index)
		{
			return GetItemAsAnsiString(Index);
		}

		/// <summary>
		/// Sets the value of items as AnsiString in the collection.
		/// </summary>
		/// <param name="Index">an index of the Item to return.</param>
		/// <param name="Value">a value of the Item to set.</param>
		public void set_ItemAsAnsiString(int Index, AnsiString Value)
		{
			SetItemAsAnsiString(Index, Value);
		}

		/// <summary>
		/// Returns the value of items as WideString in the collection.
		/// </summary>
		/// <param name="Index">an index of the Item to return.</param>
		/// <returns>the value of items as WideString in the collection.</returns>
		public string get_ItemAsWideString(int Index)
		{
			return GetItemAsWideString(Index);
		}

		/// <summary>
		/// Sets the value of items as WideString in the collection.
		/// </summary>
		/// <param name="Index">an index of the Item to return.</param>
		/// <param name="Value">a value of the Item to set.</param>
		public void set_ItemAsWideString(int Index, string Value)
		{
			SetItemAsWideString(Index, Value);
		}

		/// <summary>
		/// Returns the value of items as OraDbObject in the collection.
		/// </summary>
		/// <param name="Index">an index of the Item to return.</param>
		/// <returns>the value of items as OraDbObject in the collection.</returns>
		public OraDbObject get_ItemAsObject(int Index)
		{
			return GetItemAsObject(Index);
		}

		/// <summary>
		/// Sets the value of items as OraDbObject in the collection.
		/// </summary>
		/// <param name="Index">an index of the Item to set.</param>
		/// <param name="Value">a value of the Item to set.</param>
		public void set_ItemAsObject(int Index, OraDbObject Value)
		{
			SetItemAsObject(Index, Value);
		}

		/// <summary>
		/// Returns the value of items as OraRef in the collection.
		/// </summary>
		/// <param name="Index">an index of the Item to return.</param>
		/// <returns>the value of items as OraRef in the collection.</returns>
		public OraRef get_ItemAsRef(int Index)
		{
			return GetItemAsRef(Index);
		}

		/// <summary>
		/// Sets the value of items as OraRef in the collection.
		/// </summary>
		/// <param name="Index">an index of the Item to set.</param>
		/// <param name="Value">a value of the Item to set.</param>
		public void set_ItemAsRef(int Index, OraRef Value)
		{
			SetItemAsRef(Index, Value);
		}

		/// <summary>
		/// Returns the value of items as OraCompressedBlob in the collection.
		/// </summary>
		/// <param name="Index">an index of the Item to return.</param>
		/// <returns>the value of items as OraCompressedBlob in the collection.</returns>
		public OraCompressedBlob get_ItemAsLob(int Index)
		{
			return GetItemAsLob(Index);
		}

		/// <summary>
		/// Sets the value of items as OraCompressedBlob in the collection.
		/// </summary>
		/// <param name="Index">an index of the Item to set.</param>
		/// <param name="Value">a value of the Item to set.</param>
		public void set_ItemAsLob(int Index, OraCompressedBlob Value)
		{
			SetItemAsLob(Index, Value);
		}

		public OraCollection3(OraObjectType ObjectType = null)
			: base(ObjectType)
		{
		}
	}
}
