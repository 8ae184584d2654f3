/*
 * Converts values between host forms and the server's binary wire format, reading from and writing
 * to a TPgSQLNet stream. WriteValue and ReadValue dispatch on a DataType code, refined by
 * SubDataType, to one writer or reader per type, and row values recurse through them once per
 * attribute. Numeric values travel as a count of base-10000 groups, a weight, a sign, a display
 * scale and then the groups. The *ToNumeric helpers fill a TPgNumeric in that layout, StripNumeric
 * trims it and WriteNumeric sends it, while ReadNumeric, ReadBCD and ReadFMTBCD decode it. Readers
 * write fixed-size results straight into the memory at Dest, or fill the object whose GC handle is
 * stored there; date and time code must follow the connection's FIntegerDateTimes setting, which
 * picks 64-bit tick counts or double seconds.
 */
namespace Devart.PgDac {
    [Elrevia.Delphi.TUnitNameAttribute("Devart.PgDac.PgClassesUni")]
    public partial class TPgBinaryConverter : TPgBufferConverter {
        /// <summary>
        /// Reads a four-byte float and stores it widened to a double. GetBytes and ToSingle both
        /// use host byte order, so the 32-bit pattern is reinterpreted unchanged. Only the widening
        /// changes the form, and the 8 bytes at Dest receive the double's bit pattern.
        /// </summary>
        [Elrevia.Delphi.TMethodAttribute(4u)]
        internal static void ReadSingle(TPgBinaryConverter.ConverterContext Self, TPgSQLNet Source, nint Dest) {
            int bits = Source.ReadInt32();
            double value = System.BitConverter.ToSingle(System.BitConverter.GetBytes(bits), 0);
            System.Runtime.InteropServices.Marshal.WriteInt64(Dest, System.BitConverter.DoubleToInt64Bits(value));
        }
        /// <summary>
        /// Decodes a wire numeric into a double at Dest. The header words are group count, signed
        /// weight, sign and display scale; the scale is read and ignored because a double has no
        /// fixed scale. Integer groups are multiplied by DecimalArray[weight - index] and
        /// fractional groups divided by DecimalArray[index]. Every partial result passes
        /// EnsureFinite, so a value beyond double range raises OverflowException instead of storing
        /// infinity.
        /// </summary>
        [Elrevia.Delphi.TMethodAttribute(4u)]
        internal static void ReadNumeric(TPgBinaryConverter.ConverterContext Self, TPgSQLNet Source, nint Dest) {
            int index;
            double value;
            int digitCount = Source.ReadWord();
            int weight = Source.ReadInt16();
            int digitsRead, fractionStart;
            int sign = Source.ReadWord();
            Source.ReadWord();
            value = 0d;
            // A group count of zero means the value is zero, and the sign word is then ignored.
            if (digitCount > 0) {
                index = 0;
                ushort digit;
                // Integer part: groups 0 up to weight, stopping early when the groups run out. For
                // 123.45 sent as groups [123, 4500] with weight 0, only 123 is taken here, scaled
                // by DecimalArray[0]. With a negative weight this loop is skipped entirely.
                if (index <= weight) {
                    do {
                        digit = Source.ReadWord();
                        value = EnsureFinite(value + (uint)digit * Devart.PgDac.Units.PgClassesUni.DecimalArray[weight - index]);
                        index = index + 1;
                    } while (index != digitCount && index <= weight);
                }
                // The remaining groups are fractional. Their place counter starts at -weight when
                // the first stored group already lies below the point, so weight -2 puts it at
                // place 2; otherwise it starts at 1, just after the integer groups. lastIndex is
                // the place of the final group. In the 123.45 example, place 1 holds 4500 and adds
                // 4500 / DecimalArray[1].
                if (index < digitCount) {
                    digitsRead = index;
                    if (weight < 0) {
                        fractionStart = -weight;
                    } else {
                        fractionStart = 1;
                    }
                    int lastIndex = digitCount - weight - 1;
                    index = fractionStart;
                    if (lastIndex >= index) {
                        lastIndex = lastIndex + 1;
                        do {
                            digit = Source.ReadWord();
                            // Groups at place 8 or deeper are still read, so the stream stays
                            // aligned, but they add nothing to the value.
                            if (index < 8) {
                                value = EnsureFinite(value + (uint)digit / Devart.PgDac.Units.PgClassesUni.DecimalArray[index]);
                            }
                            digitsRead = digitsRead + 1;
                            // Stops once every group in the count has been consumed; this guards
                            // the loop alongside its place bound.
                            if (digitsRead == digitCount) {
                                break;
                            }
                            index = index + 1;
                        } while (index != lastIndex);
                    }
                }
                // Any nonzero sign word counts as negative; the builders in this class emit 16384
                // for negatives and 0 otherwise.
                if (sign > 0) {
                    value = EnsureFinite(-value);
                }
            }
            // The double's bits are stored as a 64-bit integer and fill 8 bytes at Dest.
            System.Runtime.InteropServices.Marshal.WriteInt64(Dest, System.BitConverter.DoubleToInt64Bits(value));
        }
        /// <summary>
        /// Parses a decimal string, with an optional sign, fraction and exponent, into base-10000
        /// groups in Numeric. Either '.' or the current DecimalSeparator marks the fraction.
        /// Malformed input, including null, empty or all-space text, ends in ThrowInvalidNumeric,
        /// which raises EConvertError quoting the whole input.
        /// </summary>
        [Elrevia.Delphi.TMethodAttribute(4u)]
        internal static void StringToNumeric(TPgBinaryConverter.ConverterContext Self, [System.Runtime.InteropServices.In] string Value, ref TPgNumeric Numeric) {
            // Value and a 1-based Position travel together by reference into the range and error
            // helpers, so every character access uses Position - 1.
            PgStringValueHolder holder;
            holder.Value = Value;
            int position, groupCount, groupIndex;
            bool inFraction;
            // Holds one decimal digit per byte. Four leading zero bytes are reserved so the first
            // group can be left-padded by starting to read at an earlier index.
            byte[] digits = new byte[1008];
            holder.Position = 1;
            // Skips leading spaces; only the space character counts.
            while (holder.Position <= (holder.Value?.Length ?? 0) && holder.Value[holder.Position - 1] == ' ') {
                holder.Position = holder.Position + 1;
            }
            // A character must remain for the sign test, so an empty or all-space string fails
            // here.
            EnsureInNumericRange(ref holder);
            Numeric.Sign = 0;
            switch (holder.Value[holder.Position - 1]) {
            case '+':
                holder.Position = holder.Position + 1;
                break;
            case '-':
                // 16384 is the sign word for a negative value; positive values keep 0.
                Numeric.Sign = 16384;
                holder.Position = holder.Position + 1;
                break;
            }
            EnsureInNumericRange(ref holder);
            inFraction = false;
            // A leading point, as in ".5", switches straight into fraction mode.
            if (holder.Value[holder.Position - 1] == '.' || Elrevia.Delphi.Units.System.CompareStr(Elrevia.Delphi.Units.System.CharToString(holder.Value[holder.Position - 1]), Elrevia.Vcl.Units.SysUtils.DecimalSeparator) == 0) {
                inFraction = true;
                holder.Position = holder.Position + 1;
            }
            EnsureInNumericRange(ref holder);
            // After the sign and an optional point a digit must follow, so "+", "-." or "." alone
            // are rejected.
            if (!IsDigit(holder.Value[holder.Position - 1])) {
                ThrowInvalidNumeric(ref holder);
            }
            digits[0] = 0;
            digits[1] = 0;
            digits[2] = 0;
            digits[3] = 0;
            // position indexes the digit buffer and starts after the four reserved zeros.
            position = 4;
            int intDigits;
            int scale;
            // intDigits ends as the number of integer digits minus one, the power of ten of the
            // leading digit: "123" leaves 2, ".05" leaves -1. scale counts the fraction digits.
            intDigits = -1;
            scale = 0;
            // Reads digits and at most one decimal point. A second point throws, and any other
            // character ends the mantissa.
            while (holder.Position <= (holder.Value?.Length ?? 0)) {
                if (IsDigit(holder.Value[holder.Position - 1])) {
                    digits[position] = (byte)(holder.Value[holder.Position - 1] - 48);
                    position++;
                    holder.Position = holder.Position + 1;
                    if (inFraction) {
                        scale++;
                    } else {
                        intDigits++;
                    }
                } else {
                    if (holder.Value[holder.Position - 1] != '.' && Elrevia.Delphi.Units.System.CompareStr(Elrevia.Delphi.Units.System.CharToString(holder.Value[holder.Position - 1]), Elrevia.Vcl.Units.SysUtils.DecimalSeparator) != 0) {
                        break;
                    }
                    if (inFraction) {
                        ThrowInvalidNumeric(ref holder);
                    }
                    inFraction = true;
                    holder.Position = holder.Position + 1;
                }
            }
            // digitTotal is the number of stored digits. The three zero bytes after them cover the
            // last group, which may read up to three places past the final digit.
            int digitTotal = position - 4;
            digits[position] = 0;
            digits[position + 1] = 0;
            digits[position + 2] = 0;
            // Optional exponent: e or E, an optional sign, then digits. The exponent moves the
            // point: it is added to intDigits and subtracted from scale, which never drops below
            // zero. For "1e5", intDigits becomes 5 and scale stays 0.
            if (holder.Position <= (holder.Value?.Length ?? 0) && (holder.Value[holder.Position - 1] == 'e' || holder.Value[holder.Position - 1] == 'E')) {
                holder.Position = holder.Position + 1;
                position = holder.Position;
                if (position <= (holder.Value?.Length ?? 0) && (holder.Value[position - 1] == '+' || holder.Value[position - 1] == '-')) {
                    position++;
                }
                while (position <= (holder.Value?.Length ?? 0) && IsDigit(holder.Value[position - 1])) {
                    position++;
                }
                // Nothing at all followed the e, so the text is rejected.
                if (position == holder.Position) {
                    ThrowInvalidNumeric(ref holder);
                }
                int exponent = Elrevia.Vcl.Units.SysUtils.StrToInt(Elrevia.Delphi.Units.System.Copy(holder.Value, holder.Position, position - holder.Position));
                holder.Position = position;
                intDigits += exponent;
                scale -= exponent;
                if (scale < 0) {
                    scale = 0;
                }
            }
            // Only spaces may follow the number; any other character throws.
            while (holder.Position <= (holder.Value?.Length ?? 0)) {
                if (holder.Value[holder.Position - 1] != ' ') {
                    ThrowInvalidNumeric(ref holder);
                }
                holder.Position = holder.Position + 1;
            }
            int padding;
            // Weight is the group index of the leading digit, floor(intDigits / 4). Negative
            // intDigits takes its own formula because integer division truncates toward zero.
            // "123" gives intDigits 2 and weight 0; "1e5" gives 5 and weight 1; ".05" gives -1 and
            // weight -1; "1e-5" gives -5 and weight -2.
            if (intDigits >= 0) {
                Numeric.Weight = (intDigits + 1 + 4 - 1) / 4 - 1;
            } else {
                Numeric.Weight = -((-intDigits - 1) / 4 + 1);
            }
            // padding, always 0 to 3, is the number of zeros placed before the first digit so it
            // lands at its place in the leading group. Starting at 4 - padding reads those zeros
            // from the reserved bytes. For "123.45": intDigits 2, weight 0, padding 4 - 3 = 1,
            // digitTotal 5, groupCount (5 + 1 + 3) / 4 = 2. The groups are digits[3..6] = 0,1,2,3,
            // giving 123, and digits[7..10] = 4,5,0,0, giving 4500.
            padding = (Numeric.Weight + 1 << 2) - (intDigits + 1);
            groupCount = (digitTotal + padding + 4 - 1) / 4;
            Numeric.NDigits = groupCount;
            // DScale keeps the number of fraction digits after any exponent shift.
            Numeric.DScale = scale;
            Numeric.StartPos = 0;
            position = 4 - padding;
            groupIndex = 0;
            if (groupCount > 0) {
                do {
                    // Packs four decimal digits, most significant first, into one group. Zero
                    // groups at either end are left in place for StripNumeric to remove.
                    Numeric.Digits[groupIndex] = (ushort)(((digits[position] * 10 + digits[position + 1]) * 10 + digits[position + 2]) * 10 + digits[position + 3]);
                    position += 4;
                    groupIndex++;
                    groupCount--;
                } while (groupCount > 0);
            }
        }
        /// <summary>
        /// Splits a 64-bit integer into base-10000 groups with weight count - 1 and scale 0. Groups
        /// come out least significant first through repeated % and / 10000 and are then reversed in
        /// place. 123456789 yields 6789, 2345, 1, reversed to 1, 2345, 6789 with weight 2. Zero
        /// yields a single 0 group with weight 0.
        /// </summary>
        [Elrevia.Delphi.TMethodAttribute(4u)]
        internal static void IntToNumeric(TPgBinaryConverter.ConverterContext Self, long Value, ref TPgNumeric Numeric) {
            int count, index;
            if (Value < 0L) {
                Numeric.Sign = 16384;
                Value = -Value;
            } else {
                Numeric.Sign = 0;
            }
            count = 0;
            ushort group;
            while (Value != 0L) {
                group = (ushort)(Value % 10000L);
                Numeric.Digits[count] = group;
                Value /= 10000L;
                count++;
            }
            if (count == 0) {
                Numeric.Digits[count] = 0;
                count++;
            }
            int first, lastSwap;
            first = 0;
            // Swaps position i with count - 1 - i for the first count / 2 positions; the middle
            // group of an odd count stays put.
            lastSwap = count / 2 - 1;
            index = first;
            if (lastSwap >= index) {
                lastSwap++;
                do {
                    group = Numeric.Digits[index];
                    Numeric.Digits[index] = Numeric.Digits[count - index - 1];
                    Numeric.Digits[count - index - 1] = group;
                    index++;
                } while (index != lastSwap);
            }
            Numeric.NDigits = count;
            Numeric.DScale = 0;
            Numeric.StartPos = 0;
            Numeric.Weight = count - 1;
        }
        /// <summary>
        /// Formats the double as text and parses that back. StringToNumeric takes either '.' or
        /// DecimalSeparator and an e exponent, so those forms in the text are handled.
        /// </summary>
        [Elrevia.Delphi.TMethodAttribute(4u)]
        internal static void DoubleToNumeric(TPgBinaryConverter.ConverterContext Self, double Value, ref TPgNumeric Numeric) {
            string text = Elrevia.Vcl.Units.SysUtils.FloatToStr(Value);
            StringToNumeric(Self, text, ref Numeric);
        }
        /// <summary>
        /// Converts a packed BCD into groups aligned on the decimal point. The low six bits of
        /// SignSpecialPlaces hold the number of fraction digits, so intDigits is Precision minus
        /// that. Digits are nibbles, two per byte with the high nibble first; each is weighted by
        /// DecMultiplier at its place inside its group, and a group is stored when the place
        /// reaches 0. Integer groups end exactly at the point, and a final short fraction group is
        /// flushed with its lower places left zero.
        /// </summary>
        [Elrevia.Delphi.TMethodAttribute(4u)]
        internal static void BcdToNumeric(TPgBinaryConverter.ConverterContext Self, Elrevia.Vcl.TBcd BCD, ref TPgNumeric Numeric) {
            BCD.CloneFraction();
            if (Elrevia.Vcl.Units.FMTBcd.IsBcdNegative(BCD)) {
                Numeric.Sign = 16384;
            } else {
                Numeric.Sign = 0;
            }
            int index, groupIndex;
            byte nibble;
            ushort group;
            int groupPos;
            int intDigits = BCD.Precision - (int)(BCD.SignSpecialPlaces & 63);
            Numeric.NDigits = 0;
            Numeric.DScale = 0;
            Numeric.StartPos = 0;
            index = 0;
            groupIndex = 0;
            group = 0;
            if (index < intDigits) {
                do {
                    nibble = BCD[index >> 1];
                    if ((index & 1) == 0) {
                        nibble >>= 4;
                    } else {
                        nibble = (byte)(nibble & 15u);
                    }
                    index++;
                    // After the increment, (intDigits - index) & 3 is the number of digits still
                    // left before the point, modulo 4, so the last integer digit always closes a
                    // group. For intDigits 5 the places run 0, 3, 2, 1, 0: a one-digit leading
                    // group, then a full group.
                    groupPos = intDigits - index & 3;
                    group = (ushort)(group + nibble * DecimalMultipliers.DecMultiplier[groupPos]);
                    if (groupPos == 0) {
                        Numeric.Digits[groupIndex] = group;
                        Numeric.NDigits = Numeric.NDigits + 1;
                        groupIndex++;
                        group = 0;
                    }
                } while (index < intDigits);
            }
            // With no integer digits a single 0 group is added, so the weight formula below still
            // counts one integer group.
            if (index == 0) {
                Numeric.Digits[groupIndex] = 0;
                Numeric.NDigits = Numeric.NDigits + 1;
                groupIndex++;
            }
            while (index < BCD.Precision) {
                nibble = BCD[index >> 1];
                if ((index & 1) == 0) {
                    nibble >>= 4;
                } else {
                    nibble = (byte)(nibble & 15u);
                }
                // Fraction places count down 3, 2, 1, 0 from the point. They are computed before
                // the increment, so the first fraction digit takes place 3.
                groupPos = intDigits - index + 3 & 3;
                index++;
                group = (ushort)(group + nibble * DecimalMultipliers.DecMultiplier[groupPos]);
                Numeric.DScale = Numeric.DScale + 1;
                if (groupPos == 0 || index == BCD.Precision) {
                    Numeric.Digits[groupIndex] = group;
                    Numeric.NDigits = Numeric.NDigits + 1;
                    groupIndex++;
                    group = 0;
                }
            }
            // Weight is the group count, minus the fraction groups (DScale rounded up to whole
            // groups), minus one. 12345.678 gives three groups with DScale 3, so weight is 3 - 1 -
            // 1 = 1. 0.5 gives groups [0] and one fraction group, so weight is 2 - 1 - 1 = 0.
            Numeric.Weight = Numeric.NDigits - (Numeric.DScale + 3) / 4 - 1;
        }
        /// <summary>
        /// Removes leading and trailing zero groups without moving the array. StartPos advances
        /// past leading zeros and Weight drops by one for each, since every removed leading group
        /// was the most significant. Trailing zeros only shrink NDigits, and DScale is left as it
        /// is. If every group was zero, sign and weight reset to 0 so zero has a single encoding;
        /// IntToNumeric(0) would otherwise leave weight -1.
        /// </summary>
        [Elrevia.Delphi.TMethodAttribute(4u)]
        internal static void StripNumeric(TPgBinaryConverter.ConverterContext Self, ref TPgNumeric Numeric) {
            int index, skipped;
            index = Numeric.StartPos;
            while (index < Numeric.StartPos + Numeric.NDigits && Numeric.Digits[index] == 0) {
                index++;
            }
            skipped = index - Numeric.StartPos;
            Numeric.Weight = Numeric.Weight - skipped;
            Numeric.NDigits = Numeric.NDigits - skipped;
            Numeric.StartPos = index;
            index = Numeric.StartPos + Numeric.NDigits - 1;
            while (index >= Numeric.StartPos && Numeric.Digits[index] == 0) {
                index--;
            }
            Numeric.NDigits = index - Numeric.StartPos + 1;
            if (Numeric.NDigits == 0) {
                Numeric.Sign = 0;
                Numeric.Weight = 0;
            }
        }
        /// <summary>
        /// Writes one value together with its length. Null or Empty values, and DataType 32 always,
        /// are sent as -1 in place of a length with no payload. Codes 105, 114 and 113 are first
        /// folded into base codes 5, 7 and 8, with the original kept in SubDataType, so the shared
        /// writers can still choose the numeric or time-zone form. Everything else is written
        /// inside a size block that is closed in finally even when a writer throws; a DataType with
        /// no case leaves the block empty.
        /// </summary>
        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static void WriteValue(TPgBinaryConverter.ConverterContext Self, [Elrevia.Vcl.Variant] object Value, TPgSQLNet Dest, ushort DataType, ushort SubDataType, Devart.Dac.TObjectType ObjectType, TPgSQLConnection Connection) {
            if (Elrevia.Vcl.Units.Variants.VarIsNull(Value) || Elrevia.Vcl.Units.Variants.VarIsEmpty(Value) || DataType == 32) {
                Dest.WriteInt32(-1);
            } else {
                switch (DataType) {
                    case 105:
                        DataType = 5;
                        SubDataType = 105;
                        break;
                    case 114:
                        DataType = 7;
                        SubDataType = 114;
                        break;
                    case 113:
                        DataType = 8;
                        SubDataType = 113;
                        break;
                }
                Dest.EnterSizeBlock();
                try {
                    switch (DataType) {
                        case 3:
                            WriteSmallInt(Self, Value, Dest);
                            break;
                        case 4:
                            // SubDataType 107 sends an Integer column as an OID through VarToOID
                            // instead of as a plain integer.
                            if (SubDataType == 107) {
                                WriteOID(Self, Value, Dest);
                            } else {
                                WriteInteger(Self, Value, Dest);
                            }
                            break;
                        case 11:
                            WriteBigInt(Self, Value, Dest);
                            break;
                        case 5:
                        case 27:
                        case 28:
                            // Codes 5, 27 and 28 share one choice driven only by SubDataType: a
                            // numeric for 105, a four-byte float for 106 and an eight-byte double
                            // otherwise.
                            if (SubDataType == 105) {
                                WriteNumeric(Self, Value, Dest);
                            } else if (SubDataType == 106) {
                                WriteSingle(Self, Value, Dest);
                            } else {
                                WriteDouble(Self, Value, Dest);
                            }
                            break;
                        case 12:
                            WriteCurrency(Self, Value, Dest, Connection);
                            break;
                        case 10:
                            WriteBoolean(Self, Value, Dest);
                            break;
                        case 1:
                        case 13:
                        case 14:
                        case 20:
                            // FUseUnicode decides whether string variants go out as UTF-8 or as
                            // ANSI bytes.
                            WriteString(Self, Value, Dest, Connection.FUseUnicode);
                            break;
                        case 25:
                        case 26:
                        case 30:
                            WriteWideString(Self, Value, Dest, Connection.FUseUnicode);
                            break;
                        case 6:
                        case 109:
                            WriteDate(Self, Value, Dest);
                            break;
                        case 7:
                        case 110:
                            // The time-zone flag comes from SubDataType, set by the caller or by
                            // the folding above.
                            WriteTime(Self, Value, Dest, Connection.FIntegerDateTimes, SubDataType == 114);
                            break;
                        case 8:
                        case 111:
                            WriteTimeStamp(Self, Value, Dest, Connection.FIntegerDateTimes, SubDataType == 113);
                            break;
                        case 112:
                            WriteInterval(Self, Value, Dest, Connection.FIntegerDateTimes);
                            break;
                        case 108:
                            WriteOID(Self, Value, Dest);
                            break;
                        case 29:
                            WriteGuid(Self, Value, Dest);
                            break;
                        case 115:
                        case 116:
                        case 117:
                        case 118:
                        case 119:
                        case 120:
                            WritePgGeometric(Self, Value, Dest, DataType);
                            break;
                        case 15:
                            WritePgRow(Self, Value, Dest, ObjectType, Connection);
                            break;
                    }
                } finally {
                    Dest.LeaveSizeBlock(false);
                }
            }
        }
        /// <summary>
        /// Narrows the converted variant to short before writing two bytes.
        /// </summary>
        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static void WriteSmallInt(TPgBinaryConverter.ConverterContext Self, [Elrevia.Vcl.Variant] object Value, TPgSQLNet Dest) {
            Dest.WriteInt16((short)Elrevia.Vcl.VariantHelper.op_Implicit(Value));
        }
        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static void WriteInteger(TPgBinaryConverter.ConverterContext Self, [Elrevia.Vcl.Variant] object Value, TPgSQLNet Dest) {
            Dest.WriteInt32(Elrevia.Vcl.VariantHelper.op_Implicit(Value));
        }
        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static void WriteBigInt(TPgBinaryConverter.ConverterContext Self, [Elrevia.Vcl.Variant] object Value, TPgSQLNet Dest) {
            Dest.WriteInt64(Elrevia.Vcl.VariantHelper.op_Implicit(Value));
        }
        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static void WriteDouble(TPgBinaryConverter.ConverterContext Self, [Elrevia.Vcl.Variant] object Value, TPgSQLNet Dest) {
            Dest.WriteDouble(Elrevia.Vcl.VariantHelper.op_Implicit(Value));
        }
        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static void WriteSingle(TPgBinaryConverter.ConverterContext Self, [Elrevia.Vcl.Variant] object Value, TPgSQLNet Dest) {
            Dest.WriteSingle(Elrevia.Vcl.VariantHelper.op_Implicit(Value));
        }
        /// <summary>
        /// Builds a TPgNumeric from the variant and writes it. Variant type codes 2, 3, 16, 17 and
        /// 18 go through IntToNumeric, 4 and 5 through a double, 6 through the text from CurrToStr,
        /// and 19 and 20 through a long. Strings and FMTBcd variants are handled after the switch;
        /// any other variant raises the cannot-convert error. StripNumeric always runs first, so
        /// the count and weight sent describe the trimmed groups.
        /// </summary>
        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static void WriteNumeric(TPgBinaryConverter.ConverterContext Self, [Elrevia.Vcl.Variant] object Value, TPgSQLNet Dest) {
            TPgNumeric numeric = default;
            numeric.__Initialize__();
            int lastIndex, index;
            bool converted = true;
            int varType = Elrevia.Vcl.Units.Variants.VarType(Value);
            switch (varType) {
                case 2:
                case 3:
                case 16:
                case 17:
                case 18:
                    IntToNumeric(Self, Elrevia.Vcl.VariantHelper.op_Implicit(Value), ref numeric);
                    break;
                case 4:
                case 5:
                {
                    double doubleValue = Elrevia.Vcl.VariantHelper.op_Implicit(Value);
                    DoubleToNumeric(Self, doubleValue, ref numeric);
                } break;
                case 6:
                    StringToNumeric(Self, Elrevia.Vcl.Units.SysUtils.CurrToStr(Elrevia.Vcl.VariantHelper.op_Implicit(Value)), ref numeric);
                    break;
                case 19:
                case 20:
                {
                    long int64Value = Elrevia.Vcl.VariantHelper.op_Implicit(Value);
                    IntToNumeric(Self, int64Value, ref numeric);
                } break;
                default:
                    converted = false;
                    break;
            }
            if (!converted) {
                if (Elrevia.Vcl.Units.Variants.VarIsStr(Value)) {
                    StringToNumeric(Self, Elrevia.Vcl.VariantHelper.op_Implicit(Value), ref numeric);
                } else if (Elrevia.Vcl.Units.Variants.VarType(Value) == Elrevia.Vcl.Units.FMTBcd.VarFMTBcd()) {
                    BcdToNumeric(Self, Elrevia.Vcl.Units.FMTBcd.VarToBcd(Value), ref numeric);
                } else {
                    throw new System.Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(Devart.Dac.Units.DAConsts), "Devart.Dac.DAConsts:SCannotConvertType"));
                }
            }
            StripNumeric(Self, ref numeric);
            // Header order matches what ReadNumeric expects: group count, weight, sign, display
            // scale, then NDigits groups starting at StartPos.
            Dest.WriteWord((ushort)numeric.NDigits);
            Dest.WriteInt16((short)numeric.Weight);
            Dest.WriteWord((ushort)numeric.Sign);
            Dest.WriteWord((ushort)numeric.DScale);
            int first;
            first = numeric.StartPos;
            lastIndex = numeric.StartPos + numeric.NDigits - 1;
            index = first;
            if (lastIndex >= index) {
                lastIndex = lastIndex + 1;
                do {
                    Dest.WriteWord(numeric.Digits[index]);
                    index = index + 1;
                } while (index != lastIndex);
            }
        }
        /// <summary>
        /// Sends the amount as whole hundredths, so 12.34 goes out as 1234. Servers at version 8.3
        /// or later get 64 bits and older ones 32 bits, the same test ReadCurrency uses to decode.
        /// </summary>
        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static void WriteCurrency(TPgBinaryConverter.ConverterContext Self, [Elrevia.Vcl.Variant] object Value, TPgSQLNet Dest, TPgSQLConnection Connection) {
            Elrevia.Delphi.Currency amount = Elrevia.Vcl.VariantHelper.op_Implicit(Value);
            if (Connection.VersionIsEqualOrHigher(8, 3)) {
                Dest.WriteInt64(Elrevia.Delphi.Currency.op_Round(amount * (Elrevia.Delphi.Currency) 100));
            } else {
                Dest.WriteInt32((int)Elrevia.Delphi.Currency.op_Round(amount * (Elrevia.Delphi.Currency) 100));
            }
        }
        /// <summary>
        /// Sends one byte: 1 for true, 0 for false.
        /// </summary>
        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static void WriteBoolean(TPgBinaryConverter.ConverterContext Self, [Elrevia.Vcl.Variant] object Value, TPgSQLNet Dest) {
            bool flag = Elrevia.Vcl.VariantHelper.op_Implicit(Value);
            Dest.WriteByte(flag ? (byte)1 : (byte)0);
        }
        /// <summary>
        /// Writes text as bytes. A variant of type 12 must hold a TBlob, or the cannot-convert
        /// error is raised. A Unicode blob is sent as its AsAnsiString; any other blob is streamed
        /// piece by piece without re-encoding, each piece's data starting right after its
        /// TPieceHeader and running Used bytes. String variants, and anything VarToStr can render,
        /// are sent as UTF-8 when UseUnicode is set and as ANSI bytes otherwise.
        /// </summary>
        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static unsafe void WriteString(TPgBinaryConverter.ConverterContext Self, [Elrevia.Vcl.Variant] object Value, TPgSQLNet Dest, bool UseUnicode) {
            Elrevia.Delphi.AnsiString bytes;
            int varType = Elrevia.Vcl.Units.Variants.VarType(Value);
            if (varType == 12) {
                Devart.Dac.TBlob blob;
                object source;
                source = Value;
                if (!Devart.Dac.Units.MemUtils.IsClass(source, Devart.Dac.TBlob.BlobFactory.Instance)) {
                    throw new System.Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(Devart.Dac.Units.DAConsts), "Devart.Dac.DAConsts:SCannotConvertType"));
                }
                blob = source as Devart.Dac.TBlob;
                if (blob.IsUnicode) {
                    bytes = blob.AsAnsiString;
                    Dest.WriteBytes(bytes.Data, 0, (bytes.Data?.Length ?? 0));
                } else {
                    Devart.Dac.PPieceHeader piece = blob.FirstPiece();
                    // The chain of pieces ends at a zero pointer.
                    for (; (nint)piece != (nint)System.IntPtr.Zero; piece = piece.Next) {
                        nint pieceData = Devart.Dac.Units.MemUtils.PtrOffset((nint)piece, sizeof(Devart.Dac.TPieceHeader));
                        Dest.WriteBytes(pieceData, 0, piece.Used);
                    }
                }
            } else {
                if (Elrevia.Vcl.Units.Variants.VarIsStr(Value)) {
                    if (UseUnicode) {
                        bytes = Devart.Dac.Units.CRFunctions.Utf8Encode(Elrevia.Vcl.VariantHelper.op_Implicit(Value));
                    } else {
                        bytes = Elrevia.Vcl.VariantHelper.op_Implicit(Value);
                    }
                } else if (UseUnicode) {
                    bytes = Devart.Dac.Units.CRFunctions.Utf8Encode(Elrevia.Vcl.Units.Variants.VarToStr(Value));
                } else {
                    bytes.Data = Elrevia.Delphi.Units.System.StringToAnsi(Elrevia.Vcl.Units.Variants.VarToStr(Value));
                }
                Dest.WriteBytes(bytes.Data, 0, (bytes.Data?.Length ?? 0));
            }
        }
        /// <summary>
        /// Follows the same pattern as WriteString, but blob handling is reversed. A non-Unicode
        /// blob is UTF-8 encoded from AsWideString. A Unicode blob's pieces each hold Used / 2
        /// UTF-16 characters, and each piece is decoded and UTF-8 encoded separately before it is
        /// written.
        /// </summary>
        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static unsafe void WriteWideString(TPgBinaryConverter.ConverterContext Self, [Elrevia.Vcl.Variant] object Value, TPgSQLNet Dest, bool UseUnicode) {
            int length;
            Elrevia.Delphi.AnsiString bytes;
            char[] chars = null;
            int varType = Elrevia.Vcl.Units.Variants.VarType(Value);
            if (varType == 12) {
                Devart.Dac.TBlob blob;
                object source;
                source = Value;
                if (!Devart.Dac.Units.MemUtils.IsClass(source, Devart.Dac.TBlob.BlobFactory.Instance)) {
                    throw new System.Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(Devart.Dac.Units.DAConsts), "Devart.Dac.DAConsts:SCannotConvertType"));
                }
                blob = source as Devart.Dac.TBlob;
                if (!blob.IsUnicode) {
                    bytes = Devart.Dac.Units.CRFunctions.Utf8Encode(blob.AsWideString);
                    Dest.WriteBytes(bytes.Data, 0, (bytes.Data?.Length ?? 0));
                } else {
                    Devart.Dac.PPieceHeader piece = blob.FirstPiece();
                    for (; (nint)piece != (nint)System.IntPtr.Zero; piece = piece.Next) {
                        nint pieceData = Devart.Dac.Units.MemUtils.PtrOffset((nint)piece, sizeof(Devart.Dac.TPieceHeader));
                        int charCount = piece.Used / 2;
                        char[] resized = new char[charCount < 0 ? 0 : charCount];
                        if (charCount > 0 && chars != null) {
                            int copyCount = chars.Length > charCount ? charCount : chars.Length;
                            if (copyCount > 0) {
                                System.Array.Copy(chars, resized, copyCount);
                            }
                        }
                        chars = resized;
                        System.Runtime.InteropServices.Marshal.Copy(pieceData, chars, 0, piece.Used / 2);
                        byte[] utf8 = System.Text.Encoding.UTF8.GetBytes(Elrevia.Delphi.Units.System.CharArrayToString(chars));
                        length = ((utf8?.Length ?? 0));
                        // A piece that encodes to no bytes adds nothing to the stream.
                        if (length > 0) {
                            Dest.WriteBytes(utf8, 0, length);
                        }
                    }
                }
            } else {
                if (Elrevia.Vcl.Units.Variants.VarIsStr(Value)) {
                    if (UseUnicode) {
                        bytes = Devart.Dac.Units.CRFunctions.Utf8Encode(Elrevia.Vcl.VariantHelper.op_Implicit(Value));
                    } else {
                        bytes = Elrevia.Vcl.VariantHelper.op_Implicit(Value);
                    }
                } else if (UseUnicode) {
                    bytes = Devart.Dac.Units.CRFunctions.Utf8Encode(Elrevia.Vcl.Units.Variants.VarToStr(Value));
                } else {
                    bytes.Data = Elrevia.Delphi.Units.System.StringToAnsi(Elrevia.Vcl.Units.Variants.VarToStr(Value));
                }
                Dest.WriteBytes(bytes.Data, 0, (bytes.Data?.Length ?? 0));
            }
        }
        /// <summary>
        /// VarToOID fills the integer, which is sent as four bytes.
        /// </summary>
        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static void WriteOID(TPgBinaryConverter.ConverterContext Self, [Elrevia.Vcl.Variant] object Value, TPgSQLNet Dest) {
            int oid = default;
            TPgBufferConverter.VarToOID(Self, Value, ref oid);
            Dest.WriteInt32(oid);
        }
        /// <summary>
        /// VarToPgDate returns a shared object and whether this call owns it. The object is freed
        /// in finally only when owned, so a borrowed object stays alive. Only its Days count is
        /// sent.
        /// </summary>
        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static void WriteDate(TPgBinaryConverter.ConverterContext Self, [Elrevia.Vcl.Variant] object Value, TPgSQLNet Dest) {
            TCustomPgTimeStamp timeStamp;
            Devart.Dac.TSharedObject sharedObject = default;
            bool ownsObject = default;
            TPgBufferConverter.VarToPgDate(Self, Value, ref sharedObject, ref ownsObject);
            try {
                timeStamp = (object) sharedObject as TCustomPgTimeStamp;
                Dest.WriteInt32(timeStamp.Days);
            } finally {
                if (ownsObject) {
                    sharedObject.Free();
                }
            }
        }
        /// <summary>
        /// Integer mode sends Ticks unchanged; float mode sends Ticks / 1e6 as double seconds. With
        /// a time zone the offset is sent negated, and ReadPgTime negates it back.
        /// </summary>
        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static void WriteTime(TPgBinaryConverter.ConverterContext Self, [Elrevia.Vcl.Variant] object Value, TPgSQLNet Dest, bool IntegerDateTimes, bool WithTimeZone) {
            TCustomPgTimeStamp timeStamp;
            Devart.Dac.TSharedObject sharedObject = default;
            bool ownsObject = default;
            TPgBufferConverter.VarToPgTime(Self, Value, WithTimeZone, ref sharedObject, ref ownsObject);
            try {
                timeStamp = (object) sharedObject as TCustomPgTimeStamp;
                if (IntegerDateTimes) {
                    Dest.WriteInt64(timeStamp.Ticks);
                } else {
                    Dest.WriteDouble(EnsureFinite(EnsureFinite(timeStamp.Ticks) / 1e+06));
                }
                if (WithTimeZone) {
                    Dest.WriteInt32(-timeStamp.TimeZoneOffset);
                }
            } finally {
                if (ownsObject) {
                    sharedObject.Free();
                }
            }
        }
        /// <summary>
        /// Sends days and in-day ticks as one count: days * 86400000000 + ticks in integer mode, or
        /// days * 86400 + ticks / 1e6 seconds in float mode. Since 86400000000 is 86400 × 1e6, both
        /// forms describe the same instant. Ticks equal to long.MaxValue or long.MinValue mark the
        /// infinite timestamps; they are sent as those values or as double infinities and skip the
        /// time-zone shift. Days 1 with ticks 5 gives 86400000005 in integer mode.
        /// </summary>
        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static void WriteTimeStamp(TPgBinaryConverter.ConverterContext Self, [Elrevia.Vcl.Variant] object Value, TPgSQLNet Dest, bool IntegerDateTimes, bool WithTimeZone) {
            TCustomPgTimeStamp timeStamp;
            Devart.Dac.TSharedObject sharedObject = default;
            bool ownsObject = default;
            TPgBufferConverter.VarToPgTimeStamp(Self, Value, ref sharedObject, ref ownsObject);
            try {
                timeStamp = (object) sharedObject as TCustomPgTimeStamp;
                int days;
                long ticks;
                days = timeStamp.Days;
                ticks = timeStamp.Ticks;
                // Time-zone values are converted from local time to UTC before encoding, and the
                // read side converts them back.
                if (WithTimeZone && ticks != long.MaxValue && ticks != long.MinValue) {
                    Devart.PgDac.Units.PgObjectsUni.LocalTimeToUTCTime(ref days, ref ticks);
                }
                if (IntegerDateTimes) {
                    if (ticks == long.MaxValue || ticks == long.MinValue) {
                        Dest.WriteInt64(ticks);
                    } else {
                        Dest.WriteInt64(days * 86400000000L + ticks);
                    }
                } else if (ticks == long.MaxValue) {
                    Dest.WriteDouble(double.PositiveInfinity);
                } else if (ticks == long.MinValue) {
                    Dest.WriteDouble(double.NegativeInfinity);
                } else {
                    Dest.WriteDouble(EnsureFinite(days * 86400d + EnsureFinite(ticks) / 1e+06));
                }
            } finally {
                if (ownsObject) {
                    sharedObject.Free();
                }
            }
        }
        /// <summary>
        /// The wire order is time part, days, months, the order ReadPgInterval reads. In integer
        /// mode SecondsFull is scaled by 1e6 and rounded; the checked cast throws OverflowException
        /// when the product leaves the long range.
        /// </summary>
        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static void WriteInterval(TPgBinaryConverter.ConverterContext Self, [Elrevia.Vcl.Variant] object Value, TPgSQLNet Dest, bool IntegerDateTimes) {
            TPgInterval interval;
            Devart.Dac.TSharedObject sharedObject = default;
            bool ownsObject = default;
            TPgBufferConverter.VarToPgInterval(Self, Value, ref sharedObject, ref ownsObject);
            try {
                interval = (object) sharedObject as TPgInterval;
                if (IntegerDateTimes) {
                    Dest.WriteInt64(checked((long)System.Math.Round(interval.SecondsFull * 1e+06)));
                } else {
                    Dest.WriteDouble(interval.SecondsFull);
                }
                Dest.WriteInt32(interval.Days);
                Dest.WriteInt32(interval.MonthsFull);
            } finally {
                if (ownsObject) {
                    sharedObject.Free();
                }
            }
        }
        /// <summary>
        /// Converts the variant to an AnsiString and sends its bytes unchanged.
        /// </summary>
        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static void WriteGuid(TPgBinaryConverter.ConverterContext Self, [Elrevia.Vcl.Variant] object Value, TPgSQLNet Dest) {
            Elrevia.Delphi.AnsiString bytes = Elrevia.Vcl.VariantHelper.op_Implicit(Value);
            Dest.WriteBytes(bytes.Data, 0, (bytes.Data?.Length ?? 0));
        }
        /// <summary>
        /// Every point is two doubles, X then Y. A segment or a box is two points, a path is a
        /// closed-flag byte, a point count and the points, a polygon is a count and the points, and
        /// a circle is a centre point followed by a radius. ReadPgGeometric reads the same layouts.
        /// The object from VarToPgGeometric is freed in finally only when this call owns it.
        /// </summary>
        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static void WritePgGeometric(TPgBinaryConverter.ConverterContext Self, [Elrevia.Vcl.Variant] object Value, TPgSQLNet Dest, ushort DataType) {
            PgNetDestHolder holder;
            holder.Dest = Dest;
            int index;
            TPgGeometric geometric;
            int lastIndex;
            Devart.Dac.TSharedObject sharedObject = default;
            bool ownsObject = default;
            TPgBufferConverter.VarToPgGeometric(Self, Value, DataType, ref sharedObject, ref ownsObject);
            try {
                geometric = (object) sharedObject as TPgGeometric;
                switch (DataType) {
                    case 115:
                        WritePoint(ref holder, (object) geometric as TPgPoint);
                        break;
                    case 116:
                        TPgLSeg segment;
                        segment = (object) geometric as TPgLSeg;
                        WritePoint(ref holder, segment.StartPoint);
                        WritePoint(ref holder, segment.EndPoint);
                        break;
                    case 117:
                        TPgBox box;
                        box = (object) geometric as TPgBox;
                        WritePoint(ref holder, box.LowerLeft);
                        WritePoint(ref holder, box.UpperRight);
                        break;
                    case 118:
                        TPgPath path;
                        path = (object) geometric as TPgPath;
                        int closedFlag = (path.IsClosedPath ? 1 : 0);
                        holder.Dest.WriteByte((byte)closedFlag);
                        holder.Dest.WriteInt32(path.Count);
                        lastIndex = path.Count - 1;
                        index = 0;
                        // lastIndex becomes an exclusive bound, and the guard skips the loop
                        // entirely when Count is 0.
                        if (lastIndex >= index) {
                            lastIndex = lastIndex + 1;
                            do {
                                WritePoint(ref holder, path[index]);
                                index = index + 1;
                            } while (index != lastIndex);
                        }
                        break;
                    case 119:
                        TPgPolygon polygon;
                        polygon = (object) geometric as TPgPolygon;
                        holder.Dest.WriteInt32(polygon.Count);
                        lastIndex = polygon.Count - 1;
                        index = 0;
                        if (lastIndex >= index) {
                            lastIndex = lastIndex + 1;
                            do {
                                WritePoint(ref holder, polygon[index]);
                                index = index + 1;
                            } while (index != lastIndex);
                        }
                        break;
                    case 120:
                        TPgCircle circle;
                        circle = (object) geometric as TPgCircle;
                        WritePoint(ref holder, circle.Center);
                        holder.Dest.WriteDouble(circle.Radius);
                        break;
                }
            } finally {
                if (ownsObject) {
                    sharedObject.Free();
                }
            }
        }
        /// <summary>
        /// Sends a composite value: the attribute count from ObjectType, then for each attribute
        /// its TypeOID followed by WriteValue with that attribute's own types. Nested rows recurse
        /// this way, and null attributes become a -1 length. Values are looked up by attribute name
        /// on the row produced by VarToPgRow, which is freed only when owned.
        /// </summary>
        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static void WritePgRow(TPgBinaryConverter.ConverterContext Self, [Elrevia.Vcl.Variant] object Value, TPgSQLNet Dest, Devart.Dac.TObjectType ObjectType, TPgSQLConnection Connection) {
            int index, lastIndex;
            TPgAttribute attribute;
            object attrValue;
            Devart.Dac.TDBObject dbObject = default;
            TPgRow row;
            bool ownsObject = default;
            TPgBufferConverter.VarToPgRow(Self, Value, ObjectType, ref dbObject, ref ownsObject);
            try {
                row = (object) dbObject as TPgRow;
                Dest.WriteInt32(ObjectType.AttributeCount);
                lastIndex = ObjectType.AttributeCount - 1;
                index = 0;
                if (lastIndex >= index) {
                    lastIndex = lastIndex + 1;
                    do {
                        attribute = (object) ObjectType[index] as TPgAttribute;
                        Dest.WriteInt32(attribute.TypeOID);
                        attrValue = row.AttrValueEx(attribute.Name, true);
                        WriteValue(Self, attrValue, Dest, attribute.DataType, attribute.SubDataType, attribute.ObjectType, Connection);
                        index = index + 1;
                    } while (index != lastIndex);
                }
            } finally {
                if (ownsObject) {
                    dbObject.Free();
                }
            }
        }
        /// <summary>
        /// Dispatches one value of Size bytes to the reader for its DataType. Fixed-size readers
        /// write their result straight to Dest; readers for object types read a GC handle from Dest
        /// and fill its target. Codes 113 and 114 read nothing here, while the time-zone form of
        /// codes 7, 8, 110 and 111 is chosen by SubDataType 114 or 113.
        /// </summary>
        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static void ReadValue(TPgBinaryConverter.ConverterContext Self, TPgSQLNet Source, int Size, nint Dest, ushort DataType, ushort SubDataType, bool Trim, TPgSQLConnection Connection) {
            switch (DataType) {
                case 3:
                    ReadInt16(Self, Source, Dest);
                    break;
                case 4:
                    ReadInt32(Self, Source, Dest);
                    break;
                case 11:
                    ReadInt64(Self, Source, Dest);
                    break;
                case 10:
                    ReadBoolean(Self, Source, Dest);
                    break;
                case 5:
                    ReadDouble(Self, Source, Dest, SubDataType);
                    break;
                case 27:
                    ReadBCD(Self, Source, Dest);
                    break;
                case 28:
                    ReadFMTBCD(Self, Source, Dest);
                    break;
                case 12:
                    ReadCurrency(Self, Source, Dest, Connection);
                    break;
                case 1:
                case 20:
                    TPgBufferConverter.ReadString(Self, Source, Size, Dest, Trim);
                    break;
                case 25:
                case 26:
                    TPgBufferConverter.ReadWideString(Self, Source, Size, Dest, Trim);
                    break;
                case 6:
                    ReadDate(Self, Source, Dest);
                    break;
                case 7:
                    ReadTime(Self, Source, Dest, Connection.FIntegerDateTimes, SubDataType == 114);
                    break;
                case 8:
                    ReadDateTime(Self, Source, Dest, Connection.FIntegerDateTimes, SubDataType == 113);
                    break;
                case 109:
                    ReadPgDate(Self, Source, Dest);
                    break;
                case 110:
                    ReadPgTime(Self, Source, Dest, Connection.FIntegerDateTimes, SubDataType == 114);
                    break;
                case 111:
                    ReadPgTimeStamp(Self, Source, Dest, Connection.FIntegerDateTimes, SubDataType == 113);
                    break;
                case 112:
                    ReadPgInterval(Self, Source, Dest, Connection.FIntegerDateTimes);
                    break;
                case 14:
                    TPgBufferConverter.ReadMemo(Self, Source, Size, Dest);
                    break;
                case 30:
                    TPgBufferConverter.ReadWideMemo(Self, Source, Size, Dest);
                    break;
                case 13:
                    ReadBlob(Self, Source, Size, Dest);
                    break;
                case 108:
                    ReadPgLargeObject(Self, Source, Dest);
                    break;
                case 29:
                    TPgBufferConverter.ReadGuid(Self, Source, Size, Dest);
                    break;
                case 115:
                case 116:
                case 117:
                case 118:
                case 119:
                case 120:
                    ReadPgGeometric(Self, Source, Size, Dest, DataType);
                    break;
                case 15:
                    ReadPgRow(Self, Source, Dest, Trim, Connection);
                    break;
                case 32:
                    TPgBufferConverter.ReadPgCursor(Self, Source, Size, Dest, Connection);
                    break;
                case 113:
                    break;
                case 114:
                    break;
            }
        }
        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static void ReadInt16(TPgBinaryConverter.ConverterContext Self, TPgSQLNet Source, nint Dest) {
            System.Runtime.InteropServices.Marshal.WriteInt16(Dest, Source.ReadInt16());
        }
        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static void ReadInt32(TPgBinaryConverter.ConverterContext Self, TPgSQLNet Source, nint Dest) {
            System.Runtime.InteropServices.Marshal.WriteInt32(Dest, Source.ReadInt32());
        }
        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static void ReadInt64(TPgBinaryConverter.ConverterContext Self, TPgSQLNet Source, nint Dest) {
            System.Runtime.InteropServices.Marshal.WriteInt64(Dest, Source.ReadInt64());
        }
        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static void ReadDouble(TPgBinaryConverter.ConverterContext Self, TPgSQLNet Source, nint Dest, ushort SubDataType) {
            switch (SubDataType) {
                case 105:
                    ReadNumeric(Self, Source, Dest);
                    break;
                case 106:
                    ReadSingle(Self, Source, Dest);
                    break;
                default:
                    // The eight bytes arrive most significant first and are written from offset 7
                    // down to 0, so Dest holds them in reverse, little-endian order.
                    System.Runtime.InteropServices.Marshal.WriteByte(Dest, 7, Source.ReadByte());
                    System.Runtime.InteropServices.Marshal.WriteByte(Dest, 6, Source.ReadByte());
                    System.Runtime.InteropServices.Marshal.WriteByte(Dest, 5, Source.ReadByte());
                    System.Runtime.InteropServices.Marshal.WriteByte(Dest, 4, Source.ReadByte());
                    System.Runtime.InteropServices.Marshal.WriteByte(Dest, 3, Source.ReadByte());
                    System.Runtime.InteropServices.Marshal.WriteByte(Dest, 2, Source.ReadByte());
                    System.Runtime.InteropServices.Marshal.WriteByte(Dest, 1, Source.ReadByte());
                    System.Runtime.InteropServices.Marshal.WriteByte(Dest, 0, Source.ReadByte());
                    break;
            }
        }
        /// <summary>
        /// Decodes a wire numeric into a scaled long at Dest. Only integer groups at most 3 places
        /// above the point (weight - index) contribute, multiplied by DecimalArrayInt64, and at
        /// distance 3 only the group's last two decimal digits are kept. Of the fraction, only the
        /// first group counts, added unscaled, so the long counts in units of that group. Deeper
        /// groups are read and discarded to keep the stream aligned. A negative sign negates the
        /// total, and zero groups give 0.
        /// </summary>
        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static void ReadBCD(TPgBinaryConverter.ConverterContext Self, TPgSQLNet Source, nint Dest) {
            int index, weight;
            int digitCount = Source.ReadWord();
            weight = Source.ReadInt16();
            ushort digit;
            int digitsRead, fractionStart;
            int sign = Source.ReadWord();
            Source.ReadWord();
            long value = 0L;
            if (digitCount > 0) {
                index = 0;
                if (index <= weight) {
                    do {
                        digit = Source.ReadWord();
                        if (weight - index <= 3) {
                            if (weight - index == 3) {
                                digit = (ushort)((uint)digit % 100);
                            }
                            value = value + ((long)(ulong)digit * Devart.PgDac.Units.PgClassesUni.DecimalArrayInt64[weight - index]);
                        }
                        index = index + 1;
                    } while (index != digitCount && index <= weight);
                }
                if (index < digitCount) {
                    digitsRead = index;
                    if (weight < 0) {
                        fractionStart = -weight;
                    } else {
                        fractionStart = 1;
                    }
                    int lastIndex = digitCount - weight - 1;
                    index = fractionStart;
                    if (lastIndex >= index) {
                        lastIndex = lastIndex + 1;
                        do {
                            digit = Source.ReadWord();
                            if (index == 1) {
                                value = value + (long)(ulong)digit;
                            }
                            digitsRead = digitsRead + 1;
                            if (digitsRead == digitCount) {
                                break;
                            }
                            index = index + 1;
                        } while (index != lastIndex);
                    }
                }
                if (sign > 0) {
                    value = -value;
                }
            }
            System.Runtime.InteropServices.Marshal.WriteInt64(Dest, value);
        }
        /// <summary>
        /// Builds a 34-byte packed BCD at Dest. Byte 0 holds the precision and byte 1 the number of
        /// fraction digits, with bit 128 set for negatives. Decimal digits follow as nibbles from
        /// byte 2, high nibble first. The array starts zeroed, so stretches of zeros are claimed
        /// just by raising Prec, without writing.
        /// </summary>
        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static void ReadFMTBCD(TPgBinaryConverter.ConverterContext Self, TPgSQLNet Source, nint Dest) {
            PgNumericValue bcd = default;
            int index, weight;
            int digitCount = Source.ReadWord();
            weight = Source.ReadInt16();
            int digitsRead, fractionStart;
            int sign = Source.ReadWord();
            Source.ReadWord();
            ushort digit;
            int remaining;
            bcd.Value = new byte[34];
            bcd.Prec = 0;
            bcd.IntDigits = 0;
            if (digitCount > 0) {
                index = 0;
                if (index <= weight) {
                    do {
                        digit = Source.ReadWord();
                        // Integer groups are appended with leading zeros suppressed until the
                        // first nonzero digit; groups 16 or more places above the point are read
                        // but skipped.
                        if (weight - index < 16) {
                            AppendWordDigits(ref bcd, digit, true);
                        }
                        index = index + 1;
                        // When the groups end inside the integer part, the unsent lower integer
                        // groups are zero, and each adds four zero digits. 10000 sent as the
                        // single group [1] with weight 1 takes Prec from 1 to 5, giving digits
                        // 1,0,0,0,0.
                        if (index == digitCount) {
                            bcd.Prec = bcd.Prec + (weight - index + 1 << 2);
                            break;
                        }
                    } while (index <= weight);
                }
                bcd.IntDigits = bcd.Prec;
                if (index < digitCount) {
                    digitsRead = index;
                    if (weight < 0) {
                        fractionStart = -weight;
                    } else {
                        fractionStart = 1;
                    }
                    // For weights below -1 the fraction begins with fractionStart - 1 whole zero
                    // groups. Weight -2 with group [1000] becomes four zeros then 1,0,0,0, which
                    // trimming reduces to 0.00001 with precision 5.
                    bcd.Prec = bcd.Prec + (fractionStart - 1 << 2);
                    int lastIndex = digitCount - weight - 1;
                    index = fractionStart;
                    remaining = lastIndex - index + 1;
                    if (lastIndex >= index) {
                        do {
                            digit = Source.ReadWord();
                            // Digits are appended only while Prec is at most 60, so four more
                            // nibbles end at 64, the most the 32 digit bytes after the header
                            // hold. Later groups are still read from the stream.
                            if (bcd.Prec <= 60) {
                                AppendWordDigits(ref bcd, digit, false);
                            }
                            digitsRead = digitsRead + 1;
                            if (digitsRead == digitCount) {
                                break;
                            }
                            remaining = remaining - 1;
                        } while (remaining != 0);
                    }
                    // Drops trailing zero fraction digits; integer digits are never trimmed.
                    TrimTrailingZeroDigits(ref bcd);
                }
            } else {
                // Zero is stored as a single zero digit with no fraction.
                bcd.Prec = 1;
                bcd.IntDigits = 1;
            }
            bcd.Value[0] = (byte)bcd.Prec;
            bcd.Value[1] = (byte)(bcd.Prec - bcd.IntDigits);
            if (sign > 0) {
                ref byte signPlaces = ref bcd.Value[1];
                signPlaces = (byte)(signPlaces | 128u);
            }
            System.Runtime.InteropServices.Marshal.Copy(bcd.Value, 0, Dest, 34);
        }
        /// <summary>
        /// Reverses WriteCurrency: the integer is divided by 100 into a double, reading 64 bits
        /// from 8.3 or later servers and 32 bits before that.
        /// </summary>
        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static void ReadCurrency(TPgBinaryConverter.ConverterContext Self, TPgSQLNet Source, nint Dest, TPgSQLConnection Connection) {
            double amount;
            if (Connection.VersionIsEqualOrHigher(8, 3)) {
                amount = EnsureFinite(EnsureFinite(Source.ReadInt64()) / 100d);
            } else {
                amount = EnsureFinite(Source.ReadInt32() / 100d);
            }
            System.Runtime.InteropServices.Marshal.WriteInt64(Dest, System.BitConverter.DoubleToInt64Bits(amount));
        }
        /// <summary>
        /// Widens the single byte and stores it as a 16-bit value, so any nonzero byte gives a
        /// nonzero result.
        /// </summary>
        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static void ReadBoolean(TPgBinaryConverter.ConverterContext Self, TPgSQLNet Source, nint Dest) {
            System.Runtime.InteropServices.Marshal.WriteInt16(Dest, Source.ReadByte());
        }
        /// <summary>
        /// Appends Size bytes as one new piece of the TBlob whose GC handle is stored at Dest. Data
        /// goes right after the piece header, and Used is set before the append. If reading fails,
        /// the piece is freed and the exception rethrown, so a failed read leaves no half-filled
        /// piece attached. Size 0 leaves the blob untouched.
        /// </summary>
        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static unsafe void ReadBlob(TPgBinaryConverter.ConverterContext Self, TPgSQLNet Source, int Size, nint Dest) {
            Devart.Dac.TBlob blob;
            nint pieceData;
            Devart.Dac.PPieceHeader piece = default;
            if (Size != 0) {
                blob = Devart.Dac.Units.MemUtils.GetGCHandleTarget(System.Runtime.InteropServices.Marshal.ReadIntPtr(Dest)) as Devart.Dac.TBlob;
                Devart.Dac.TBlob.AllocPiece((object)Elrevia.Delphi.Units.System.GetMetaFromObject(blob) as Devart.Dac.TBlob.BlobFactory, ref piece, Size);
                try {
                    pieceData = Devart.Dac.Units.MemUtils.PtrOffset((nint)piece, sizeof(Devart.Dac.TPieceHeader));
                    Source.ReadBytes(pieceData, 0, Size);
                    piece.Used = Size;
                    blob.AppendPiece(piece);
                } catch (System.Exception) {
                    blob.FreePiece(piece);
                    throw;
                }
            }
        }
        /// <summary>
        /// Stores the received four-byte OID on the large object behind the handle at Dest, then
        /// resets its remembered old OID.
        /// </summary>
        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static void ReadPgLargeObject(TPgBinaryConverter.ConverterContext Self, TPgSQLNet Source, nint Dest) {
            TPgSQLLargeObject largeObject = Devart.Dac.Units.MemUtils.GetGCHandleTarget(System.Runtime.InteropServices.Marshal.ReadIntPtr(Dest)) as TPgSQLLargeObject;
            largeObject.OID = Source.ReadInt32();
            TPgObjectsUtils.LargeObjectResetOldOID(TPgObjectsUtils.ObjectHandle.ObjectsUtilsTypeInfo, largeObject);
        }
        /// <summary>
        /// Shifts the day count by 36526 into a TDateTime and clamps it up to MinDateTime;
        /// EnsureFinite guards the sum.
        /// </summary>
        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static void ReadDate(TPgBinaryConverter.ConverterContext Self, TPgSQLNet Source, nint Dest) {
            int days = Source.ReadInt32();
            Elrevia.Delphi.TDateTime date;
            date = (Elrevia.Delphi.TDateTime)EnsureFinite(36526d + days);
            if (date < Elrevia.Vcl.Units.SysUtils.MinDateTime()) {
                date = Elrevia.Vcl.Units.SysUtils.MinDateTime();
            }
            System.Runtime.InteropServices.Marshal.WriteInt64(Dest, System.BitConverter.DoubleToInt64Bits((double)date));
        }
        /// <summary>
        /// Seconds into the day, from ticks / 1e6 or a raw double, become a fraction of a day. A
        /// time-zone offset is only read, to keep the stream aligned, and is not applied.
        /// </summary>
        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static void ReadTime(TPgBinaryConverter.ConverterContext Self, TPgSQLNet Source, nint Dest, bool IntegerDateTimes, bool WithTimeZone) {
            double seconds;
            if (IntegerDateTimes) {
                seconds = EnsureFinite(EnsureFinite(Source.ReadInt64()) / 1e+06);
            } else {
                seconds = Source.ReadDouble();
            }
            Elrevia.Delphi.TDateTime time;
            time = (Elrevia.Delphi.TDateTime)EnsureFinite(seconds / 86400d);
            if (WithTimeZone) {
                Source.ReadInt32();
            }
            System.Runtime.InteropServices.Marshal.WriteInt64(Dest, System.BitConverter.DoubleToInt64Bits((double)time));
        }
        /// <summary>
        /// Sentinel ticks long.MaxValue and long.MinValue, or infinite doubles in float mode, map
        /// to MaxDateTime and MinDateTime. Other values become a day-fraction span added to 36526
        /// through AddTimeSpan, then are clamped to MinDateTime. Time-zone values are converted
        /// from UTC to local time, but a clamped value is not converted.
        /// </summary>
        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static void ReadDateTime(TPgBinaryConverter.ConverterContext Self, TPgSQLNet Source, nint Dest, bool IntegerDateTimes, bool WithTimeZone) {
            double seconds;
            long ticks;
            if (IntegerDateTimes) {
                ticks = Source.ReadInt64();
                if (ticks == long.MaxValue) {
                    seconds = double.PositiveInfinity;
                } else if (ticks == long.MinValue) {
                    seconds = double.NegativeInfinity;
                } else {
                    seconds = EnsureFinite(EnsureFinite(ticks) / 1e+06);
                }
            } else {
                seconds = Source.ReadDouble();
            }
            Elrevia.Delphi.TDateTime dateTime;
            if (seconds == double.PositiveInfinity) {
                dateTime = Elrevia.Vcl.Units.SysUtils.MaxDateTime();
            } else if (seconds == double.NegativeInfinity) {
                dateTime = Elrevia.Vcl.Units.SysUtils.MinDateTime();
            } else {
                dateTime = Devart.PgDac.Units.PgObjectsUni.AddTimeSpan((Elrevia.Delphi.TDateTime)36526d, EnsureFinite(seconds / 86400d));
                if (dateTime < Elrevia.Vcl.Units.SysUtils.MinDateTime()) {
                    dateTime = Elrevia.Vcl.Units.SysUtils.MinDateTime();
                } else if (WithTimeZone) {
                    dateTime = Devart.PgDac.Units.PgObjectsUni.UTCTimeToLocalTime(dateTime);
                }
            }
            System.Runtime.InteropServices.Marshal.WriteInt64(Dest, System.BitConverter.DoubleToInt64Bits((double)dateTime));
        }
        /// <summary>
        /// Stores the raw day count on the TPgDate without the shift ReadDate applies.
        /// </summary>
        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static void ReadPgDate(TPgBinaryConverter.ConverterContext Self, TPgSQLNet Source, nint Dest) {
            TPgDate date = Devart.Dac.Units.MemUtils.GetGCHandleTarget(System.Runtime.InteropServices.Marshal.ReadIntPtr(Dest)) as TPgDate;
            date.Days = Source.ReadInt32();
        }
        /// <summary>
        /// Float-mode seconds become ticks by multiplying by 1e6 and rounding, with a checked cast.
        /// For a time-zone column the received offset is negated, mirroring WriteTime, and for
        /// finite ticks ServerTimeToLocalTime adjusts ticks and offset. Today's date, from Now
        /// through FromDateTime, supplies the days argument. HasTimeZone is set even for the
        /// infinite sentinels.
        /// </summary>
        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static void ReadPgTime(TPgBinaryConverter.ConverterContext Self, TPgSQLNet Source, nint Dest, bool IntegerDateTimes, bool WithTimeZone) {
            TPgTime time = Devart.Dac.Units.MemUtils.GetGCHandleTarget(System.Runtime.InteropServices.Marshal.ReadIntPtr(Dest)) as TPgTime;
            double seconds;
            if (IntegerDateTimes) {
                time.Ticks = Source.ReadInt64();
            } else {
                seconds = Source.ReadDouble();
                time.Ticks = checked((long)System.Math.Round(seconds * 1e+06));
            }
            int timeZoneOffset, days = default;
            long ticks = default;
            if (WithTimeZone) {
                time.HasTimeZone = true;
                timeZoneOffset = -Source.ReadInt32();
                if (time.Ticks != long.MaxValue && time.Ticks != long.MinValue) {
                    TPgTimeStamp.FromDateTime(TPgTimeStamp.PgTimeStampFactory.TimeStampTypeInfo, Elrevia.Vcl.Units.SysUtils.Now(), ref days, ref ticks);
                    ticks = time.Ticks;
                    Devart.PgDac.Units.PgObjectsUni.ServerTimeToLocalTime(ref days, ref ticks, ref timeZoneOffset);
                    time.Ticks = ticks;
                    time.TimeZoneOffset = timeZoneOffset;
                }
            }
        }
        /// <summary>
        /// Splits the received instant into whole days and in-day ticks. Integer mode uses a
        /// remainder made non-negative, so rawTicks -1 gives ticks 86400000000 - 1 and days -1.
        /// Float mode floors seconds / 86400 for the days and rounds the leftover seconds times
        /// 1e6, with a checked cast. The infinity sentinels set only Ticks and skip the
        /// UTC-to-local shift given to time-zone values.
        /// </summary>
        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static void ReadPgTimeStamp(TPgBinaryConverter.ConverterContext Self, TPgSQLNet Source, nint Dest, bool IntegerDateTimes, bool WithTimeZone) {
            TPgTimeStamp timeStamp = Devart.Dac.Units.MemUtils.GetGCHandleTarget(System.Runtime.InteropServices.Marshal.ReadIntPtr(Dest)) as TPgTimeStamp;
            if (IntegerDateTimes) {
                long rawTicks = Source.ReadInt64();
                if (rawTicks == long.MaxValue || rawTicks == long.MinValue) {
                    timeStamp.Ticks = rawTicks;
                } else {
                    timeStamp.Ticks = rawTicks % 86400000000L;
                    if (timeStamp.Ticks < 0L) {
                        timeStamp.Ticks = timeStamp.Ticks + 86400000000L;
                    }
                    timeStamp.Days = (int) ((rawTicks - timeStamp.Ticks) / 86400000000L);
                }
            } else {
                double seconds = Source.ReadDouble();
                if (seconds == double.PositiveInfinity) {
                    timeStamp.Ticks = long.MaxValue;
                } else if (seconds == double.NegativeInfinity) {
                    timeStamp.Ticks = long.MinValue;
                } else {
                    timeStamp.Days = Elrevia.Vcl.Units.Math.Floor(EnsureFinite(seconds / 86400d));
                    timeStamp.Ticks = checked((long)System.Math.Round((seconds - timeStamp.Days * 86400d) * 1e+06));
                }
            }
            if (WithTimeZone) {
                timeStamp.HasTimeZone = true;
                if (timeStamp.Ticks != long.MaxValue && timeStamp.Ticks != long.MinValue) {
                    int days;
                    long ticks;
                    days = timeStamp.Days;
                    ticks = timeStamp.Ticks;
                    Devart.PgDac.Units.PgObjectsUni.UTCTimeToLocalTime(ref days, ref ticks);
                    timeStamp.Days = days;
                    timeStamp.Ticks = ticks;
                }
            }
        }
        /// <summary>
        /// Reads in WriteInterval's field order: time part, days, months. Integer mode divides the
        /// tick count by 1e6 to get seconds.
        /// </summary>
        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static void ReadPgInterval(TPgBinaryConverter.ConverterContext Self, TPgSQLNet Source, nint Dest, bool IntegerDateTimes) {
            TPgInterval interval = Devart.Dac.Units.MemUtils.GetGCHandleTarget(System.Runtime.InteropServices.Marshal.ReadIntPtr(Dest)) as TPgInterval;
            if (IntegerDateTimes) {
                interval.SecondsFull = EnsureFinite(EnsureFinite(Source.ReadInt64()) / 1e+06);
            } else {
                interval.SecondsFull = Source.ReadDouble();
            }
            interval.Days = Source.ReadInt32();
            interval.MonthsFull = Source.ReadInt32();
        }
        /// <summary>
        /// Fills the geometric object behind the GC handle at Dest in the layouts WritePgGeometric
        /// produces. For paths and polygons, Count is assigned from the stream before the points
        /// are read into path[index].
        /// </summary>
        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static void ReadPgGeometric(TPgBinaryConverter.ConverterContext Self, TPgSQLNet Source, int Size, nint Dest, ushort DataType) {
            PgNetSourceHolder holder;
            holder.Source = Source;
            int index;
            TPgGeometric geometric = Devart.Dac.Units.MemUtils.GetGCHandleTarget(System.Runtime.InteropServices.Marshal.ReadIntPtr(Dest)) as TPgGeometric;
            int lastIndex;
            switch (DataType) {
                case 115:
                    ReadPoint(ref holder, (object) geometric as TPgPoint);
                    break;
                case 116:
                    TPgLSeg segment;
                    segment = (object) geometric as TPgLSeg;
                    ReadPoint(ref holder, segment.StartPoint);
                    ReadPoint(ref holder, segment.EndPoint);
                    break;
                case 117:
                    TPgBox box;
                    box = (object) geometric as TPgBox;
                    ReadPoint(ref holder, box.LowerLeft);
                    ReadPoint(ref holder, box.UpperRight);
                    break;
                case 118:
                    TPgPath path;
                    path = (object) geometric as TPgPath;
                    index = holder.Source.ReadByte();
                    path.IsClosedPath = index != 0;
                    path.Count = holder.Source.ReadInt32();
                    lastIndex = path.Count - 1;
                    index = 0;
                    if (lastIndex >= index) {
                        lastIndex = lastIndex + 1;
                        do {
                            ReadPoint(ref holder, path[index]);
                            index = index + 1;
                        } while (index != lastIndex);
                    }
                    break;
                case 119:
                    TPgPath polygon;
                    polygon = (object) geometric as TPgPath;
                    polygon.Count = holder.Source.ReadInt32();
                    lastIndex = polygon.Count - 1;
                    index = 0;
                    if (lastIndex >= index) {
                        lastIndex = lastIndex + 1;
                        do {
                            ReadPoint(ref holder, polygon[index]);
                            index = index + 1;
                        } while (index != lastIndex);
                    }
                    break;
                case 120:
                    TPgCircle circle;
                    circle = (object) geometric as TPgCircle;
                    ReadPoint(ref holder, circle.Center);
                    circle.Radius = holder.Source.ReadDouble();
                    break;
            }
        }
        /// <summary>
        /// Reads a composite value into the buffer of the TPgRow behind Dest. One null-flag byte
        /// per attribute sits right after the rowType.Size bytes of field data: 0 when present, 255
        /// for a negative size. A count above the row type's attribute count raises
        /// InvalidDataException, and a smaller count leaves the remaining fields and flags as they
        /// were. Each attribute's type OID is read and ignored.
        /// </summary>
        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static void ReadPgRow(TPgBinaryConverter.ConverterContext Self, TPgSQLNet Source, nint Dest, bool Trim, TPgSQLConnection Connection) {
            int index, lastIndex, size;
            TPgAttribute attribute;
            TPgRow row = Devart.Dac.Units.MemUtils.GetGCHandleTarget(System.Runtime.InteropServices.Marshal.ReadIntPtr(Dest)) as TPgRow;
            TPgRowType rowType = row.RowType;
            nint buffer = row.Buffer;
            nint nullFlags = Devart.Dac.Units.MemUtils.PtrOffset(buffer, rowType.Size);
            nint fieldPtr, target, allocated;
            int attributeCount = Source.ReadInt32();
            if (attributeCount > rowType.AttributeCount) {
                throw new System.IO.InvalidDataException("Invalid row attribute count");
            }
            lastIndex = attributeCount - 1;
            index = 0;
            if (lastIndex >= index) {
                lastIndex = lastIndex + 1;
                do {
                    attribute = (object) rowType[index] as TPgAttribute;
                    Source.ReadInt32();
                    size = Source.ReadInt32();
                    if (size >= 0) {
                        fieldPtr = Devart.Dac.Units.MemUtils.PtrOffset(buffer, attribute.Offset);
                        // Codes 20 and 26 get a fresh unmanaged buffer sized for size plus one
                        // unit, one byte or two, and only its pointer goes into the field after
                        // the read; the checked arithmetic throws for an overflowing size. Other
                        // types are read straight into the field. The pointer written into the
                        // field is the only reference kept.
                        switch (attribute.DataType) {
                            case 20:
                                allocated = System.Runtime.InteropServices.Marshal.AllocHGlobal(checked(size + 1));
                                target = allocated;
                                break;
                            case 26:
                                allocated = System.Runtime.InteropServices.Marshal.AllocHGlobal(checked((size + 1) * 2));
                                target = allocated;
                                break;
                            default:
                                allocated = System.IntPtr.Zero;
                                target = fieldPtr;
                                break;
                        }
                        ReadValue(Self, Source, size, target, attribute.DataType, attribute.SubDataType, Trim, Connection);
                        if (allocated != (nint)System.IntPtr.Zero) {
                            System.Runtime.InteropServices.Marshal.WriteIntPtr(fieldPtr, allocated);
                        }
                        System.Runtime.InteropServices.Marshal.WriteByte(nullFlags, index, (byte)0);
                    } else {
                        System.Runtime.InteropServices.Marshal.WriteByte(nullFlags, index, (byte)255);
                    }
                    index = index + 1;
                } while (index != lastIndex);
            }
        }
        /// <summary>
        /// Forces PgClassesUni's type initializer to run before any converter code, so the
        /// DecimalArray and DecimalArrayInt64 tables it declares are initialised first.
        /// </summary>
        static TPgBinaryConverter() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.PgDac.Units.PgClassesUni).TypeHandle);
        }
        public TPgBinaryConverter() { }
        /// <summary>
        /// Turns NaN or infinity into OverflowException. The numeric and time conversions wrap each
        /// arithmetic step in it, so an overflowing step fails at once.
        /// </summary>
        private static double EnsureFinite(double value) {
            if (double.IsNaN(value) || double.IsInfinity(value)) {
                throw new System.OverflowException();
            }
            return value;
        }
        /// <summary>
        /// Never returns normally: it raises EConvertError with the full input text, and the parser
        /// relies on that when it carries on after a call.
        /// </summary>
        private static void ThrowInvalidNumeric([System.Runtime.InteropServices.In] ref PgStringValueHolder holder) {
            Elrevia.Delphi.EConvertError.MetaClass errorClass;
            string format;
            object[] args;
            errorClass = Elrevia.Delphi.EConvertError.MetaClass.Instance;
            format = "Invalid NUMERIC string: '%s'";
            args = new object[1];
            args[0] = holder.Value;
            throw Elrevia.Vcl.ExceptionHelper.CreateFmt(errorClass, format, args);
        }
        /// <summary>
        /// Raises the invalid-numeric error once Position has run past the end; a null string
        /// counts as length 0.
        /// </summary>
        private static void EnsureInNumericRange([System.Runtime.InteropServices.In] ref PgStringValueHolder holder) {
            if (holder.Position > (holder.Value?.Length ?? 0)) {
                ThrowInvalidNumeric(ref holder);
            }
        }
        /// <summary>
        /// Accepts only the ASCII characters '0' to '9'; other Unicode digits are rejected.
        /// </summary>
        private static bool IsDigit(char c) {
            int result;
            result = (c < 48 || c > 57 ? 0 : 1);
            return result != 0;
        }
        /// <summary>
        /// Sends a point as two doubles, X then Y, the order ReadPoint expects.
        /// </summary>
        private static void WritePoint([System.Runtime.InteropServices.In] ref PgNetDestHolder holder, TPgPoint Point) {
            holder.Dest.WriteDouble(Point.X);
            holder.Dest.WriteDouble(Point.Y);
        }
        /// <summary>
        /// Writes digit number Prec into the packed area: even positions take the high nibble of
        /// byte Prec / 2 + 2, odd positions the low nibble. The digit is OR-ed in, so the byte must
        /// still be zero. Appending 1 then 2 from Prec 0 leaves byte 2 as 0x12.
        /// </summary>
        private static void AppendNibble([System.Runtime.InteropServices.In] ref PgNumericValue number, byte Val) {
            int byteIndex = ((number.Prec / 2));
            if ((number.Prec & 1) == 0) {
                Val <<= 4;
            }
            ref byte target = ref number.Value[byteIndex + 2];
            target = (byte)(target | Val);
            number.Prec = number.Prec + 1;
        }
        /// <summary>
        /// Appends a value from 0 to 99 as two digits. The tens digit is dropped only when
        /// RemoveZero is set, nothing has been written yet and the tens digit is 0.
        /// </summary>
        private static void AppendByteDigits([System.Runtime.InteropServices.In] ref PgNumericValue number, byte Val, bool RemoveZero) {
            byte tens = (byte)((uint)Val / 10);
            byte ones = (byte)((uint)Val % 10);
            if (!RemoveZero || (number.Prec != 0 || tens != 0)) {
                AppendNibble(ref number, tens);
            }
            AppendNibble(ref number, ones);
        }
        /// <summary>
        /// Appends a 0 to 9999 group as four digits through two two-digit halves, suppressing
        /// leading zeros by the same rule. Group 123 with RemoveZero at Prec 0: the high half 1
        /// loses its tens zero, then 23 adds 2 and 3, giving 1,2,3 and Prec 3. A zero group at Prec
        /// 0 still appends a single 0.
        /// </summary>
        private static void AppendWordDigits([System.Runtime.InteropServices.In] ref PgNumericValue number, ushort Val, bool RemoveZero) {
            byte high = (byte)((uint)Val / 100);
            byte low = (byte)((uint)Val % 100);
            if (!RemoveZero || (number.Prec != 0 || high != 0)) {
                AppendByteDigits(ref number, high, RemoveZero);
            }
            AppendByteDigits(ref number, low, RemoveZero);
        }
        /// <summary>
        /// Walks back from the last digit and drops zeros while Prec exceeds IntDigits. Digit Prec
        /// - 1 is in the high nibble when Prec is odd. Only Prec shrinks, since the dropped nibbles
        /// are already zero.
        /// </summary>
        private static void TrimTrailingZeroDigits([System.Runtime.InteropServices.In] ref PgNumericValue number) {
            if (number.Prec > number.IntDigits) {
                do {
                    int byteIndex;
                    byte nibble;
                    byteIndex = (number.Prec - 1) / 2;
                    nibble = number.Value[byteIndex + 2];
                    if ((number.Prec & 1) != 0) {
                        nibble >>= 4;
                    } else {
                        nibble = (byte)(nibble & 15u);
                    }
                    if (nibble != 0) {
                        break;
                    }
                    number.Prec = number.Prec - 1;
                } while (number.Prec > number.IntDigits);
            }
        }
        /// <summary>
        /// Reads a point as two doubles, X then Y, mirroring WritePoint.
        /// </summary>
        private static void ReadPoint([System.Runtime.InteropServices.In] ref PgNetSourceHolder holder, TPgPoint Point) {
            Point.X = holder.Source.ReadDouble();
            Point.Y = holder.Source.ReadDouble();
        }
    }
}
