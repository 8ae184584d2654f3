/*
 * Converts between a variable-length base-100 number encoding and .NET long, double, packed BCD
 * and text, and compares two encoded values. An encoded value starts with an exponent byte. For
 * positives it is the base-100 exponent plus 193, so bit 7 is set. For negatives it is the bitwise
 * complement of that. Positive mantissa bytes hold each base-100 digit plus one. Negative ones
 * hold 101 minus the digit and, when there are fewer than 20, end with a 102 byte. Each converter
 * decodes or builds this layout itself, using private helpers for 1-based, zero-filled byte-array
 * operations. The nested factory is a class reference with one shared instance.
 */
using Elrevia.Delphi;
using Elrevia.Vcl.Units;
using System;
using System.Runtime.InteropServices;
namespace OraNet
{
	internal partial class NetPacketBufferedPooled : NetPacketBuffered
	{
		public NetPacketBufferedPooled(NetPacketBase Parent) : base(Parent)
		{
		}

		/// <summary>
		/// Returns -1, 0 or 1, ordering two encoded values by sign, then decoded exponent, then
		/// mantissa bytes, then length. Raw mantissa bytes can be compared directly for both signs.
		/// The 101-minus-digit form already reverses magnitude order for negatives, so the larger
		/// byte is always the larger value.
		/// </summary>
		public static int Compare(NetPacketBufferedPooled.NetPacketBufferedPooledFactory Self, [In] byte[] number1, [In] byte[] number2)
		{
			int result;
			// Two zero encodings compare equal without looking at signs or exponents.
			if (IsZero(number1) && IsZero(number2))
			{
				result = 0;
			}
			else
			{
				// The single zero byte 128 also has bit 7 set. It therefore decodes as a positive
				// value with exponent -65, below any real positive value.
				bool positive1 = (number1[0] & 128) != 0;
				bool positive2 = (number2[0] & 128) != 0;
				if (positive1 != positive2)
				{
					result = positive2 ? -1 : 1;
				}
				else
				{
					int length1 = number1 != null ? number1.Length : 0;
					int exponent1;
					if (positive1)
					{
						exponent1 = (number1[0] & 127) - 65;
					}
					else
					{
						// Drops the trailing 102 terminator from the counted length. The exception
						// is a mantissa of exactly 20 bytes whose last byte is not 102, which
						// marks a full-length negative value without a terminator.
						if (length1 - 1 != 20 || number1[length1 - 1] == 102)
						{
							length1--;
						}
						// Negative exponent bytes are stored complemented, so the complement is
						// taken before the 65 bias is removed.
						exponent1 = (~number1[0] & 127) - 65;
					}
					int length2 = number2 != null ? number2.Length : 0;
					int exponent2;
					if (positive2)
					{
						exponent2 = (number2[0] & 127) - 65;
					}
					else
					{
						if (length2 - 1 != 20 || number2[length2 - 1] == 102)
						{
							length2--;
						}
						exponent2 = (~number2[0] & 127) - 65;
					}
					// A larger exponent means a greater magnitude. That is the larger value for
					// positives and the smaller one for negatives.
					if (exponent2 > exponent1)
					{
						result = positive1 ? -1 : 1;
					}
					else if (exponent2 < exponent1)
					{
						result = positive1 ? 1 : -1;
					}
					else
					{
						// Only the shared mantissa prefix is compared; index 0 is the exponent,
						// handled above.
						for (int i = 1; i < length1 && i < length2; i++)
						{
							if (number1[i] > number2[i])
							{
								return 1;
							}
							if (number1[i] < number2[i])
							{
								return -1;
							}
						}
						// With an equal prefix, the longer mantissa has extra digits. The encoders
						// here trim trailing zero pairs, so those digits make its magnitude
						// larger.
						if (length1 > length2)
						{
							result = positive1 ? 1 : -1;
						}
						else if (length1 < length2)
						{
							result = positive1 ? -1 : 1;
						}
						else
						{
							result = 0;
						}
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Encodes a long by splitting it into base-100 digits. Example: 12300 gives digits 1, 23,
		/// 0 with exponent 2. The trailing zero pair is trimmed, giving bytes 195, 2, 24. -5 gives
		/// 62, 96, 102.
		/// </summary>
		public static byte[] FromInt64(NetPacketBufferedPooled.NetPacketBufferedPooledFactory Self, long Value, uint IntLength, uint SignFlag)
		{
			byte[] buffer = null;
			byte[] digits = new byte[20];
			byte[] reversed = new byte[20];
			// Zero is the single byte 128.
			if (Value == 0L)
			{
				SetLength(ref buffer, 1);
				buffer[0] = 128;
			}
			else
			{
				int sign = Value >= 0L ? 1 : -1;
				int count = 0;
				while (Value != 0L)
				{
					// Pairs come out least significant first. Taking Math.Abs of each remainder,
					// rather than negating Value, keeps long.MinValue from overflowing.
					reversed[count] = (byte)System.Math.Abs(Value % 100L);
					Value /= 100L;
					count++;
				}
				// After the loop, count is the number of pairs. Decrementing it makes it the index
				// of the most significant pair, which is also the base-100 exponent.
				count--;
				int exponent = count;
				byte length = 0;
				int index = exponent;
				while (length <= exponent)
				{
					digits[length] = reversed[index];
					length++;
					index--;
				}
				// Trailing zero pairs are dropped, but never the leading pair at index 0.
				while (count > 0 && digits[count] == 0)
				{
					count--;
					length--;
				}
				if (sign >= 0)
				{
					SetLength(ref buffer, length + 1);
					// The exponent is biased by 65 with bit 7 set. Each digit is stored plus one,
					// so positive mantissa bytes range from 1 to 100.
					buffer[0] = (byte)(exponent + 128 + 65);
					for (int i = 0; i < length; i++)
					{
						buffer[i + 1] = (byte)(digits[i] + 1);
					}
				}
				else
				{
					// Negatives get one extra byte for the 102 terminator unless the mantissa
					// fills 20 bytes. A long gives at most 10 pairs, so here the terminator is
					// always written.
					if (length < 20)
					{
						SetLength(ref buffer, length + 2);
					}
					else
					{
						SetLength(ref buffer, length + 1);
					}
					// The negative exponent byte is the complement of the positive one, and digits
					// become 101 minus the digit, ranging from 2 to 101.
					buffer[0] = (byte)~(exponent + 128 + 65);
					int i;
					for (i = 0; i < length; i++)
					{
						buffer[i + 1] = (byte)(101 - digits[i]);
					}
					if (i < 20)
					{
						buffer[i + 1] = 102;
					}
				}
			}
			return buffer;
		}

		/// <summary>
		/// Decodes to a long and truncates any fraction, because only pairs at or above the units
		/// position are summed. Example: 195, 2, 24 has exponent 2 and digits 1, 23. Summing gives
		/// 123, and one multiply by 100 gives 12300.
		/// </summary>
		public static long ToInt64(NetPacketBufferedPooled.NetPacketBufferedPooledFactory Self, [In] byte[] Value, uint IntLength, uint SignFlag)
		{
			byte[] number = new byte[31];
			int valueLength = Value != null ? Value.Length : 0;
			long result;
			if (valueLength == 1 && Value[0] == 128)
			{
				result = 0L;
			}
			else if (valueLength == 2 && Value[0] == 255 && Value[1] == 101)
			{
				result = 0L;
			}
			else if (valueLength == 1 && Value[0] == 0)
			{
				result = 0L;
			}
			else
			{
				byte size = (byte)valueLength;
				if ((Value[0] & 128) != 0)
				{
					// number[0] holds the unbiased exponent, which is read back below as a signed
					// byte.
					number[0] = (byte)((Value[0] & 127) - 65);
					for (int i = 1; i <= size - 1; i++)
					{
						number[i] = (byte)(Value[i] - 1);
					}
				}
				else
				{
					if (size - 1 != 20 || Value[size - 1] == 102)
					{
						size--;
					}
					number[0] = (byte)((~Value[0] & 127) - 65);
					for (int i = 1; i <= size - 1; i++)
					{
						number[i] = (byte)(101 - Value[i]);
					}
				}
				int exponent = (sbyte)number[0];
				// From here, size counts mantissa pairs only.
				size--;
				long value = 0L;
				// Pairs beyond exponent+1 are fractional and are skipped. For an exponent below 0,
				// count is at most 0, so the result is 0.
				int count = size <= exponent + 1 ? size : exponent + 1;
				for (int i = 0; i < count; i++)
				{
					value = value * 100L + number[i + 1];
				}
				// When the integer part has more pairs than the mantissa, this runs
				// exponent-size+1 times, appending zero pairs.
				for (int i = exponent - size; i >= 0; i--)
				{
					value *= 100L;
				}
				// The sign comes from bit 7 of the original exponent byte.
				if ((Value[0] & 128) == 0)
				{
					value = -value;
				}
				result = value;
			}
			return result;
		}

		/// <summary>
		/// Encodes a double to about 15 significant decimal digits. The absolute value is scaled by
		/// factors from OraDataReader.powerTable, recording the matching base-100 exponent change.
		/// Eight pairs are then peeled off, rounded and written in the same layout as FromInt64.
		/// </summary>
		public static byte[] FromDouble(NetPacketBufferedPooled.NetPacketBufferedPooledFactory Self, double Value, uint Precision)
		{
			byte[] buffer = null;
			byte[] number = new byte[20];
			if (Value == 0.0)
			{
				SetLength(ref buffer, 1);
				buffer[0] = 128;
			}
			else if (Value == double.PositiveInfinity)
			{
				SetLength(ref buffer, 2);
				buffer[0] = 255;
				buffer[1] = 101;
			}
			else if (Value == double.NegativeInfinity)
			{
				SetLength(ref buffer, 1);
				buffer[0] = 0;
			}
			else
			{
				int sign = Value > 0.0 ? 1 : -1;
				// Every arithmetic step passes through CheckFinite, so overflow or NaN raises
				// OverflowException instead of producing an encoding.
				Value = CheckFinite(System.Math.Abs(Value));
				int exponent = 0;
				if (Value < 1.0)
				{
					for (int i = 0; i < 8; i++)
					{
						if (OraDataReader.powerTable[i, 2] >= Value)
						{
							exponent = (int)(exponent - (long)OraDataReader.powerTable[i, 0]);
							Value = CheckFinite(Value * OraDataReader.powerTable[i, 1]);
						}
					}
					if (Value < 1.0)
					{
						exponent--;
						Value = CheckFinite(Value * 100.0);
					}
				}
				else
				{
					for (int i = 0; i < 8; i++)
					{
						if (OraDataReader.powerTable[i, 1] <= Value)
						{
							exponent = (int)(exponent + (long)OraDataReader.powerTable[i, 0]);
							Value = CheckFinite(Value * OraDataReader.powerTable[i, 2]);
						}
					}
				}
				// A leading pair below 10 has one decimal digit, so eight pairs give 15
				// significant digits; a two-digit leading pair gives 16.
				bool singleDigit = Value < 10.0;
				byte count = 8;
				byte digit = (byte)(long)Value;
				// After the loop, digit holds the ninth pair, which is used only for rounding.
				for (int i = 0; i < count; i++)
				{
					number[i] = digit;
					Value = CheckFinite((Value - digit) * 100.0);
					digit = (byte)(long)Value;
				}
				int index = 7;
				// With a one-digit lead, the eighth pair is rounded up when the next pair is 50 or
				// more. With a two-digit lead, it is rounded to a multiple of ten to drop the 16th
				// digit: 47 becomes 50, and 44 becomes 40.
				if (singleDigit)
				{
					if (digit >= 50)
					{
						number[index]++;
					}
				}
				else
				{
					number[index] = (byte)((number[index] + 5) / 10 * 10);
				}
				// Carries out of pairs that reached 100. A carry out of the leading pair sets it
				// to 1 and raises the exponent, and the zeroed lower pairs are trimmed below.
				while (number[index] == 100)
				{
					if (index == 0)
					{
						exponent++;
						number[index] = 1;
						break;
					}
					number[index] = 0;
					index--;
					number[index]++;
				}
				// Trims trailing zero pairs; the leading pair always stays.
				for (index = 7; index != 0 && number[index] == 0; index--)
				{
					count--;
				}
				byte length = count;
				if (sign >= 0)
				{
					SetLength(ref buffer, length + 1);
					buffer[0] = (byte)(exponent + 128 + 65);
					for (int i = 0; i < length; i++)
					{
						buffer[i + 1] = (byte)(number[i] + 1);
					}
				}
				else
				{
					if (length < 20)
					{
						SetLength(ref buffer, length + 2);
					}
					else
					{
						SetLength(ref buffer, length + 1);
					}
					buffer[0] = (byte)~(exponent + 128 + 65);
					int i;
					for (i = 0; i < length; i++)
					{
						buffer[i + 1] = (byte)(101 - number[i]);
					}
					if (i < 20)
					{
						buffer[i + 1] = 102;
					}
				}
			}
			return buffer;
		}

		/// <summary>
		/// Decodes to a double using at most 15 mantissa pairs, rounding on the next pair, then
		/// scales by 100 per remaining position. Example: 195, 2, 24 accumulates 123 with shift 3-2
		/// = 1, and one multiply gives 12300.
		/// </summary>
		public static double ToDouble(NetPacketBufferedPooled.NetPacketBufferedPooledFactory Self, [In] byte[] Value, uint Precision)
		{
			byte[] number = new byte[31];
			int num = Value != null ? Value.Length : 0;
			byte b = (byte)num;
			double result;
			// The single byte 128 maps to 0. The bytes 255, 101 and the single byte 0 map to
			// positive and negative infinity, the encodings FromDouble writes.
			if (b == 1 && Value[0] == 128)
			{
				result = 0.0;
			}
			else if (b == 2 && Value[0] == 255 && Value[1] == 101)
			{
				result = double.PositiveInfinity;
			}
			else if (b == 1 && Value[0] == 0)
			{
				result = double.NegativeInfinity;
			}
			else
			{
				if ((Value[0] & 128) != 0)
				{
					number[0] = (byte)((Value[0] & 127) - 65);
					for (int i = 1; i <= b - 1; i++)
					{
						number[i] = (byte)(Value[i] - 1);
					}
				}
				else
				{
					if (b - 1 != 20 || Value[b - 1] == 102)
					{
						b--;
					}
					number[0] = (byte)((~Value[0] & 127) - 65);
					for (int i = 1; i <= b - 1; i++)
					{
						number[i] = (byte)(101 - Value[i]);
					}
				}
				int exponent = (sbyte)number[0];
				double value = 0.0;
				int index = 1;
				int taken = 0;
				int shift = exponent + 1;
				// shift is how many pairs the accumulated integer still sits from the units
				// position. A positive shift means multiply by 100; a negative one means divide.
				while (index < b && taken < 15)
				{
					value = CheckFinite(value * 100.0 + number[index]);
					index++;
					taken++;
					shift--;
				}
				// Adds one unit in the last kept pair when the first dropped pair is 50 or more.
				if (index < b && number[index] >= 50)
				{
					value = CheckFinite(value + 1.0);
				}
				while (shift > 0)
				{
					value = CheckFinite(value * 100.0);
					shift--;
				}
				while (shift < 0)
				{
					value = CheckFinite(value / 100.0);
					shift++;
				}
				if ((Value[0] & 128) == 0)
				{
					value = CheckFinite(-value);
				}
				result = value;
			}
			return result;
		}

		/// <summary>
		/// Encodes packed BCD. Byte 0 is the digit count, and byte 1 holds the sign in bit 7, a
		/// flag in bit 6 and the scale in its low six bits. Digits follow two per byte from byte 2,
		/// high nibble first. Example: digits 1, 2, 3 with scale 0 give exponent 1 and bytes 194,
		/// 2, 24, that is 1*100+23.
		/// </summary>
		public static byte[] FromBCD(NetPacketBufferedPooled.NetPacketBufferedPooledFactory Self, byte[] Value, uint Precision)
		{
			byte[] buffer = null;
			// A digit count of 0 or above 64, or bit 6 set in byte 1, yields zero.
			if (Value[0] == 0 || Value[0] > 64 || (Value[1] & 64) > 0)
			{
				SetLength(ref buffer, 1);
				buffer[0] = 128;
			}
			else
			{
				int digits = Value[0];
				bool positive = (Value[1] & 128) == 0;
				int scale = Value[1] & 63;
				// Walks back from the last digit byte, dropping whole zero bytes and then one zero
				// digit in the last nonzero byte. Scale shrinks with digits, so the value is
				// unchanged even when scale goes negative.
				int index = (digits + 1) / 2 + 1;
				do
				{
					if (Value[index] != 0)
					{
						if (digits % 2 == 0)
						{
							// For an even count, the last digit is the low nibble of its byte; for
							// an odd count, it is the high nibble of the following byte.
							if ((Value[digits / 2 + 1] & 15) == 0)
							{
								digits--;
								scale--;
							}
						}
						else if ((Value[digits / 2 + 2] & 240) == 0)
						{
							digits--;
							scale--;
						}
						break;
					}
					digits -= 2;
					scale -= 2;
					index--;
				}
				while (index > 1);
				// Skips leading zero bytes. If the first nonzero byte has a zero high nibble,
				// reading starts at its low nibble.
				int position = 2;
				bool highNibble = true;
				int last = (digits + 1) / 2 + 1;
				for (index = 2; index <= last; index++)
				{
					if (Value[index] != 0)
					{
						if ((Value[index] & 240) == 0)
						{
							highNibble = false;
							digits--;
						}
						break;
					}
					position++;
					digits -= 2;
				}
				if (digits == 0)
				{
					SetLength(ref buffer, 1);
					buffer[0] = 128;
				}
				else
				{
					// digits minus scale is the number of integer digits. When it is even, the
					// first digit is the tens half of a pair; otherwise it fills a pair alone.
					bool tens = (digits - scale) % 2 == 0;
					int exponent;
					// There are two formulas because C# integer division truncates toward zero.
					// Example: 0.005 is 1 digit with scale 3, so digits-scale is -2, the exponent
					// is -2/2-1 = -2, and the 5 becomes pair 50.
					if (digits - scale >= 0)
					{
						exponent = (digits - scale + 1) / 2 - 1;
					}
					else
					{
						exponent = (digits - scale) / 2 - 1;
					}
					// Pairs needed: one per two digits, plus one when the first pair holds a
					// single digit, for example 120 as pairs 1 and 20.
					int length = (digits + 1 + ((digits - scale) & 1)) / 2;
					if (positive)
					{
						SetLength(ref buffer, length + 1);
						buffer[0] = (byte)(exponent + 128 + 65);
					}
					else
					{
						// Negative mantissas shorter than 20 get the 102 terminator after the last
						// pair.
						if (length < 20)
						{
							SetLength(ref buffer, length + 2);
							buffer[length + 1] = 102;
						}
						else
						{
							SetLength(ref buffer, length + 1);
						}
						buffer[0] = (byte)~(exponent + 128 + 65);
					}
					int target = 1;
					// Each pair is built as tens*10 and then units+1, so finished pairs already
					// carry the +1 offset.
					buffer[1] = 0;
					for (int count = digits; count > 0; count--)
					{
						byte digit;
						if (highNibble)
						{
							digit = (byte)((Value[position] & 240) >> 4);
						}
						else
						{
							digit = (byte)(Value[position] & 15);
							position++;
						}
						highNibble = !highNibble;
						if (tens)
						{
							buffer[target] = (byte)(digit * 10);
						}
						else
						{
							buffer[target] = (byte)(buffer[target] + digit + 1);
							target++;
						}
						tens = !tens;
					}
					// If the last digit landed in a tens slot, its pair never got the +1, so it is
					// added here.
					if (!tens)
					{
						buffer[target]++;
					}
					// Turns positive-form bytes d+1 into the negative form 101-d. The terminator
					// lies past length and is untouched.
					if (!positive)
					{
						for (int i = 1; i <= length; i++)
						{
							buffer[i] = (byte)(102 - buffer[i]);
						}
					}
				}
			}
			return buffer;
		}

		/// <summary>
		/// Writes an encoded value into Result as packed BCD in the layout FromBCD reads: digit
		/// count in byte 0, sign bit 128 plus scale in byte 1, digits from byte 2. Example: 195, 2,
		/// 24 (12300) gives count 5, scale 0 and digit bytes 0x12, 0x30, 0x00.
		/// </summary>
		public static void ToBCD(NetPacketBufferedPooled.NetPacketBufferedPooledFactory Self, [In] byte[] number, uint NumberLength, ref byte[] Result, uint ResultLength)
		{
			byte size = (byte)NumberLength;
			if (size == 1 && number[0] == 128)
			{
				Result[0] = 0;
				Result[1] = 0;
			}
			else if (size == 2 && number[0] == 255 && number[0] == 101)
			{
				Result[0] = 0;
				Result[1] = 0;
			}
			else if (size == 1 && number[0] == 0)
			{
				Result[0] = 0;
				Result[1] = 0;
			}
			else
			{
				bool positive;
				int exponent;
				if ((number[0] & 128) != 0)
				{
					positive = true;
					Result[1] = 0;
					exponent = (sbyte)((number[0] & 127) - 65);
				}
				else
				{
					positive = false;
					Result[1] = 128;
					if (size - 1 != 20 || number[size - 1] == 102)
					{
						size--;
					}
					exponent = (sbyte)((~number[0] & 127) - 65);
				}
				// exponent becomes the integer decimal digit count, assuming a one-digit leading
				// pair. One is added below when the leading pair has two digits.
				exponent = (exponent << 1) + 1;
				bool high;
				int position;
				int count;
				if (2 <= size)
				{
					bool hasTens;
					if (positive)
					{
						hasTens = (number[1] - 1) / 10 != 0;
					}
					else
					{
						hasTens = (101 - number[1]) / 10 != 0;
					}
					high = true;
					position = 2;
					// Two decimal digits per pair, less one for a one-digit leading pair, and less
					// one more below if the last pair ends in 0.
					count = (size - 1) << 1;
					if (!hasTens)
					{
						count--;
					}
					else
					{
						exponent++;
					}
					byte digit;
					if (positive)
					{
						digit = (byte)(number[size - 1] - 1);
					}
					else
					{
						digit = (byte)(101 - number[size - 1]);
					}
					if (digit % 10 == 0)
					{
						count--;
					}
					// A negative digit count means leading fractional zeros, which are written as
					// zero nibbles before the digits. More than 64 digits in total throws.
					if (exponent < 0)
					{
						if (count - exponent > 64)
						{
							throw new System.Exception("Cannot convert to Number to BCD");
						}
						position = 2 - exponent / 2;
						high = exponent % 2 == 0;
						count -= exponent;
						exponent = 0;
						for (int i = 2; i <= position; i++)
						{
							Result[i] = 0;
						}
					}
					int index = 1;
					do
					{
						if (positive)
						{
							digit = (byte)(number[index] - 1);
						}
						else
						{
							digit = (byte)(101 - number[index]);
						}
						// The leading pair's tens digit is skipped once when it is zero; after
						// that, every pair writes both digits.
						if (hasTens)
						{
							if (high)
							{
								Result[position] = (byte)(digit / 10 << 4);
							}
							else
							{
								Result[position] = (byte)(Result[position] + digit / 10);
								position++;
							}
							high = !high;
						}
						else
						{
							hasTens = true;
						}
						// Digits past byte 33 are not written.
						if (position <= 33)
						{
							if (high)
							{
								Result[position] = (byte)(digit % 10 << 4);
							}
							else
							{
								Result[position] = (byte)(Result[position] + digit % 10);
								position++;
							}
						}
						high = !high;
						index++;
					}
					while (index < size);
					// A trailing zero digit, already left out of count, is dropped by stepping
					// back one nibble.
					if (digit % 10 == 0)
					{
						if (high)
						{
							position--;
						}
						high = !high;
					}
				}
				else
				{
					count = 0;
					high = false;
					position = 0;
				}
				// What remains is the scale. When it is negative, the integer part has more digits
				// than the mantissa, and zero digits are appended until it is 0, throwing past
				// byte 33.
				exponent = count - exponent;
				while (exponent < 0)
				{
					if (position >= 34)
					{
						throw new System.Exception("Cannot convert to Number to BCD");
					}
					if (high)
					{
						Result[position] = 0;
					}
					else
					{
						position++;
					}
					high = !high;
					count++;
					exponent++;
				}
				Result[0] = (byte)count;
				// ORs the scale into the sign bit already stored in byte 1.
				Result[1] = (byte)(Result[1] | exponent);
			}
		}

		/// <summary>
		/// Parses text in two passes. The first finds the first and last nonzero digit and the
		/// digit count before the separator, to size the result; the second fills the pairs. Errors
		/// throw with a formatted message, so any return gives 0. Example: '123.45' gives first 1,
		/// last 5, separator 3, exponent 1 and bytes 194, 2, 24, 46.
		/// </summary>
		public static int Parse(NetPacketBufferedPooled.NetPacketBufferedPooledFactory Self, IntPtr err, [In] AnsiString str, [In] AnsiString fmt, ref byte[] number)
		{
			int strLength = str.Data != null ? str.Data.Length : 0;
			int index = 1;
			// Skips leading spaces; a sign is looked for at this index later.
			while (index <= strLength && str.Data[index - 1] == 32)
			{
				index++;
			}
			int digitCount = 0;
			int firstDigit = -1;
			int lastDigit = -1;
			int separator = -1;
			for (int i = index; i <= strLength; i++)
			{
				byte c = str.Data[i - 1];
				// The separator is recorded as the number of digits before it, using
				// SysUtils.DecimalSeparator. Signs and other characters are ignored in this pass.
				if (c == SysUtils.DecimalSeparator[0])
				{
					separator = digitCount;
				}
				else if (c >= 48 && c <= 57)
				{
					digitCount++;
					if (c != 48)
					{
						if (firstDigit == -1)
						{
							firstDigit = digitCount;
						}
						if (firstDigit != -1)
						{
							lastDigit = digitCount;
						}
					}
				}
			}
			if (separator == -1)
			{
				separator = digitCount;
			}
			int error = 0;
			// No nonzero digit was found, so the value is zero.
			if (lastDigit == -1)
			{
				SetLength(ref number, 1);
				number[0] = 128;
			}
			else
			{
				int exponent;
				if (separator >= firstDigit)
				{
					exponent = (separator - firstDigit) / 2;
				}
				else
				{
					exponent = -(firstDigit - separator - 1) / 2 - 1;
				}
				// tens is true when separator minus firstDigit is odd, meaning the integer digits
				// from the first significant one are even in number.
				bool tens = (firstDigit ^ separator) % 2 != 0;
				// Pair count from the digit span, with one more slot when the first pair holds a
				// single digit.
				int length = lastDigit - firstDigit + 2;
				if (!tens)
				{
					length++;
				}
				length /= 2;
				bool positive = true;
				bool started = false;
				if (index <= strLength)
				{
					byte c = str.Data[index - 1];
					if (c == 45)
					{
						positive = false;
						index++;
					}
					else if (c == 43)
					{
						positive = true;
						index++;
					}
					else if (c < 48 || c > 57)
					{
						// Any other non-digit first character, except the separator, is an error.
						if (c != 43 && c != SysUtils.DecimalSeparator[0])
						{
							error = 1;
						}
					}
				}
				if (positive)
				{
					SetLength(ref number, length + 1);
					number[0] = (byte)(exponent + 128 + 65);
				}
				else
				{
					if (length < 20)
					{
						SetLength(ref number, length + 2);
						number[length + 1] = 102;
					}
					else
					{
						SetLength(ref number, length + 1);
					}
					number[0] = (byte)~(exponent + 128 + 65);
				}
				int target = 1;
				int separators = 1;
				number[1] = 0;
				// More than 20 pairs cannot be encoded and is reported as an error.
				if (length > 20)
				{
					error = 1;
				}
				// Stops at a space, at an error, or once all pairs are filled, so zeros after the
				// last nonzero digit are never read.
				while (index <= strLength && error == 0 && target <= length)
				{
					byte c = str.Data[index - 1];
					// Only one separator is accepted; a second one falls through to the error
					// branch.
					if (separators == 1 && c == SysUtils.DecimalSeparator[0])
					{
						separators++;
					}
					else if (c >= 48 && c <= 57)
					{
						if (started || c != 48)
						{
							started = true;
							if (tens)
							{
								number[target] = (byte)((c - 48) * 10);
							}
							else
							{
								number[target] = (byte)(number[target] + 1 + (c - 48));
								target++;
							}
							tens = !tens;
						}
					}
					else
					{
						if (c == 32)
						{
							break;
						}
						error = 1;
					}
					index++;
				}
				if (error != 0)
				{
					string format = "'%s' is not a valid Oracle Number value";
					object[] args = new object[]
					{
						str
					};
					throw new System.Exception(SysUtils.Format(format, args));
				}
				if (!tens)
				{
					number[target]++;
				}
				if (!positive)
				{
					for (int i = 1; i <= length; i++)
					{
						number[i] = (byte)(102 - number[i]);
					}
				}
			}
			return error;
		}

		/// <summary>
		/// Formats an encoded value as text. Each pair becomes two characters, the separator is
		/// placed, zeros are padded or trimmed, and a minus is prefixed for negatives. Example:
		/// 194, 2, 24, 46 yields '012345'. The point goes at position 5, giving '0123.45', and
		/// trimming the leading zero gives '123.45'.
		/// </summary>
		public static AnsiString ToString(NetPacketBufferedPooled.NetPacketBufferedPooledFactory Self, IntPtr err, [In] byte[] number, [In] AnsiString fmt)
		{
			AnsiString result = default(AnsiString);
			byte[] digits = new byte[31];
			byte size = (byte)(number != null ? number.Length : 0);
			if (size == 1 && number[0] == 128)
			{
				result.Data = new byte[] { 48 };
			}
			else if (size == 2 && number[0] == 255 && number[0] == 101)
			{
				result.Data = new byte[] { 48 };
			}
			else if (size == 1 && number[0] == 0)
			{
				result.Data = new byte[] { 48 };
			}
			else
			{
				if ((number[0] & 128) != 0)
				{
					digits[0] = (byte)((number[0] & 127) - 65);
					for (int i = 1; i <= size - 1; i++)
					{
						digits[i] = (byte)(number[i] - 1);
					}
				}
				else
				{
					if (size - 1 != 20 || number[size - 1] == 102)
					{
						size--;
					}
					digits[0] = (byte)((~number[0] & 127) - 65);
					for (int i = 1; i <= size - 1; i++)
					{
						digits[i] = (byte)(101 - number[i]);
					}
				}
				int exponent = (sbyte)digits[0];
				int index = 1;
				// remaining counts integer pairs still to be emitted; below zero, it counts the
				// fractional pairs already emitted.
				int remaining = exponent + 1;
				result.Data = null;
				while (index < size)
				{
					byte[] text = AnsiBytes(System.Convert.ToString((int)digits[index]));
					if (ByteLength(text) < 2)
					{
						result.Data = ConcatBytes(result.Data, new byte[] { 48 }, text);
					}
					else
					{
						result.Data = ConcatBytes(result.Data, text);
					}
					index++;
					remaining--;
				}
				// point is the 1-based position where the separator goes.
				int point = ByteLength(result.Data) + (remaining << 1) + 1;
				// Integer values get '00' for each missing pair, so 195, 2, 24 becomes '0123' plus
				// '00', which trims to '12300'.
				if (remaining >= 0)
				{
					while (remaining > 0)
					{
						result.Data = ConcatBytes(result.Data, new byte[] { 48, 48 });
						remaining--;
					}
				}
				else if (point > 1)
				{
					InsertBytes(AnsiBytes(SysUtils.DecimalSeparator), ref result.Data, point);
				}
				else
				{
					// The point falls before the first digit, so zeros are prepended, then '0' and
					// the separator.
					while (point < 1)
					{
						result.Data = ConcatBytes(new byte[] { 48 }, result.Data);
						point++;
					}
					result.Data = ConcatBytes(new byte[] { 48 }, AnsiBytes(SysUtils.DecimalSeparator), result.Data);
					point = 2;
				}
				// Trailing zeros are trimmed only when the point lies inside the text, so integers
				// keep theirs.
				if (ByteLength(result.Data) > 1 && point < ByteLength(result.Data))
				{
					while (result.Data[ByteLength(result.Data) - 1] == 48)
					{
						DeleteBytes(ref result.Data, ByteLength(result.Data), 1);
					}
				}
				if (ByteLength(result.Data) > 1)
				{
					while (point > 1 && result.Data[0] == 48)
					{
						DeleteBytes(ref result.Data, 1, 1);
					}
				}
				if ((number[0] & 128) == 0)
				{
					result.Data = ConcatBytes(new byte[] { 45 }, result.Data);
				}
			}
			return result;
		}

		/// <summary>
		/// Recognises the short encodings that Compare treats as zero, such as the single bytes 128
		/// and 0.
		/// </summary>
		private static bool IsZero([In] byte[] number)
		{
			int length = number != null ? number.Length : 0;
			bool result = false;
			if (length == 1 && number[0] == 128)
			{
				result = true;
			}
			else if (length == 2 && number[0] == 255 && number[0] == 101)
			{
				result = true;
			}
			else if (length == 1 && number[0] == 0)
			{
				result = true;
			}
			return result;
		}

		/// <summary>
		/// Turns an infinity or NaN from any double step into an OverflowException.
		/// </summary>
		private static double CheckFinite(double value)
		{
			if (double.IsInfinity(value) || double.IsNaN(value))
			{
				throw new System.OverflowException();
			}
			return value;
		}

		/// <summary>
		/// Allocates a new zero-filled array and copies as many old bytes as fit; a negative length
		/// gives an empty array.
		/// </summary>
		private static void SetLength(ref byte[] buffer, int length)
		{
			if (length < 0)
			{
				length = 0;
			}
			byte[] resized = new byte[length];
			if (length > 0 && buffer != null)
			{
				System.Array.Copy(buffer, resized, System.Math.Min(buffer.Length, length));
			}
			buffer = resized;
		}

		private static int ByteLength(byte[] data)
		{
			return data != null ? data.Length : 0;
		}

		/// <summary>
		/// Encodes with Encoding.Default; null gives an empty array.
		/// </summary>
		private static byte[] AnsiBytes(string value)
		{
			return value != null ? System.Text.Encoding.Default.GetBytes(value) : new byte[0];
		}

		/// <summary>
		/// Null parts count as empty.
		/// </summary>
		private static byte[] ConcatBytes(params byte[][] parts)
		{
			int total = 0;
			foreach (byte[] part in parts)
			{
				total += ByteLength(part);
			}
			byte[] combined = new byte[total];
			int offset = 0;
			foreach (byte[] part in parts)
			{
				if (part != null)
				{
					System.Array.Copy(part, 0, combined, offset, part.Length);
					offset += part.Length;
				}
			}
			return combined;
		}

		/// <summary>
		/// index is 1-based and clamped to the range 1 to length+1; the source bytes go before the
		/// byte at index.
		/// </summary>
		private static void InsertBytes(byte[] source, ref byte[] target, int index)
		{
			int length = ByteLength(target);
			int sourceLength = ByteLength(source);
			if (index < 1)
			{
				index = 1;
			}
			if (index > length + 1)
			{
				index = length + 1;
			}
			byte[] combined = new byte[length + sourceLength];
			if (index > 1)
			{
				System.Array.Copy(target, 0, combined, 0, index - 1);
			}
			if (sourceLength > 0)
			{
				System.Array.Copy(source, 0, combined, index - 1, sourceLength);
			}
			if (length >= index)
			{
				System.Array.Copy(target, index - 1, combined, index - 1 + sourceLength, length - index + 1);
			}
			target = combined;
		}

		/// <summary>
		/// index is 1-based. An out-of-range index or a non-positive count changes nothing, and
		/// count is cut to the bytes available.
		/// </summary>
		private static void DeleteBytes(ref byte[] target, int index, int count)
		{
			int length = ByteLength(target);
			if (index < 1 || index > length || count <= 0)
			{
				return;
			}
			if (count > length - index + 1)
			{
				count = length - index + 1;
			}
			byte[] remaining = new byte[length - count];
			System.Array.Copy(target, 0, remaining, 0, index - 1);
			System.Array.Copy(target, index - 1 + count, remaining, index - 1, length - index + 1 - count);
			target = remaining;
		}
		/// <summary>
		/// Class reference for NetPacketBufferedPooled. Each instance records that type's handle,
		/// and the static constructor creates the shared Instance and runs
		/// NetPacketBufferedPooled's static initialisation.
		/// </summary>
		[global::System.CLSCompliant(false), global::System.Runtime.InteropServices.ComVisible(false)]
		public class NetPacketBufferedPooledFactory : Elrevia.Delphi.ClassReference
		{
			public static NetPacketBufferedPooledFactory Instance;
			public NetPacketBufferedPooledFactory()
			{
				FInstanceTypeHandle = typeof(NetPacketBufferedPooled).TypeHandle;
			}
			static NetPacketBufferedPooledFactory()
			{
				Instance = new NetPacketBufferedPooledFactory();
				global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(NetPacketBufferedPooled).TypeHandle);
			}
		}
	}
}
