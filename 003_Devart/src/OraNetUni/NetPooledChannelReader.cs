/*
 * Converts numbers between Oracle's NUMBER byte layout and Int64, double, packed BCD and text, and
 * orders two encoded values. In that layout byte 0 holds the sign in bit 0x80 (set for
 * non-negative) and a base-100 exponent biased by 65, complemented for negatives. Each later byte
 * is one base-100 pair, stored as pair+1 when positive and 101-pair when negative, and negatives
 * shorter than 20 pairs end with a 102 byte. Each decoder first turns those bytes back into raw
 * pairs and an exponent, and each encoder builds them from normalised pairs. The static methods
 * keep no shared state, so they can be called in any order.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using OraNetUni.Units;

namespace OraNetUni
{
	internal partial class NetPooledChannelReader : NetPooledChannelBase
	{
		/// <summary>
		/// Returns -1, 0 or 1 by deciding on sign first, then exponent, then the mantissa bytes,
		/// then the mantissa length.
		/// </summary>
		[TMethod(4)]
		public static int Compare(NetPooledChannelReaderFactory Self, [In] byte[] number1, [In] byte[] number2)
		{
			int	index;
			int	length1;
			int	length2;
			int	result;
			
			// Zero in any of its special forms compares equal to zero in any other form.
			if(IsZero(number1) && IsZero(number2))
			{
				result = 0;
			}
			else
			{ 
				int	exponent1;
				int	exponent2;

				bool	positive1 = (number1[0] & 0x80) != 0;
				bool	positive2 = (number2[0] & 0x80) != 0;

				// When the signs differ, the non-negative value is the larger one, whatever the
				// magnitudes.
				if (positive1 != positive2)
				{
					if (positive2) result = -1;
					else
						result = 1;
				}
				else
				{
					length1 = number1 != null ? number1.Length : 0;
					if (positive1)
						exponent1 = (number1[0] & ~0x80) - 'A';
					else
					{ 
						// Drops the 102 terminator from the length so it is never compared as a
						// digit. The length is kept only when the mantissa is exactly 20 bytes and
						// its last byte is not 102 ('f').
						if (length1 - 1 != 20 || number1[length1 - 1] == 'f')
							--length1;
						exponent1 = (~number1[0] & ~0x80) - 'A';
					}
					length2 = number2 != null ? number2.Length : 0;
					if (positive2)
						exponent2 = (number2[0] & ~0x80) - 'A';
					else
					{ 
						if (length2 - 1 != 20 || number2[length2 - 1] == 'f')
							--length2;
						exponent2 = (~number2[0] & ~0x80) - 'A';
					}

					// A larger exponent means a larger magnitude, which makes a positive value
					// larger and a negative value smaller.
					if (exponent2 > exponent1)
					{
						if (positive1) result = -1;
						else 
							result = 1;
					}
					else if (exponent2 < exponent1)
					{
						if (positive1) result = 1;
						else
							result = -1;
					}
					else
					{
						// Raw bytes can be compared for both signs because negative pairs are
						// stored as 101-pair. A larger byte then means a smaller magnitude, which
						// is a larger value.
						for (index = 1; index < length1 && index < length2; index++)
						{
							if (number1[index] > number2[index])
								return 1;
							else if (number1[index] < number2[index])
								return -1;
						}

						// With an equal common prefix, the longer mantissa has more nonzero pairs,
						// since the encoders here drop trailing zero pairs. It is therefore larger
						// in magnitude.
						if ( length1 > length2 )
						{
							if (positive1) result = 1;
							else
								result = -1;
						}
						else if ( length1 < length2 )
						{
							if (positive1) result = -1;
							else
								result = 1;
						}
						else
							result = 0;
					}
				}
			}
			return result;
		}
		
		/// <summary>
		/// Splits the magnitude into base-100 pairs from least to most significant, reverses them,
		/// trims trailing zero pairs and encodes them. For example, 12345 gives the pairs 1, 23, 45
		/// and the bytes [195, 2, 24, 46].
		/// </summary>
		[TMethod(4)]
		public static byte[] FromInt64(NetPooledChannelReaderFactory Self, long Value, uint IntLength, uint SignFlag)
		{
			int	index;
			byte	count;
			int	source;
			int	exponent;
			byte[]	result = null;
			byte[]	pairs = new byte[20];
			byte[]	reversed = new byte[20];
			int	sign;
			
			if(Value == 0)
			{
				result = new byte[] { 128 };
			}
			else
			{
				if(Value >= 0)
					sign = 1;
				else
					sign = -1;
				
				index = 0;
				while(Value != 0)
				{
					// Takes the magnitude of each remainder rather than of the whole value.
					// Math.Abs(long.MinValue) would overflow, and each remainder here is at most
					// 99.
					reversed[index] = (byte)Math.Abs(Value % 100);
					Value = Value / 100;
					index++;
				}
				
				// After the loop, index is one past the top pair, so the decrement leaves it equal
				// to the base-100 exponent.
				index--;
				count = 0;
				exponent = index;
				source = exponent;
				while(count <= exponent)
				{
					pairs[count] = reversed[source];
					count++;
					source--;
				}
				
				// Trailing zero pairs are not stored. For example, 100 gives the pairs [1, 0],
				// count drops to 1 and the result is [194, 2].
				if(index > 0)
				{
					while(pairs[index] == 0 && index > 0)
					{
						index--;
						count--;
					}
				}
				
				if(sign >= 0)
				{
					result = new byte[count + 1];
					result[0] = (byte)(exponent + 128 + 65);
					for(index = 0; index < count; index++)
						result[index + 1] = (byte)(pairs[index] + 1);
				}
				else
				{
					// A long has at most 10 pairs, so here the 102 terminator is always appended.
					if (count < 20)
						result = new byte[count + 2];
					else
						result = new byte[count + 1];
					
					// For example, -5 encodes as [62, 96, 102]: the complemented exponent byte,
					// then 101-5, then the terminator.
					result[0] = (byte)~(exponent + 128 + 65);
					for(index = 0; index < count; index++)
						result[index + 1] = (byte)(101 - pairs[index]);

					if(index < 20)
						result[index + 1] = 102;
				}
			}
			return result;
		}

		/// <summary>
		/// Reverses FromInt64 and keeps only the pairs in front of the decimal point, so any
		/// fraction is truncated toward zero.
		/// </summary>
		[TMethod(4)]
		public static long ToInt64(NetPooledChannelReaderFactory Self, [In] byte[] Value, uint IntLength, uint SignFlag)
		{
			int	index;
			long	result;
			byte	count;
			byte[]	digits = new byte[31];
			int	used;
			int	exponent;
			
			// The three special forms all decode to 0.
			if((Value != null ? Value.Length : 0) == 1 && Value[0] == 128)
			{
				result = 0;
			}
			else if((Value != null ? Value.Length : 0) == 2 && Value[0] == 255 && Value[1] == 101)
			{
				result = 0;
			}
			else if((Value != null ? Value.Length : 0) == 1 && Value[0] == 0)
			{
				result = 0;
			}
			else
			{
				count = (byte)((Value != null ? Value.Length : 0));

				if((Value[0] & 0x80) != 0)
				{
					digits[0] = (byte)((Value[0] & ~0x80) - 'A');
					for(index = 1; index < count; index++)
						digits[index] = (byte)(Value[index] - 1);
				}
				else
				{
					// Removes the negative terminator under the same rule as Compare.
					if(count - 1 != 20 || Value[count - 1] == 'f')
						--count;

					digits[0] = (byte)((~Value[0] & ~0x80) - 'A');
					for(index = 1; index < count; index++)
						digits[index] = (byte)(101 - Value[index]);
				}

				// The sbyte cast restores exponents below zero. For example, a decoded byte of 255
				// becomes -1.
				exponent = (sbyte)digits[0];
				--count;
				result = 0;
				// Limits accumulation to the exponent+1 integer pairs, so pairs after the point
				// are ignored.
				if( count <= exponent + 1 )
					used = count;
				else
					used = exponent + 1;
				
				for(index = 0; index < used; index++)
					result = result * 100 + digits[index + 1];

				// Multiplies in the integer pair positions that were not stored. Tracing [194, 2]
				// gives exponent 1 and one stored pair, so 1 becomes 100.
				index = exponent - count;
				while(index-- >= 0)
					result = result * 100;
				if((Value[0] & 0x80) == 0)
					result = -result;
			}
			return result;
		}
		
		/// <summary>
		/// Normalises the magnitude so that one base-100 pair lies before the point, takes 8 pairs,
		/// rounds to 15 significant decimal digits, propagates any carry, trims zero pairs and then
		/// encodes like FromInt64.
		/// </summary>
		[TMethod(4)]
		public static byte[] FromDouble(NetPooledChannelReaderFactory Self, double Value, uint Length)
		{
			byte[]	result = null;
			int	index;
			int	tableIndex;
			byte	digit;
			byte	digitCount;
			const int MaxDigits = 8;
			byte[]	digits = new byte[20];
			int	sign;
			int	exponent;
			bool	singleLeadingDigit;
			
			if(Value == 0)
			{
				result = new byte[] { 128 };
			}
			else if(Value == float.PositiveInfinity)
			{
				result = new byte[] { 255, 101 };
			}
			else if(Value == float.NegativeInfinity)
			{
				result = new byte[] { 0 };
			}
			else
			{
				if(Value > 0)
					sign = 1;
				else
					sign = -1;
				Value = Math.Abs(Value);
				
				exponent = 0;
				// Below 1, each table row whose column 2 is at least Value subtracts column 0 from
				// the exponent and multiplies Value by column 1. The rows are tried in order, each
				// at most once.
				if (Value < 1) 
				{
					for(tableIndex = 0; tableIndex < 8; tableIndex++)
					{
						if (OraNet.OraDataReader.powerTable[tableIndex, 2] >= Value)
						{
							exponent -= (int)OraNet.OraDataReader.powerTable[tableIndex, 0];
							Value *= OraNet.OraDataReader.powerTable[tableIndex, 1];
						}
					}
					
					// A last single step of 100 brings Value to at least 1.
					if (Value < 1)
					{
						--exponent;
						Value = Value * 100;
					}
				}
				else
				{
					for(tableIndex = 0; tableIndex < 8; tableIndex++)
					{
						// At 1 or more, each row whose column 1 is at most Value adds column 0 to
						// the exponent and multiplies Value by column 2.
						if(OraNet.OraDataReader.powerTable[tableIndex, 1] <= Value)
						{
							exponent += (int)OraNet.OraDataReader.powerTable[tableIndex, 0];
							Value *= OraNet.OraDataReader.powerTable[tableIndex, 2];
						}
					}
				}
				
				// With a one-digit leading pair, 8 pairs hold 15 decimal digits, so the 8th pair
				// is rounded from the next pair. With a two-digit lead they hold 16 digits, so the
				// 8th pair is rounded to a multiple of 10.
				singleLeadingDigit = Value < 10;
				digitCount = MaxDigits;
				index = 0;
				digit = (byte)Value;
				for(; index < digitCount; ++index)
				{
					digits[index] = digit;
					// Multiplying the remaining fraction by 100 brings the next pair into the
					// integer part.
					Value = (Value - digit) * 100;
					digit = (byte)Value;
				}

				index = MaxDigits - 1;
				if(singleLeadingDigit)
				{
					if (digit >= 50)
						++digits[index];
				}
				else
					digits[index] = (byte)(((digits[index] + 5) / 10) * 10);
				 
				// A pair that reaches 100 becomes 0 and carries into the pair before it. If the
				// leading pair overflows, it becomes 1 and the exponent rises by one.
				while(digits[index] == 100)
				{
					if (index == 0)
					{
						++exponent;
						digits[index] = 1;
						break;
					}
					
					digits[index] = 0;
					--index;
					++digits[index];
				}
				
				// Trims trailing zero pairs while always keeping pair 0.
				index = MaxDigits - 1;
				while(index != 0 && digits[index] == 0)
				{
					--digitCount;
					--index;
				}

				if(sign >= 0)
				{
					result = new byte[digitCount + 1];
					
					result[0] = (byte)(exponent + 128 + 65);
					for(index = 0; index < digitCount; index++)
						result[index + 1] = (byte)(digits[index] + 1);
				}
				else
				{
					// There are at most 8 pairs here, so the terminator is always added.
					if (digitCount < 20)
						result = new byte[digitCount + 2];
					else
						result = new byte[digitCount + 1];
				
					result[0] = (byte)~(exponent + 128 + 65);
					for(index = 0; index < digitCount; index++)
						result[index + 1] = (byte)(101 - digits[index]);
					if(index < 20)
						result[index + 1] = 102;
				}
			}
			return result;
		}
		
		/// <summary>
		/// Accumulates at most 15 pairs, rounds half up on the next pair, then scales by the pair
		/// positions left over. For example, [193, 4, 51] gives 350, then one division by 100,
		/// giving 3.5.
		/// </summary>
		[TMethod(4)]
		public static double ToDouble(NetPooledChannelReaderFactory Self, [In] byte[] Value, uint Length)
		{
			int	index;
			double	result;
			int	remainingPairs;
			byte	byteCount;
			byte[]	digits = new byte[31];
			int	valueLength;

			if(Value == null)
				valueLength = 0;
			else
				valueLength = Value.Length;
			byteCount = (byte)valueLength;
			
			// Decodes the zero and infinity forms that FromDouble writes.
			if(byteCount == 1 && Value[0] == 128)
			{
				result = 0;
			}
			else if(byteCount == 2 && Value[0] == 255 && Value[1] == 101)
			{
				result = double.PositiveInfinity;
			}
			else if(byteCount == 1 && Value[0] == 0)
			{
				result = double.NegativeInfinity;
			}
			else
			{
				int	exponent;
				int	used;

				if((Value[0] & 0x80) != 0)
				{
					digits[0] = (byte)((Value[0] & ~0x80) - 'A');
					for(index = 1; index < byteCount; index++)
						digits[index] = (byte)(Value[index] - 1);
				}
				else
				{
					if( byteCount - 1 != 20 || Value[byteCount - 1] == 'f' )
						--byteCount;

					digits[0] = (byte)((~Value[0] & ~0x80) - 'A');
					for(index = 1; index < byteCount; index++)
						digits[index] = (byte)(101 - Value[index]);
				}

				exponent = (sbyte)digits[0];
				result = 0;
				index = 1;
				used = 0;
				remainingPairs = exponent + 1;
				
				while (index < byteCount && used < 15)
				{
					result = result * 100 + digits[index++];
					used++;
					remainingPairs--;
				}
				
				if(index < byteCount)
				{
					if(digits[index] >= 50)
						result = result + 1;
				}

				// A positive count adds integer pair positions that were not stored; a negative
				// count moves stored pairs behind the point.
				if( remainingPairs > 0 )
				{
					while( remainingPairs > 0 )
					{
						result = result * 100;
						--remainingPairs;
					}
				}
				else if( remainingPairs < 0 )
				{
					while( remainingPairs < 0 )
					{
						result = result / 100;
						++remainingPairs;
					}
				}
				if((Value[0] & 0x80) == 0)
					result = -result;
			}
			
			return result;
		}

		/// <summary>
		/// Reads packed BCD: byte 0 is the digit count (1 to 64), byte 1 has bit 0x80 for negative,
		/// bit 0x40 and the scale in its low 6 bits, and digits start at byte 2 with the high
		/// nibble first. For example, 3 digits at scale 1 in 0x12 0x50 give [193, 13, 51].
		/// </summary>
		[TMethod(4)]
		public static byte[] FromBCD(NetPooledChannelReaderFactory Self, byte[] Value, uint Length)
		{
			int	digitCount;
			int	index;
			bool	highNibble;
			bool	tensDigit;
			byte[]	result = null;
			int	exponent;
			bool	positive;
			int	target, source;
			byte	digit;
			int	mantissaLength, lastByte, scale, remaining;
			
			// An out-of-range count or bit 0x40 gives zero.
			if(Value[0] == 0 || Value[0] > 64 || (Value[1] & 0x40) > 0)
			{
				result = new byte[] { 128 };
			}
			else
			{
				digitCount = Value[0];
				positive = (Value[1] & 0x80) == 0;
				scale = Value[1] & 0x3f;
			
				// Walks back from the last digit byte and drops whole zero bytes, lowering digits
				// and scale by 2 each. It then drops one trailing zero nibble.
				index = (digitCount + 1) / 2 + 1;
				do
				{
					if(Value[index] != 0)
					{
						if( digitCount % 2 == 0 )
						{
							if( (Value[digitCount / 2 + 1] & 0x0f) == 0 )
							{
								--digitCount;
								--scale;
							}
						}
						else
						{
							if( (Value[digitCount / 2 + 2] & 0xf0) == 0 )
							{
								--digitCount;
								--scale;
							}
						}
						break;
					}
					digitCount -= 2;
					scale -= 2;
					--index;
				}
				while(index > 1);
				
				// Skips leading zero bytes and a leading zero nibble. Source ends on the first
				// significant byte, and highNibble says which half of it to read.
				source = 2;
				highNibble = true;
				lastByte = (digitCount + 1) / 2 + 1;
				for(index = 2; index <= lastByte; index++)
				{
					if( Value[index] != 0 )
					{
						if( (Value[index] & 0xf0) == 0 )
						{
							highNibble = false;
							--digitCount;
						}
						break;
					}
					++source;
					digitCount -= 2;
				}

				if( digitCount == 0 )
				{
					result = new byte[] { 128 };
				}
				else
				{
					// The decimal point must fall between base-100 pairs. An even number of
					// integer digits makes the first digit a tens digit; an odd number makes it
					// stand alone as units.
					tensDigit = (digitCount - scale) % 2 == 0;
					if((digitCount - scale) >= 0)
						exponent = ((digitCount - scale + 1) / 2 - 1);
					else
						exponent = ((digitCount - scale) / 2 - 1);

					// Counts pairs and adds one when odd alignment puts the first digit in a half
					// pair.
					mantissaLength = ((digitCount + 1 + ((digitCount - scale) & 1)) / 2);
					
					if(positive)
					{
						result = new byte[mantissaLength + 1];
						result[0] = (byte)(exponent + 128 + 65);
					}
					else
					{
						if (mantissaLength < 20)
						{
							result = new byte[mantissaLength + 2];
							result[mantissaLength + 1] = 102;
						}
						else
							result = new byte[mantissaLength + 1];

						result[0] = (byte)~(exponent + 128 + 65);
					}

					// Builds the positive form (pair+1) first; negatives are flipped at the end.
					target = 1;
					result[1] = 0;
					for(remaining = digitCount; remaining > 0; remaining--)
					{
						if( highNibble )
						{
							digit = (byte)((Value[source] & 0xf0) >> 4);
						}
						else
						{
							digit = (byte)(Value[source] & 0x0f);
							++source;
						}
						highNibble = !highNibble;
						if( tensDigit )
						{
							result[target] = (byte)(digit * 10);
						}
						else
						{
							result[target] = (byte)(result[target] + digit + 1);
							++target;
						}
						tensDigit = !tensDigit;
					}
					
					// A trailing tens digit without a units digit still needs the +1 bias.
					if( !tensDigit )
						result[target] = (byte)(result[target] + 1);
					// Turns pair+1 into 101-pair by subtracting from 102.
					if( !positive )
					{
						for(index = 1; index <= mantissaLength; index++)
							result[index] = (byte)(102 - result[index]);
					}
				}
			}
			return result;
		}
		
		/// <summary>
		/// Writes packed BCD into Result: byte 0 is the digit count, byte 1 is sign 0x80 ORed with
		/// the scale, and digits start at byte 2 with the high nibble first. It throws past 64
		/// digits or byte 33. For example, [193, 13, 51] gives 3 digits at scale 1 in 0x12 0x50.
		/// </summary>
		[TMethod(4)]
		public static void ToBCD(NetPooledChannelReaderFactory Self, [In] byte[] number, uint NumberLength, ref byte[] Result, uint ResultLength)
		{
			bool	highNibble;
			
			int	exponent;
			int	target;
			byte	length;

			length = (byte)NumberLength;
			
			// The special forms become zero digits at scale 0.
			if(length == 1 && number[0] == 128)
			{
				Result[0] = 0;
				Result[1] = 0;
			}
			else if(length == 2 && number[0] == 255 && number[0] == 101)
			{
				Result[0] = 0;
				Result[1] = 0;
			}
			else if(length == 1 && number[0] == 0)
			{
				Result[0] = 0;
				Result[1] = 0;
			}
			else
			{
				bool	positive;
				if((number[0] & 0x80) != 0)
				{
					positive = true;
					Result[1] = 0;
					exponent = (sbyte)((number[0] & ~0x80) - 65);
				}
				else
				{
					positive = false;
					Result[1] = 0x80;
					if(length - 1 != 20 || number[length - 1] == 'f')
						length--;
					exponent = (sbyte)((~number[0] & ~0x80) - 65);
				}

				// Turns the pair exponent into a count of decimal digits in front of the point,
				// assuming a one-digit leading pair. For example, exponent 0 gives 1, and then 2
				// if the lead pair has a tens digit.
				exponent = (exponent << 1) + 1;
				bool	leadingTens;
				byte	pair;
				int	index, digitCount;
				if(2 <= length)
				{
					if ( positive )
						leadingTens = (number[1] - 1) / 10 != 0;
					else
						leadingTens = (101 - number[1]) / 10 != 0;

					highNibble = true;
					target = 2;
					digitCount = (length - 1) << 1;
					if( !leadingTens )
					{
						--digitCount;
					}
					else
						++exponent;

					if ( positive )
						pair = (byte)(number[length - 1] - 1);
					else
						pair = (byte)(101 - number[length - 1]);

					// A zero units digit in the last pair is not counted.
					if ( pair % 10 == 0 )
						digitCount--;

					// For values below 1, leading zero nibbles are written first. For example,
					// 0.05 ([192, 6]) gives exponent -1, one zero nibble, then the 5, for digits
					// "05" at scale 2.
					if( exponent < 0 )
					{
						if( digitCount - exponent > 64 )
							throw new Exception("Cannot convert to Number to BCD");
						target = 2 - exponent / 2;
						highNibble = exponent % 2 == 0;
						digitCount -= exponent;
						exponent = 0;
						for(index = 2; index <= target; index++)
							Result[index] = 0;
					}
					
					index = 1;
					do
					{
						if ( positive )
							pair = (byte)(number[index] - 1);
						else
							pair = (byte)(101 - number[index]);
						if( leadingTens )
						{
							if( highNibble )
								Result[target] = (byte)((byte)(pair / 10) << 4);
							else
							{
								Result[target] = (byte)(Result[target] + (byte)(pair / 10));
								++target;
							}
							highNibble = !highNibble;
						}
						else
							leadingTens = true;

						// Keeps units digits within the bytes of Result up to index 33.
						if( target <= 33 )
						{
							if( highNibble )
								Result[target] = (byte)((byte)(pair % 10) << 4);
							else
							{
								Result[target] = (byte)(Result[target] + (byte)(pair % 10));
								++target;
							}
						}
						highNibble = !highNibble;
					}
					while(++index < length);
					// Backs up over a trailing zero digit that was not counted.
					if( pair % 10 == 0)
					{
						if( highNibble )
							--target;
						highNibble = !highNibble;
					}
				}
				else
				{
					digitCount = 0;
					highNibble = false;
					target = 0;
				}
				// This leaves the scale, meaning the digits after the point. A negative scale
				// means an integer with trailing zeros that are not stored.
				exponent = digitCount - exponent;

				// Pads zeros until the scale reaches 0. For example, 100 ([194, 2]) has one digit
				// at scale -2, which becomes 3 digits at scale 0.
				if(exponent < 0)
				{
					do
					{
						if( target >= 34)
							throw new Exception("Cannot convert to Number to BCD");
						if( highNibble )
							Result[target] = 0;
						else
							++target;
						highNibble = !highNibble;
						++digitCount;
					}
					while(++exponent < 0);
				}
				Result[0] = (byte)digitCount;
				Result[1] = (byte)(Result[1] | exponent);
			}
		}

		/// <summary>
		/// Makes two passes over str.Data after skipping leading spaces: the first locates the
		/// significant digits and the separator, and the second writes the pairs into the resized
		/// number. It returns 0, or throws when the text is rejected.
		/// </summary>
		[TMethod(4)]
		public static int Parse(NetPooledChannelReaderFactory Self, System.IntPtr err, [In] AnsiString str, [In] AnsiString fmt, ref byte[] number)
		{
			byte	current;
			int	position;
			int	index;
			int	result;
			int	exponent;
			bool	tensDigit;
			bool	positive;
			bool	significant;
			int	part;
			int	target;
			int	mantissaLength;
			int	digitCount;
			int	firstSignificant;
			int	lastSignificant;
			int	separatorAt;
			int	textLength = str.Data != null ? str.Data.Length : 0;

			position = 1;
			while(position <= textLength && str.Data[position - 1] == ' ')
				position++;

			digitCount = 0;
			firstSignificant = -1;
			lastSignificant = -1;
			separatorAt = -1;

			// Digit ordinals are 1-based. separatorAt holds the number of digits before the
			// separator, and signs are ignored in this pass.
			for(index = position; index <= textLength; index++)
			{
				current = str.Data[index - 1];
				if( current == Elrevia.Vcl.Units.SysUtils.DecimalSeparator[0] )
				{
					separatorAt = digitCount;
				}
				else if( current >= '0' && current <= '9' )
				{
					digitCount++;
					if( current != '0' )
					{
						if( firstSignificant == -1 )
							firstSignificant = digitCount;
						if( firstSignificant != -1 )
							lastSignificant = digitCount;
					}
				}
			}

			if(separatorAt == -1)
				separatorAt = digitCount;
			result = 0;

			// Text without a nonzero digit becomes the single zero byte.
			if(lastSignificant == -1)
			{
				Array.Resize(ref number, 1);
				number[0] = 128;
			}
			else
			{
				// For example, "12.5" gives firstSignificant 1, lastSignificant 3, separatorAt 2,
				// exponent 0 and two pairs.
				if( separatorAt >= firstSignificant )
					exponent = (separatorAt - firstSignificant) / 2;
				else
					exponent = -((firstSignificant - separatorAt - 1) / 2) - 1;

				// The parity of the first significant digit relative to the separator decides
				// whether that digit starts a pair as tens or completes one alone.
				tensDigit = ((firstSignificant ^ separatorAt) % 2) != 0;
				mantissaLength = lastSignificant - firstSignificant + 2;
				if( !tensDigit )
					mantissaLength++;
				mantissaLength /= 2;

				positive = true;
				significant = false;
				if( position <= textLength )
				{
					current = str.Data[position - 1];
					if( current == '-' )
					{
						positive = false;
						position++;
					}
					else if( current == '+' )
					{
						positive = true;
						position++;
					}
					else if( current < '0' || current > '9' )
					{
						if( current != '+' && current != Elrevia.Vcl.Units.SysUtils.DecimalSeparator[0] )
							result = 1;
					}
				}
				
				if( positive )
				{
					Array.Resize(ref number, mantissaLength + 1);
					number[0] = (byte)(exponent + 128 + 65);
				}
				else
				{
					if( mantissaLength < 20 )
					{
						Array.Resize(ref number, mantissaLength + 2);
						number[mantissaLength + 1] = 102;
					}
					else
						Array.Resize(ref number, mantissaLength + 1);
				
					number[0] = (byte)~(exponent + 128 + 65);
				}
				
				target = 1;
				part = 1;
				number[1] = 0;

				// More than 20 pairs exceeds the format.
				if (mantissaLength > 20)
					result = 1;

				// Stops once the mantissa is filled, so zeros after the last significant digit are
				// not read.
				while(position <= textLength && result == 0 && target <= mantissaLength)
				{
					current = str.Data[position - 1];
					// Only the first separator is accepted; a second one falls through to the
					// error branch.
					if(part == 1 && current == Elrevia.Vcl.Units.SysUtils.DecimalSeparator[0])
					{
						part++;
					}
					else if(current >= '0' && current <= '9')
					{
						if(significant || current != '0')
						{
							significant = true;
							if(tensDigit)
							{
								number[target] = (byte)((current - '0') * 10);
							}
							else
							{
								number[target] = (byte)(number[target] + 1 + (current - '0'));
								++target;
							}
							tensDigit = !tensDigit;
						}
					}
					else
					{
						// A space ends the number; any other character marks it invalid.
						if(current == ' ')
							break;
						result = 1;
					}
					position++;
				}
				
				if( result != 0 )
				{
					throw new Exception(Elrevia.Vcl.Units.SysUtils.Format("'%s' is not a valid Oracle Number value", new object[] { str }));
				}

				if( !tensDigit )
					number[target] = (byte)(number[target] + 1);
				if( !positive )
				{
					for(index = 1; index <= mantissaLength; index++)
						number[index] = (byte)(102 - number[index]);
				}
			}
			return result;
		}

		/// <summary>
		/// Writes each pair as two decimal characters, pads or places the separator from the
		/// exponent, trims surplus zeros and prefixes a minus for negatives. For example, [193, 13,
		/// 51] gives "1250", then "12.50", then "12.5".
		/// </summary>
		[TMethod(4)]
		public static AnsiString ToString(NetPooledChannelReaderFactory Self, System.IntPtr err, [In] byte[] number, [In] AnsiString fmt)
		{
			int	index;
			int	zeroPairs;
			byte	length;
			string	text;
			byte[]	digits = new byte[31];

			length = (byte)((number != null ? number.Length : 0));

			// The special forms all print as "0".
			if(length == 1 && number[0] == 128)
			{
				text = "0";
			}
			else if(length == 2 && number[0] == 255 && number[0] == 101)
			{
				text = "0";
			}
			else if(length == 1 && number[0] == 0)
			{
				text = "0";
			}
			else
			{
				int	exponent;
				int	separatorPosition;
				string	pair;

				if((number[0] & 0x80) != 0)
				{
					digits[0] = (byte)((number[0] & ~0x80) - 'A');
					for(index = 1; index < length; index++)
						digits[index] = (byte)(number[index] - 1);
				}
				else
				{
					if(length - 1 != 20 || number[length - 1] == 'f')
						--length;

					digits[0] = (byte)((~number[0] & ~0x80) - 'A');
					for(index = 1; index < length; index++)
						digits[index] = (byte)(101 - number[index]);
				}
				
				exponent = (sbyte)(digits[0]);
				index = 1;
				zeroPairs = exponent + 1;
				text = "";

				while(index < length)
				{
					pair = Convert.ToString(digits[index]);
					if(pair.Length < 2)
						text = text + "0" + pair;
					else
						text = text + pair;
					index++;
					zeroPairs--;
				}

				// The 1-based position of the separator is the text length plus two characters for
				// each pair position that is not stored.
				separatorPosition = text.Length + (zeroPairs << 1) + 1;

				// A non-negative count means an integer, padded with "00" per pair.
				if(zeroPairs >= 0)
				{
					while(zeroPairs > 0)
					{
						text = text + "00";
						--zeroPairs;
					}
				}
				else if( separatorPosition > 1 )
				{
					text = text.Insert(separatorPosition - 1, Elrevia.Vcl.Units.SysUtils.DecimalSeparator);
				}
				else
				{
					// Values below 1 get leading zeros and then "0" plus the separator.
					while( separatorPosition < 1 )
					{
						text = "0" + text;
						separatorPosition++;
					}

					text = "0" + Elrevia.Vcl.Units.SysUtils.DecimalSeparator + text;

					separatorPosition = 2;
				}
				
				// Trims trailing zeros only when the separator lies inside the text, so "1200"
				// stays unchanged.
				if( text.Length > 1 )
				{
					if( separatorPosition < text.Length )
					{
						while( text[text.Length - 1] == '0' )
							text = text.Remove(text.Length - 1, 1);
					}
				}

				if( text.Length > 1 )
				{
					while( separatorPosition > 1 && text[0] == '0' )
						text = text.Remove(0, 1);
				}
				
				if((number[0] & 0x80) == 0)
					text = "-" + text;
			}
			return text;
		}

		/// <summary>
		/// Runs the OraNetUni.Units.OraNetUni type initializer before this class is used.
		/// </summary>
		static NetPooledChannelReader()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(OraNetUni.Units.OraNetUni).TypeHandle);
		}

		public NetPooledChannelReader(NativeObject Parent) : base(Parent)
		{
		}

		/// <summary>
		/// Reports whether the array is one of the special forms that the decoders test for first.
		/// </summary>
		private static bool IsZero([In] byte[] number)
		{
			int	length;
			bool	result;
			
			result = false;

			length = number != null ? number.Length : 0;
			if(length == 1 && number[0] == 128)
				result = true;
			else if(length == 2 && number[0] == 255 && number[0] == 101)
				result = true;
			else if(length == 1 && number[0] == 0)
				result = true;
			return result;
		}
	}
}
