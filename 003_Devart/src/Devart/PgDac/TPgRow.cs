/*
 * Keeps the attribute values of one composite row in a single unmanaged block laid out by its row
 * type, and converts them to and from variants, shared objects and a parenthesized text form. The
 * block is allocated lazily by GetBuffer, which also creates the shared objects for complex
 * attributes, and is released by FreeBuffer, which frees those objects first. Scalar values pass
 * through SetAttrValue into SetAttributeValue and come back out through GetAttributeValue and
 * AttrValueEx, while complex values live in objects reached by GC handles stored in the block.
 * Each attribute has a null-flag byte after the data area, which the value setters clear and the
 * null setters write. AsString renders the row, and SetAsString parses that form back attribute by
 * attribute.
 */
namespace Devart.PgDac
{
    using Elrevia.Delphi;
    using Elrevia.Delphi.Units;
    using Elrevia.Vcl;
    using Elrevia.Vcl.Units;
    using Devart.Dac;
    using Devart.Dac.Units;
    using Devart.PgDac.Units;
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Text;

    [TUnitName("Devart.PgDac.PgObjectsUni")]
    public partial class TPgRow : TDBObject
    {
        /// <summary>
        /// Unmanaged row block, IntPtr.Zero until first allocated. It holds ObjectType.Size bytes
        /// of attribute data at each attribute's Offset, then one null-flag byte per attribute at
        /// position AttributeNo - 1. A flag of 0xff means null and 0 means a value is set.
        /// </summary>
        internal IntPtr FBuffer;

        /// <summary>
        /// Only records the row type; no buffer is allocated until GetBuffer is first reached. With
        /// the default null type the row has no attributes until RowType is set.
        /// </summary>
        public TPgRow([DefaultParameterValue(null)] TPgRowType RowType)
        {
            this.SetRowType(RowType);
        }

        /// <summary>
        /// Guards the methods that look attributes up by name, since ObjectType supplies every
        /// offset and size they use.
        /// </summary>
        protected internal void CheckRowType()
        {
            if (base.ObjectType == null)
            {
                throw new Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(PgConstsUni), "Devart.PgDac.PgConstsUni:SRowTypeNotSet"));
            }
        }

        /// <summary>
        /// A row without a buffer reports every attribute as blank and allocates nothing, so
        /// reading an empty row leaves it empty. Otherwise AttrBuf is set to the attribute's slot
        /// inside FBuffer, not to a copy, so it stays valid only until the buffer is freed.
        /// </summary>
        protected internal override void GetAttributeValue([In] string Name, ref IntPtr AttrBuf, ref bool IsBlank, ref bool NativeBuffer)
        {
            NativeBuffer = true;
            if (this.FBuffer == IntPtr.Zero)
            {
                IsBlank = true;
            }
            else
            {
                this.CheckRowType();
                TAttribute attribute = base.ObjectType.AttributeByName(Name);
                // Example: with ObjectType.Size 24 and AttributeNo 3, the flag byte is at offset
                // 24 + 2 = 26.
                byte flag = Marshal.ReadByte(this.FBuffer, base.ObjectType.Size + (attribute.AttributeNo - 1));
                IsBlank = flag == 0xff;
                AttrBuf = MemUtils.PtrOffset(this.FBuffer, attribute.Offset);
            }
        }

        /// <summary>
        /// Writes one attribute from the raw value at Source, converting by DataType, and then
        /// marks it not null. Callers pass the value in the form each case reads; for the date and
        /// time codes this input form differs from the TDateTime double stored in the field.
        /// </summary>
        protected internal override void SetAttributeValue([In] string Name, IntPtr Source)
        {
            this.CheckRowType();
            int size;
            // GetBuffer allocates the block and creates the complex-field objects if needed, so
            // FBuffer is valid when the null flag is written at the end.
            IntPtr buffer = this.GetBuffer();
            TAttribute attribute = base.ObjectType.AttributeByName(Name);
            IntPtr fieldPtr = MemUtils.PtrOffset(buffer, attribute.Offset);
            IntPtr valuePtr;
            TDateTime dateTime;
            TTimeStamp timeStamp = new TTimeStamp();
            switch (attribute.DataType)
            {
                case 20:
                    valuePtr = Marshal.ReadIntPtr(fieldPtr);
                    if (valuePtr != IntPtr.Zero)
                    {
                        Marshal.FreeHGlobal(valuePtr);
                    }
                    if (Source != IntPtr.Zero)
                    {
                        // Types 20 and 0x1a store a pointer to a separately allocated string. The
                        // old allocation is freed before the new one replaces it. The allocation
                        // is at most attribute.Length characters plus one: with Length 10 and a
                        // 15-character source, 11 bytes are allocated, 10 are copied and the last
                        // holds the terminating null.
                        size = Elrevia.Vcl.Units.Math.Min(MemUtils.StrLen(Source), attribute.Length) + 1;
                        valuePtr = Marshal.AllocHGlobal(size);
                        MemUtils.CopyBuffer(Source, valuePtr, size - 1);
                        Marshal.WriteByte(valuePtr, size - 1, (byte)0);
                    }
                    else
                    {
                        valuePtr = IntPtr.Zero;
                    }
                    Marshal.WriteIntPtr(fieldPtr, valuePtr);
                    break;

                case 0x1a:
                    valuePtr = Marshal.ReadIntPtr(fieldPtr);
                    if (valuePtr != IntPtr.Zero)
                    {
                        Marshal.FreeHGlobal(valuePtr);
                    }
                    if (Source != IntPtr.Zero)
                    {
                        // Same as the ANSI case but in two-byte units. With Length 10 and a
                        // 4-character source, (4 + 1) << 1 = 10 bytes are allocated, 8 are copied
                        // and a 16-bit zero ends the string.
                        size = (Elrevia.Vcl.Units.Math.Min(MemUtils.StrLenW(Source), attribute.Length) + 1) << 1;
                        valuePtr = Marshal.AllocHGlobal(size);
                        MemUtils.CopyBuffer(Source, valuePtr, size - 2);
                        Marshal.WriteInt16(valuePtr, size - 2, (short)0);
                    }
                    else
                    {
                        valuePtr = IntPtr.Zero;
                    }
                    Marshal.WriteIntPtr(fieldPtr, valuePtr);
                    break;

                case 8:
                    // Source holds a double that ToComp turns into a whole number and
                    // MSecsToTimeStamp turns into a timestamp. The stored field is the resulting
                    // TDateTime as a double.
                    dateTime = MemUtils.TimeStampToDateTime(SysUtils.MSecsToTimeStamp(Elrevia.Delphi.Units.System.ToComp(BitConverter.Int64BitsToDouble(Marshal.ReadInt64(Source)))));
                    Marshal.WriteInt64(fieldPtr, BitConverter.DoubleToInt64Bits((double)dateTime));
                    break;

                case 6:
                    // Source holds a 32-bit day number and the time part is zero, so the stored
                    // TDateTime has no fraction of a day.
                    timeStamp.Date = Marshal.ReadInt32(Source);
                    timeStamp.Time = 0;
                    dateTime = MemUtils.TimeStampToDateTime(timeStamp);
                    Marshal.WriteInt64(fieldPtr, BitConverter.DoubleToInt64Bits((double)dateTime));
                    break;

                case 7:
                    // Source holds only a 32-bit time value, which is combined with the fixed day
                    // number 693594 before conversion.
                    timeStamp.Date = 693594;
                    timeStamp.Time = Marshal.ReadInt32(Source);
                    dateTime = MemUtils.TimeStampToDateTime(timeStamp);
                    Marshal.WriteInt64(fieldPtr, BitConverter.DoubleToInt64Bits((double)dateTime));
                    break;

                default:
                    // Exactly attribute.Size bytes are read from Source, so Source must point to
                    // at least that many. SetAttrValue pads its strings and sizes its scratch
                    // block to meet this.
                    MemUtils.CopyBuffer(Source, fieldPtr, attribute.Size);
                    break;
            }
            // The null flag is cleared only after the field is written, so a conversion that
            // throws above leaves the flag as it was.
            Marshal.WriteByte(this.FBuffer, base.ObjectType.Size + (attribute.AttributeNo - 1), (byte)0);
        }

        /// <summary>
        /// Makes this row a deep copy of Source. Both rows must share the same row type, because
        /// one set of offsets and flag positions is used both to read Source's buffer and to write
        /// this one.
        /// </summary>
        public void Assign(TPgRow Source)
        {
            if (!object.Equals(Source.ObjectType, base.ObjectType))
            {
                Elrevia.Delphi.Units.System.AssertFailed("Assertion failure", "D:\\Projects\\Delphi\\Dac\\PostgreSql\\Source\\PgObjects.pas", 3132);
            }
            // An empty source makes this row empty too, so every attribute then reads as null.
            if (Source.FBuffer == IntPtr.Zero)
            {
                this.FreeBuffer();
            }
            else
            {
                int Num6;
                // Getting this row's buffer first makes sure it exists and holds its own
                // complex-field objects, which the per-attribute Assign calls below copy into.
                IntPtr ptr = this.GetBuffer();
                // The null-flag block is copied as a whole, one byte per attribute. The field
                // bytes are copied attribute by attribute below, so that pointers and handles are
                // never copied bare between rows.
                MemUtils.CopyBuffer(MemUtils.PtrOffset(Source.FBuffer, base.ObjectType.Size), MemUtils.PtrOffset(this.FBuffer, base.ObjectType.Size), base.ObjectType.AttributeCount);
                int index = 0;
                int num2 = (base.ObjectType.AttributeCount - 1) + 1;
                while (index != num2)
                {
                    TAttribute attribute = base.ObjectType[index];
                    IntPtr ptr2 = MemUtils.PtrOffset(Source.FBuffer, attribute.Offset);
                    IntPtr ptr4 = MemUtils.PtrOffset(ptr, attribute.Offset);
                    IntPtr ptr5 = Marshal.ReadIntPtr(ptr2);
                    IntPtr intPtr = Marshal.ReadIntPtr(ptr4);
                    switch (attribute.DataType)
                    {
                        case 20:
                            if (intPtr != IntPtr.Zero)
                            {
                                Marshal.FreeHGlobal(intPtr);
                            }
                            if (ptr5 != IntPtr.Zero)
                            {
                                // The whole source string is copied with its terminator; no Length
                                // cap is applied here, unlike in SetAttributeValue.
                                Num6 = MemUtils.StrLen(ptr5) + 1;
                                intPtr = Marshal.AllocHGlobal(Num6);
                                MemUtils.CopyBuffer(ptr5, intPtr, Num6);
                            }
                            else
                            {
                                intPtr = IntPtr.Zero;
                            }
                            Marshal.WriteIntPtr(ptr4, intPtr);
                            break;

                        case 0x1a:
                            if (intPtr != IntPtr.Zero)
                            {
                                Marshal.FreeHGlobal(intPtr);
                            }
                            if (ptr5 != IntPtr.Zero)
                            {
                                // Example: a 3-character wide string gives (3 + 1) << 1 = 8 bytes,
                                // terminator included.
                                Num6 = (MemUtils.StrLenW(ptr5) + 1) << 1;
                                intPtr = Marshal.AllocHGlobal(Num6);
                                MemUtils.CopyBuffer(ptr5, intPtr, Num6);
                            }
                            else
                            {
                                intPtr = IntPtr.Zero;
                            }
                            Marshal.WriteIntPtr(ptr4, intPtr);
                            break;

                        // A nested row is copied by its own Assign, so each row keeps its own
                        // nested object and the copy recurses through nested rows.
                        case 15:
                            ((TPgRow)MemUtils.GetGCHandleTarget(intPtr)).Assign((TPgRow)MemUtils.GetGCHandleTarget(ptr5));
                            break;

                        case 0x6d:
                        case 0x6e:
                        case 0x6f:
                            ((TCustomPgTimeStamp)MemUtils.GetGCHandleTarget(intPtr)).Assign((TCustomPgTimeStamp)MemUtils.GetGCHandleTarget(ptr5));
                            break;

                        case 0x70:
                            ((TPgInterval)MemUtils.GetGCHandleTarget(intPtr)).Assign((TPgInterval)MemUtils.GetGCHandleTarget(ptr5));
                            break;

                        case 0x73:
                        case 0x74:
                        case 0x75:
                        case 0x76:
                        case 0x77:
                        case 120:
                            ((TPgGeometric)MemUtils.GetGCHandleTarget(intPtr)).Assign((TPgGeometric)MemUtils.GetGCHandleTarget(ptr5));
                            break;

                        case 13:
                        case 14:
                        case 30:
                        case 0x6c:
                            ((TBlob)MemUtils.GetGCHandleTarget(intPtr)).Assign((TBlob)MemUtils.GetGCHandleTarget(ptr5));
                            break;

                        // A cursor is shared: this row releases its own and takes a reference to
                        // the source's, so each row frees exactly one reference.
                        case 0x20:
                            ((TSharedObject)MemUtils.GetGCHandleTarget(intPtr)).Free();
                            Marshal.WriteIntPtr(ptr4, ptr5);
                            ((TSharedObject)MemUtils.GetGCHandleTarget(ptr5)).AddRef();
                            break;

                        default:
                            // Scalar attributes are copied as raw bytes, attribute.Size at a time.
                            MemUtils.CopyBuffer(ptr2, ptr4, attribute.Size);
                            break;
                    }
                    index++;
                }
            }
        }

        /// <summary>
        /// Returns true both when the null flag is set and when the row has no buffer at all, since
        /// GetAttributeValue reports blank in that case.
        /// </summary>
        protected internal override bool GetAttrIsNull([In] string Name)
        {
            bool flag2 = false;
            bool flag3 = false;
            IntPtr ptr = IntPtr.Zero;
            this.GetAttributeValue(Name, ref ptr, ref flag2, ref flag3);
            return flag2;
        }

        /// <summary>
        /// Writes the flag directly without touching the stored value. Clearing the flag therefore
        /// exposes whatever bytes the field already holds, such as the zeros written by
        /// AllocBuffer.
        /// </summary>
        protected internal void SetAttrIsNull([In] string Name, bool Value)
        {
            byte num;
            this.CheckRowType();
            TAttribute attribute = base.ObjectType.AttributeByName(Name);
            if (Value)
            {
                num = 0xff;
            }
            else
            {
                num = 0;
            }
            // Because GetBuffer is used here, even marking an attribute null allocates the row's
            // buffer.
            Marshal.WriteByte(this.GetBuffer(), base.ObjectType.Size + (attribute.AttributeNo - 1), num);
        }

        /// <summary>
        /// Passing false makes complex attributes come back in string form rather than as their
        /// objects.
        /// </summary>
        [return: Variant]
        protected internal object GetAttrValue([In] string Name) => 
            this.AttrValueEx(Name, false);

        /// <summary>
        /// Converts a variant into the attribute's storage form. Null or empty marks the attribute
        /// null. Complex attributes are set through their object's string or blob setters. Scalar
        /// attributes are encoded into a scratch block or a marshalled string and handed to
        /// SetAttributeValue.
        /// </summary>
        protected internal void SetAttrValue([In] string Name, [In, Variant] object Value)
        {
            TBcd FValue = new TBcd();
            this.CheckRowType();
            // The indexer sets only the flag, so the previous value stays in the field, and a
            // complex attribute keeps its object, until a later write replaces it.
            if (Variants.VarIsNull(Value) || Variants.VarIsEmpty(Value))
            {
                this[Name] = true;
                return;
            }
            IntPtr ptr;
            TAttribute attribute = base.ObjectType.AttributeByName(Name);
            // A complex attribute keeps its value in a shared object whose handle sits in the
            // field slot. The object is changed in place, and the slot itself is not rewritten.
            if (TPgSQLRecordSet.RecordSetFactory.Instance.IsComplexFieldType(attribute.DataType))
            {
                IntPtr ptr6 = this.GetBuffer();
                IntPtr ptr7 = MemUtils.PtrOffset(ptr6, attribute.Offset);
                TSharedObject obj4 = (TSharedObject)MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(ptr7));
                switch (attribute.DataType)
                {
                    case 13:
                    case 14:
                    case 30:
                    case 0x6c:
                        if (((TBlob)obj4).IsUnicode)
                        {
                            ((TBlob)obj4).AsWideString = Variants.VarToStr(Value);
                        }
                        else
                        {
                            ((TBlob)obj4).AsAnsiString = (AnsiString)Variants.VarToStr(Value);
                        }
                        break;

                    case 15:
                        ((TPgRow)obj4).AsString = Variants.VarToStr(Value);
                        break;

                    case 0x6d:
                    case 110:
                    case 0x6f:
                        ((TCustomPgTimeStamp)obj4).AsString = Variants.VarToStr(Value);
                        break;

                    case 0x70:
                        ((TPgInterval)obj4).AsString = Variants.VarToStr(Value);
                        break;

                    case 0x73:
                    case 0x74:
                    case 0x75:
                    case 0x76:
                    case 0x77:
                    case 120:
                        ((TPgGeometric)obj4).AsString = Variants.VarToStr(Value);
                        break;

                    // Any complex type without a case here raises EConvertError, and the null flag
                    // is left unchanged.
                    default:
                        throw new EConvertError(Elrevia.Delphi.Units.System.LoadResString(typeof(DAConsts), "Devart.Dac.DAConsts:SCannotConvertType"));
                }
                // Reached only when one of the setters above succeeded.
                this[Name] = false;
            }
            else
            {
                switch (attribute.DataType)
                {
                    // String types need no scratch block, since their values are marshalled into
                    // temporary strings inside their own cases.
                    case 1:
                    case 20:
                    case 0x19:
                    case 0x1a:
                        ptr = IntPtr.Zero;
                        break;

                    default:
                        // Scratch block that holds the encoded value for SetAttributeValue, which
                        // copies attribute.Size bytes from it. It is freed in the finally block
                        // below.
                        ptr = Marshal.AllocHGlobal(attribute.Size);
                        break;
                }
                try
                {
                    switch (attribute.DataType)
                    {
                        case 1:
                        case 20:
                        {
                            string text = Variants.VarToStr(Value);
                            // An inline string is copied at attribute.Size bytes, so a shorter
                            // value is padded with nulls to at least that length.
                            if ((attribute.DataType == 1) && ((text?.Length ?? 0) < attribute.Size))
                            {
                                text = (text ?? "").PadRight(attribute.Size, '\0');
                            }
                            // The marshalled copy is null-terminated, which SetAttributeValue
                            // relies on through StrLen for the pointer-stored case. It is freed
                            // whether or not the set succeeds.
                            IntPtr ansiPtr = Marshal.StringToHGlobalAnsi(text);
                            try
                            {
                                this.SetAttributeValue(Name, ansiPtr);
                            }
                            finally
                            {
                                Marshal.FreeHGlobal(ansiPtr);
                            }
                            break;
                        }
                        case 3:
                            // Convert.ToInt32 accepts the forms Convert understands, including
                            // numeric strings such as those SetAsString passes. The result is
                            // narrowed to 16 bits.
                            Marshal.WriteInt16(ptr, (short)Convert.ToInt32(Value));
                            break;

                        case 4:
                            Marshal.WriteInt32(ptr, Convert.ToInt32(Value));
                            break;

                        case 5:
                            // The double is stored as its raw 64-bit pattern, the form AttrValueEx
                            // reads back.
                            Marshal.WriteInt64(ptr, BitConverter.DoubleToInt64Bits(Convert.ToDouble(Value)));
                            break;

                        case 6:
                        case 7:
                        case 8:
                            // The field holds the bit pattern of a TDateTime double, which is
                            // written directly because SetAttributeValue reads a different input
                            // form for these types. The scratch block is not needed.
                            Marshal.WriteInt64(MemUtils.PtrOffset(this.GetBuffer(), attribute.Offset), BitConverter.DoubleToInt64Bits((double)Variants.VarToDateTime(Value)));
                            this[Name] = false;
                            Marshal.FreeHGlobal(ptr);
                            // Zeroing ptr skips the SetAttributeValue call after the switch and
                            // keeps the finally block from freeing the block a second time.
                            ptr = IntPtr.Zero;
                            break;

                        case 10:
                            // Booleans are stored as one byte, 1 or 0; AttrValueEx treats any
                            // non-zero byte as true.
                            Marshal.WriteByte(ptr, (byte)(Convert.ToBoolean(Value) ? 1 : 0));
                            break;

                        case 11:
                        {
                            long num4 = Convert.ToInt64(Value);
                            Marshal.WriteInt64(ptr, num4);
                            break;
                        }
                        case 12:
                        case 0x1b:
                            // ToOACurrency scales by 10000 into a 64-bit integer, so 12.5 is
                            // stored as 125000. decimal.FromOACurrency in AttrValueEx reverses
                            // this.
                            Marshal.WriteInt64(ptr, decimal.ToOACurrency(Convert.ToDecimal(Value)));
                            break;

                        case 0x19:
                        case 0x1a:
                        {
                            string wideText = Variants.VarToStr(Value);
                            // Likewise an inline wide string is padded to at least attribute.Size
                            // bytes.
                            if ((attribute.DataType == 0x19) && ((wideText?.Length ?? 0) * 2 < attribute.Size))
                            {
                                // Example: with Size 9 the text is padded to (9 + 1) / 2 = 5
                                // characters, or 10 bytes, so all 9 bytes copied by
                                // SetAttributeValue lie inside the marshalled string.
                                wideText = (wideText ?? "").PadRight((attribute.Size + 1) / 2, '\0');
                            }
                            IntPtr uniPtr = Marshal.StringToHGlobalUni(wideText);
                            try
                            {
                                this.SetAttributeValue(Name, uniPtr);
                            }
                            finally
                            {
                                Marshal.FreeHGlobal(uniPtr);
                            }
                            break;
                        }
                        case 0x1c:
                        {
                            // The branch is chosen from the variant's type code. Each branch fills
                            // FValue, and any other kind raises EConvertError before anything is
                            // written.
                            int num3 = Variants.VarType(Value);
                            if ((num3 == 2) || (num3 == 3) || ((num3 >= 0x10) && (num3 <= 0x12)))
                            {
                                FValue = FMTBcd.IntegerToBcd(Convert.ToInt32(Value));
                                FValue.Assign();
                            }
                            else if ((num3 >= 4) && (num3 <= 6))
                            {
                                FValue = FMTBcd.DoubleToBcd(Convert.ToDouble(Value));
                                FValue.Assign();
                            }
                            else if ((num3 == 0x13) || (num3 == 20))
                            {
                                // These codes are read as a 64-bit integer and converted through
                                // their decimal text, instead of being narrowed to the 32-bit int
                                // that IntegerToBcd is given above.
                                long num5 = Convert.ToInt64(Value);
                                FValue = FMTBcd.StrToBcd(SysUtils.IntToStr(num5));
                                FValue.Assign();
                            }
                            else if (Variants.VarIsStr(Value))
                            {
                                FValue = FMTBcd.StrToBcd(Variants.VarToStr(Value));
                                FValue.Assign();
                            }
                            else if (Variants.VarType(Value) == FMTBcd.VarFMTBcd())
                            {
                                FValue = FMTBcd.VarToBcd(Value);
                                FValue.Assign();
                            }
                            else
                            {
                                throw new EConvertError(Elrevia.Delphi.Units.System.LoadResString(typeof(DAConsts), "Devart.Dac.DAConsts:SCannotConvertType"));
                            }
                            // The BCD is serialized into 34 bytes, the same count AttrValueEx
                            // reads back.
                            Marshal.Copy(TBcd.ToBytes(FValue), 0, ptr, 0x22);
                            break;
                        }
                        default:
                            throw new EConvertError(Elrevia.Delphi.Units.System.LoadResString(typeof(DAConsts), "Devart.Dac.DAConsts:SCannotConvertType"));
                    }
                    // ptr is Zero here only for the string and date/time cases, which have already
                    // stored their value.
                    if (ptr != IntPtr.Zero)
                    {
                        this.SetAttributeValue(Name, ptr);
                    }
                }
                finally
                {
                    // Also runs when a conversion throws, so the scratch block is not leaked.
                    if (ptr != IntPtr.Zero)
                    {
                        Marshal.FreeHGlobal(ptr);
                    }
                }
            }
        }

        /// <summary>
        /// Reads one attribute as a variant. A set null flag or a missing buffer gives Null, and
        /// scalars are decoded from the field bytes. A complex attribute gives its shared object
        /// when AllowObject is true, or otherwise its string form; blobs are read as wide or ANSI
        /// text according to IsUnicode.
        /// </summary>
        [return: Variant]
        public object AttrValueEx([In] string Name, bool AllowObject)
        {
            IntPtr ptr = IntPtr.Zero;
            bool isBlank = false;
            bool nativeBuffer = false;
            this.GetAttributeValue(Name, ref ptr, ref isBlank, ref nativeBuffer);
            if (isBlank)
            {
                return Variants.Null();
            }
            TAttribute attribute = base.ObjectType.AttributeByName(Name);
            switch (attribute.DataType)
            {
                case 1:
                    // Inline ANSI text is read up to its first null byte, so the null padding that
                    // SetAttrValue adds does not appear in the result.
                    return Marshal.PtrToStringAnsi(ptr);

                case 3:
                    return Marshal.ReadInt16(ptr);

                case 4:
                    return Marshal.ReadInt32(ptr);

                case 5:
                    return BitConverter.Int64BitsToDouble(Marshal.ReadInt64(ptr));

                case 6:
                case 7:
                case 8:
                    // The eight bytes hold a TDateTime as a double, as written by
                    // SetAttributeValue or SetAttrValue.
                    return (TDateTime)BitConverter.Int64BitsToDouble(Marshal.ReadInt64(ptr));

                case 10:
                    return Marshal.ReadByte(ptr) != 0;

                case 11:
                    return Marshal.ReadInt64(ptr);

                case 12:
                case 0x1b:
                    return decimal.FromOACurrency(Marshal.ReadInt64(ptr));

                case 20:
                    // The field holds a pointer to a separately allocated string; a Zero pointer
                    // gives null.
                    return Marshal.PtrToStringAnsi(Marshal.ReadIntPtr(ptr));

                case 0x19:
                    return Marshal.PtrToStringUni(ptr);

                case 0x1a:
                    return Marshal.PtrToStringUni(Marshal.ReadIntPtr(ptr));

                case 0x1c:
                {
                    object bcdValue = null;
                    byte[] bytes = new byte[0x22];
                    // The 34 bytes written by SetAttrValue are copied out and wrapped in an FMTBcd
                    // variant.
                    Marshal.Copy(ptr, bytes, 0, 0x22);
                    FMTBcd.VarFMTBcdCreate(ref bcdValue, TBcd.FromBytes(bytes));
                    return bcdValue;
                }
            }
            // A type with no scalar case above that is also not complex cannot be read, so it
            // raises EConvertError.
            if (!TPgSQLRecordSet.RecordSetFactory.Instance.IsComplexFieldType(attribute.DataType))
            {
                throw new EConvertError(Elrevia.Delphi.Units.System.LoadResString(typeof(DAConsts), "Devart.Dac.DAConsts:SCannotConvertType"));
            }
            TSharedObject obj = (TSharedObject)MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(ptr));
            if (AllowObject)
            {
                // The returned object is the one the row holds, so changes made to it change the
                // row.
                return obj;
            }
            switch (attribute.DataType)
            {
                case 13:
                case 14:
                case 30:
                case 0x6c:
                    if (((TBlob)obj).IsUnicode)
                    {
                        return ((TBlob)obj).AsWideString;
                    }
                    return ((TBlob)obj).AsAnsiString;

                case 15:
                    return ((TPgRow)obj).AsString;

                // A cursor attribute is returned as its name; the cast expects the slot's object
                // to be a TPgRefCursor.
                case 0x20:
                    return ((TPgRefCursor)obj).CursorName;

                case 0x6d:
                case 0x6e:
                case 0x6f:
                    return ((TCustomPgTimeStamp)obj).AsString;

                case 0x70:
                    return ((TPgInterval)obj).AsString;

                case 0x73:
                case 0x74:
                case 0x75:
                case 0x76:
                case 0x77:
                case 120:
                    return ((TPgGeometric)obj).AsString;

                default:
                    throw new EConvertError(Elrevia.Delphi.Units.System.LoadResString(typeof(DAConsts), "Devart.Dac.DAConsts:SCannotConvertType"));
            }
        }

        /// <summary>
        /// Returns the shared object in a complex attribute's slot, but only when DataType matches
        /// the attribute's type exactly. The null flag is not checked and GetBuffer may allocate
        /// the row, so an object is returned even for a null attribute.
        /// </summary>
        protected internal TSharedObject GetAsObject([In] string Name, ushort DataType)
        {
            this.CheckRowType();
            TAttribute attribute = base.ObjectType.AttributeByName(Name);
            if (attribute.DataType != DataType)
            {
                throw new EConvertError(Elrevia.Delphi.Units.System.LoadResString(typeof(DAConsts), "Devart.Dac.DAConsts:SCannotConvertType"));
            }
            IntPtr ptr = this.GetBuffer();
            IntPtr ptr2 = MemUtils.PtrOffset(ptr, attribute.Offset);
            return (TSharedObject)MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(ptr2));
        }

        /// <summary>
        /// Puts Value into a complex attribute's slot and clears its null flag. A different object
        /// replaces the current one: the current one is freed, the slot takes Value's GC handle,
        /// and Value gets an added reference, so the row holds its own reference to it.
        /// </summary>
        protected internal void SetAsObject([In] string Name, ushort DataType, TSharedObject Value)
        {
            this.CheckRowType();
            TAttribute attribute = base.ObjectType.AttributeByName(Name);
            if (attribute.DataType != DataType)
            {
                throw new EConvertError(Elrevia.Delphi.Units.System.LoadResString(typeof(DAConsts), "Devart.Dac.DAConsts:SCannotConvertType"));
            }
            IntPtr ptr = this.GetBuffer();
            IntPtr ptr2 = MemUtils.PtrOffset(ptr, attribute.Offset);
            TSharedObject gCHandleTarget = (TSharedObject)MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(ptr2));
            // Passing the object already in the slot changes nothing but the null flag.
            if (!object.Equals(Value, gCHandleTarget))
            {
                gCHandleTarget.Free();
                Marshal.WriteIntPtr(ptr2, Value.GCHandle);
                Value.AddRef();
            }
            this[Name] = false;
        }

        /// <summary>
        /// Each typed getter and setter pair below passes one fixed data-type code to GetAsObject
        /// or SetAsObject. Using one on an attribute of another type raises EConvertError.
        /// </summary>
        protected internal TPgDate GetAsPgDate([In] string Name) => 
            ((TPgDate)this.GetAsObject(Name, 0x6d));

        protected internal void SetAsPgDate([In] string Name, TPgDate Value)
        {
            this.SetAsObject(Name, 0x6d, Value);
        }

        protected internal TPgTime GetAsPgTime([In] string Name) => 
            ((TPgTime)this.GetAsObject(Name, 0x6e));

        protected internal void SetAsPgTime([In] string Name, TPgTime Value)
        {
            this.SetAsObject(Name, 0x6e, Value);
        }

        protected internal TPgTimeStamp GetAsPgTimeStamp([In] string Name) => 
            ((TPgTimeStamp)this.GetAsObject(Name, 0x6f));

        protected internal void SetAsPgTimeStamp([In] string Name, TPgTimeStamp Value)
        {
            this.SetAsObject(Name, 0x6f, Value);
        }

        protected internal TPgInterval GetAsPgInterval([In] string Name) => 
            ((TPgInterval)this.GetAsObject(Name, 0x70));

        protected internal void SetAsPgInterval([In] string Name, TPgInterval Value)
        {
            this.SetAsObject(Name, 0x70, Value);
        }

        protected internal TPgSQLLargeObject GetAsPgLargeObject([In] string Name) => 
            ((TPgSQLLargeObject)this.GetAsObject(Name, 0x6c));

        protected internal void SetAsPgLargeObject([In] string Name, TPgSQLLargeObject Value)
        {
            this.SetAsObject(Name, 0x6c, Value);
        }

        protected internal TPgPoint GetAsPgPoint([In] string Name) => 
            ((TPgPoint)this.GetAsObject(Name, 0x73));

        protected internal void SetAsPgPoint([In] string Name, TPgPoint Value)
        {
            this.SetAsObject(Name, 0x73, Value);
        }

        protected internal TPgLSeg GetAsPgLSeg([In] string Name) => 
            ((TPgLSeg)this.GetAsObject(Name, 0x74));

        protected internal void SetAsPgLSeg([In] string Name, TPgLSeg Value)
        {
            this.SetAsObject(Name, 0x74, Value);
        }

        protected internal TPgBox GetAsPgBox([In] string Name) => 
            ((TPgBox)this.GetAsObject(Name, 0x75));

        protected internal void SetAsPgBox([In] string Name, TPgBox Value)
        {
            this.SetAsObject(Name, 0x75, Value);
        }

        protected internal TPgPath GetAsPgPath([In] string Name) => 
            ((TPgPath)this.GetAsObject(Name, 0x76));

        protected internal void SetAsPgPath([In] string Name, TPgPath Value)
        {
            this.SetAsObject(Name, 0x76, Value);
        }

        protected internal TPgPolygon GetAsPgPolygon([In] string Name) => 
            ((TPgPolygon)this.GetAsObject(Name, 0x77));

        protected internal void SetAsPgPolygon([In] string Name, TPgPolygon Value)
        {
            this.SetAsObject(Name, 0x77, Value);
        }

        protected internal TPgCircle GetAsPgCircle([In] string Name) => 
            ((TPgCircle)this.GetAsObject(Name, 120));

        protected internal void SetAsPgCircle([In] string Name, TPgCircle Value)
        {
            this.SetAsObject(Name, 120, Value);
        }

        protected internal TPgCursor GetAsPgCursor([In] string Name) => 
            ((TPgCursor)this.GetAsObject(Name, 0x20));

        protected internal void SetAsPgCursor([In] string Name, TPgCursor Value)
        {
            this.SetAsObject(Name, 0x20, Value);
        }

        protected internal TPgRow GetAsPgRow([In] string Name) => 
            ((TPgRow)this.GetAsObject(Name, 15));

        protected internal void SetAsPgRow([In] string Name, TPgRow Value)
        {
            this.SetAsObject(Name, 15, Value);
        }

        /// <summary>
        /// Frees the objects and strings referenced from the field slots before freeing the block
        /// that holds those slots. It then zeroes FBuffer, so later calls do nothing and reads see
        /// an empty row.
        /// </summary>
        protected internal void FreeBuffer()
        {
            if (this.FBuffer != IntPtr.Zero)
            {
                this.FreeComplexFields();
                Marshal.FreeHGlobal(this.FBuffer);
                this.FBuffer = IntPtr.Zero;
            }
        }

        /// <summary>
        /// Allocates on first use. The block is allocated and filled before complex-field objects
        /// are created in it, because CreateComplexFields writes into FBuffer.
        /// </summary>
        protected internal IntPtr GetBuffer()
        {
            if (this.FBuffer == IntPtr.Zero)
            {
                this.AllocBuffer();
                this.CreateComplexFields();
            }
            return this.FBuffer;
        }

        /// <summary>
        /// Allocates RowType.BufferSize bytes, zeroes the data area and sets every null flag to
        /// 0xff. A fresh row therefore reads as all null, and its string pointer slots start as
        /// Zero, which SetAttributeValue treats as nothing to free.
        /// </summary>
        protected internal void AllocBuffer()
        {
            this.FBuffer = Marshal.AllocHGlobal(this.RowType.BufferSize);
            MemUtils.FillChar(this.FBuffer, base.ObjectType.Size, 0);
            MemUtils.FillChar(MemUtils.PtrOffset(this.FBuffer, base.ObjectType.Size), base.ObjectType.AttributeCount, 0xff);
        }

        /// <summary>
        /// Calls InternalCreateComplexField for every attribute with its offset, type, subtype and
        /// object type, so complex slots hold object handles before any value is set.
        /// FreeComplexFields releases them.
        /// </summary>
        protected internal void CreateComplexFields()
        {
            int index = 0;
            int count = (base.ObjectType.AttributeCount - 1) + 1;
            while (index != count)
            {
                TAttribute attribute = base.ObjectType[index];
                TPgSQLRecordSet.InternalCreateComplexField(TPgSQLRecordSet.RecordSetFactory.Instance, this.FBuffer, null, true, attribute.Offset, attribute.DataType, attribute.SubDataType, attribute.ObjectType, null, true);
                index++;
            }
        }

        /// <summary>
        /// Releases what the fields own. Pointer-stored strings are freed with FreeHGlobal when
        /// non-zero, and each complex object is freed through its handle; scalar fields own
        /// nothing.
        /// </summary>
        protected internal void FreeComplexFields()
        {
            int index = 0;
            int count = (base.ObjectType.AttributeCount - 1) + 1;
            while (index != count)
            {
                TAttribute attribute = base.ObjectType[index];
                switch (attribute.DataType)
                {
                    case 20:
                    case 0x1a:
                    {
                        // The slot holds the string pointer written by SetAttributeValue or
                        // Assign, or Zero if none was stored.
                        IntPtr ptr = Marshal.ReadIntPtr(this.FBuffer, attribute.Offset);
                        if (ptr != IntPtr.Zero)
                        {
                            Marshal.FreeHGlobal(ptr);
                        }
                        break;
                    }
                    case 13:
                    case 14:
                    case 15:
                    case 30:
                    case 0x20:
                    case 0x6c:
                    case 0x6d:
                    case 0x6e:
                    case 0x6f:
                    case 0x70:
                    case 0x73:
                    case 0x74:
                    case 0x75:
                    case 0x76:
                    case 0x77:
                    case 120:
                        ((TSharedObject)MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(this.FBuffer, attribute.Offset))).Free();
                        break;
                }
                index++;
            }
        }

        /// <summary>
        /// The Disposed_ guard makes repeat calls do nothing. The buffer is freed before the base
        /// class is disposed.
        /// </summary>
        public override void Dispose()
        {
            if (!this.Disposed_)
            {
                this.FreeBuffer();
                base.Dispose();
                this.Disposed_ = true;
            }
        }

        /// <summary>
        /// Renders the row as a parenthesized, comma-separated list. A null attribute leaves its
        /// position empty, while an empty string is written as "" by AppendQuotedValue, so the two
        /// stay distinct: values 1, null and "a b" give (1,,"a b"). A row without a type gives an
        /// empty string.
        /// </summary>
        protected internal string GetAsString()
        {
            string Result_;
            if (base.ObjectType == null)
            {
                Result_ = "";
            }
            else
            {
                StringBuilder sb = new StringBuilder(0x400);
                try
                {
                    sb.Append('(');
                    int index = 0;
                    int num2 = (base.ObjectType.AttributeCount - 1) + 1;
                    while (index != num2)
                    {
                        if (index > 0)
                        {
                            sb.Append(',');
                        }
                        TAttribute attribute = base.ObjectType[index];
                        // get_AttrValue returns complex attributes in string form, so a nested row
                        // appears as its own parenthesized text, which is then quoted.
                        object attrValue = this.get_AttrValue(attribute.Name);
                        if (!Variants.VarIsNull(attrValue))
                        {
                            // Each value goes through ValueToText for its data type and is then
                            // decoded from UTF-8 before quoting.
                            string Value = CRFunctions.Utf8Decode(TPgTextConverter.ValueToText(TPgTextConverter.ConverterKind.Instance, attrValue, attribute.DataType, true, false, false));
                            TPgRow.AppendQuotedValue(Value, sb);
                        }
                        index++;
                    }
                    sb.Append(')');
                    Result_ = sb.ToString();
                }
                finally
                {
                    TObjectHelper.Free(sb);
                }
            }
            return Result_;
        }

        /// <summary>
        /// Parses the text form written by GetAsString into the attributes in order. Inside a field
        /// a backslash takes the next character literally, a double quote opens or closes a quoted
        /// section, and inside quotes "" stands for one quote. An empty field sets its attribute
        /// null, and attributes with no field at the end are set null. Too many fields, an unclosed
        /// row or text after the closing parenthesis raise EConvertError.
        /// </summary>
        protected internal void SetAsString([In] string Value)
        {
            PgValueHolder ms = new PgValueHolder();
            ms.Value = Value;
            // An empty string on a row without a type is accepted and changes nothing; any other
            // input needs a row type.
            if ((SysUtils.CompareStr(ms.Value, "") != 0) || (base.ObjectType != null))
            {
                this.CheckRowType();
                if (base.ObjectType.AttributeCount != 0)
                {
                    // Position is 1-based, so the current character is always Value[Position - 1].
                    ms.Position = 1;
                    PgObjectsUni.ScanBlanks(ms.Value, ref ms.Position);
                    TPgRow.CheckPosition(ref ms);
                    if (ms.Value[ms.Position - 1] != '(')
                    {
                        TPgRow.ThrowInvalidRowString();
                    }
                    ms.Position++;
                    TPgRow.CheckPosition(ref ms);
                    // Per-field state: attribute is the field being read and num its index. num3
                    // is where the field began, pSrc is where the next unappended run begins, str
                    // is the text gathered so far, and flag says whether the parser is inside
                    // quotes.
                    TAttribute attribute = null;
                    int num = 0;
                    int pSrc = 0;
                    int num3 = 0;
                    string str = "";
                    bool flag = false;
                    while (true)
                    {
                        if (attribute == null)
                        {
                            // A field beyond the last attribute makes the string invalid, as with
                            // "(1,2,3)" for a two-attribute type.
                            if (num == base.ObjectType.AttributeCount)
                            {
                                TPgRow.ThrowInvalidRowString();
                            }
                            attribute = base.ObjectType[num];
                            flag = false;
                            num3 = ms.Position;
                            pSrc = ms.Position;
                        }
                        char ch = ms.Value[ms.Position - 1];
                        bool finished = false;
                        switch (ch)
                        {
                            case ')':
                            case ',':
                                if (!flag)
                                {
                                    // Nothing between the separators, not even quotes, means null.
                                    // "" instead gives an empty string, because Position has moved
                                    // past the quotes.
                                    if (ms.Position == num3)
                                    {
                                        this[attribute.Name] = true;
                                    }
                                    else
                                    {
                                        // Values are stored through set_AttrValue as strings, so
                                        // SetAttrValue's conversions parse them for the
                                        // attribute's type.
                                        str = str + ms.Value.Substring(pSrc - 1, (ms.Position - pSrc));
                                        this.set_AttrValue(attribute.Name, str);
                                    }
                                    num++;
                                    attribute = null;
                                    str = "";
                                    // The closing parenthesis ends the loop, and Position then
                                    // points just past it.
                                    if (ch == ')')
                                    {
                                        ms.Position++;
                                        finished = true;
                                    }
                                }
                                break;

                            // The text before the backslash is appended, and pSrc moves to the
                            // escaped character. The loop's Position++ then steps over that
                            // character, so it is not read as a separator or quote: for a\,b the
                            // comma stays in the value and the field reads a,b.
                            case '\\':
                                str = str + ms.Value.Substring(pSrc - 1, (ms.Position - pSrc));
                                ms.Position++;
                                pSrc = ms.Position;
                                break;

                            case '"':
                                // A quote at the last character cannot be valid, since a closing
                                // parenthesis must follow; this check also keeps the look-ahead
                                // below inside the string.
                                if (ms.Position >= (ms.Value?.Length ?? 0))
                                {
                                    TPgRow.ThrowInvalidRowString();
                                }
                                if (flag)
                                {
                                    // Inside a quoted section, a quote followed by another quote
                                    // is one literal quote, and both are consumed; any other quote
                                    // closes the section.
                                    if (ms.Value[ms.Position + 1 - 1] != '"')
                                    {
                                        str = str + ms.Value.Substring(pSrc - 1, (ms.Position - pSrc));
                                        pSrc = ms.Position + 1;
                                        flag = false;
                                    }
                                    else
                                    {
                                        str = str + ms.Value.Substring(pSrc - 1, (ms.Position - pSrc)) + "\"";
                                        ms.Position++;
                                        pSrc = ms.Position + 1;
                                    }
                                }
                                else
                                {
                                    // An opening quote appends the text before it and starts the
                                    // quoted section after it.
                                    str = str + ms.Value.Substring(pSrc - 1, (ms.Position - pSrc));
                                    flag = true;
                                    pSrc = ms.Position + 1;
                                }
                                break;
                        }
                        if (finished)
                        {
                            break;
                        }
                        // Running past the end without a closing parenthesis raises EConvertError
                        // here.
                        ms.Position++;
                        TPgRow.CheckPosition(ref ms);
                    }
                    // Only blanks may follow the closing parenthesis.
                    PgObjectsUni.ScanBlanks(ms.Value, ref ms.Position);
                    if (ms.Position <= (ms.Value?.Length ?? 0))
                    {
                        TPgRow.ThrowInvalidRowString();
                    }
                    // Attributes with no field in the text are set null, as with "(1)" for a
                    // three-attribute type.
                    int num4 = num;
                    int num5 = (base.ObjectType.AttributeCount - 1) + 1;
                    while (num4 != num5)
                    {
                        attribute = base.ObjectType[num4];
                        this[attribute.Name] = true;
                        num4++;
                    }
                }
            }
        }

        /// <summary>
        /// Returns null when no type is set or when the object type is not a TPgRowType.
        /// </summary>
        protected internal TPgRowType GetRowType()
        {
            return (base.ObjectType as TPgRowType);
        }

        /// <summary>
        /// A different type changes the layout, so the old buffer and everything it owns are freed
        /// before the new type is set. Setting the same type keeps the values.
        /// </summary>
        protected internal void SetRowType(TPgRowType Value)
        {
            if (!object.Equals(Value, base.ObjectType))
            {
                this.FreeBuffer();
                this.SetObjectType(Value);
            }
        }

        /// <summary>
        /// Returns true for an empty string, so an empty value stays distinct from null in the text
        /// form. It also returns true for any value containing a blank, quote, parenthesis, comma
        /// or backslash, which the parser would otherwise read as structure.
        /// </summary>
        private static bool NeedsQuoting([In] string Value)
        {
            bool Result_;
            if (SysUtils.CompareStr(Value, "") == 0)
            {
                Result_ = true;
            }
            else
            {
                Result_ = false;
                int num = 1;
                int num2 = Value?.Length ?? 0;
                int index = num;
                while (index != (num2 + 1))
                {
                    switch (Value[index - 1])
                    {
                        case ' ':
                        case '"':
                        case '(':
                        case ')':
                        case ',':
                        case '\\':
                            Result_ = true;
                            break;
                    }
                    index++;
                }
            }
            return Result_;
        }

        /// <summary>
        /// Writes Value with every backslash and quote prefixed by a backslash, copying the runs
        /// between them in one Append each. The result is wrapped in quotes when NeedsQuoting says
        /// so: for a"b the output is "a\"b".
        /// </summary>
        private static void AppendQuotedValue([In] string Value, StringBuilder sb)
        {
            char num;
            bool flag = TPgRow.NeedsQuoting(Value);
            if (flag)
            {
                sb.Append('"');
            }
            int startIndex = 1;
            int num6 = 1;
            int num7 = Value?.Length ?? 0;
            int index = num6;
            while (index != (num7 + 1))
            {
                num = Value[index - 1];
                if ((num == '\\') || (num == '"'))
                {
                    sb.Append(Value, startIndex - 1, index - startIndex);
                    sb.Append('\\');
                    sb.Append(num);
                    startIndex = index + 1;
                }
                index++;
            }
            // Appends the rest after the last escaped character, or the whole value if there was
            // none.
            sb.Append(Value, startIndex - 1, (Value?.Length ?? 0) - startIndex + 1);
            if (flag)
            {
                sb.Append('"');
            }
        }

        private static void ThrowInvalidRowString()
        {
            throw new EConvertError("Invalid ROW string");
        }

        /// <summary>
        /// Raises EConvertError when Position is past the end, which keeps the character reads in
        /// SetAsString inside the string.
        /// </summary>
        private static void CheckPosition([In] ref PgValueHolder a)
        {
            int index = a.Position;
            string s = a.Value;
            if (index > (s?.Length ?? 0))
            {
                TPgRow.ThrowInvalidRowString();
            }
        }

        /// <summary>
        /// Setting the type goes through SetRowType, which frees the current buffer when the type
        /// changes.
        /// </summary>
        [Browsable(false)]
        public TPgRowType RowType
        {
            get
            {
                TPgRowType rowType = this.GetRowType();
                return rowType;
            }
            set
            {
                this.SetRowType(value);
            }
        }

        /// <summary>
        /// Reading this property allocates the buffer and its complex objects if the row has none
        /// yet.
        /// </summary>
        [Browsable(false)]
        public IntPtr Buffer
        {
            get
            {
                IntPtr buffer = this.GetBuffer();
                return buffer;
            }
        }

        [Browsable(false)]
        public string AsString
        {
            get
            {
                string asString = this.GetAsString();
                return asString;
            }
            [param: In]
            set
            {
                this.SetAsString(value);
            }
        }

        /// <summary>
        /// Reads or writes an attribute's null flag by name. Setting it allocates the buffer;
        /// reading it does not.
        /// </summary>
        [Browsable(false)]
        [IndexerName("AttrIsNull")]
        public bool this[[In] string Name]
        {
            get
            {
                bool attrIsNull = this.GetAttrIsNull(Name);
                return attrIsNull;
            }
            set
            {
                this.SetAttrIsNull(Name, value);
            }
        }

        /// <summary>
        /// Complex attributes come back as strings; AttrValueEx with AllowObject true returns the
        /// object itself.
        /// </summary>
        [return: Variant]
        public object get_AttrValue([In] string Name)
        {
            object attrValue = this.GetAttrValue(Name);
            return attrValue;
        }

        /// <summary>
        /// Null or empty variants mark the attribute null; other values are converted according to
        /// the attribute's data type.
        /// </summary>
        public void set_AttrValue([In] string Name, [In, Variant] object Value)
        {
            this.SetAttrValue(Name, Value);
        }

        /// <summary>
        /// Typed access to complex attributes; each accessor checks that the attribute has the
        /// matching data type.
        /// </summary>
        public TPgDate get_AttrAsPgDate([In] string Name)
        {
            TPgDate asPgDate = this.GetAsPgDate(Name);
            return asPgDate;
        }

        public void set_AttrAsPgDate([In] string Name, TPgDate Value)
        {
            this.SetAsPgDate(Name, Value);
        }

        public TPgTime get_AttrAsPgTime([In] string Name)
        {
            TPgTime asPgTime = this.GetAsPgTime(Name);
            return asPgTime;
        }

        public void set_AttrAsPgTime([In] string Name, TPgTime Value)
        {
            this.SetAsPgTime(Name, Value);
        }

        public TPgTimeStamp get_AttrAsPgTimeStamp([In] string Name)
        {
            TPgTimeStamp asPgTimeStamp = this.GetAsPgTimeStamp(Name);
            return asPgTimeStamp;
        }

        public void set_AttrAsPgTimeStamp([In] string Name, TPgTimeStamp Value)
        {
            this.SetAsPgTimeStamp(Name, Value);
        }

        public TPgInterval get_AttrAsPgInterval([In] string Name)
        {
            TPgInterval asPgInterval = this.GetAsPgInterval(Name);
            return asPgInterval;
        }

        public void set_AttrAsPgInterval([In] string Name, TPgInterval Value)
        {
            this.SetAsPgInterval(Name, Value);
        }

        public TPgSQLLargeObject get_AttrAsPgLargeObject([In] string Name)
        {
            TPgSQLLargeObject asPgLargeObject = this.GetAsPgLargeObject(Name);
            return asPgLargeObject;
        }

        public void set_AttrAsPgLargeObject([In] string Name, TPgSQLLargeObject Value)
        {
            this.SetAsPgLargeObject(Name, Value);
        }

        public TPgPoint get_AttrAsPgPoint([In] string Name)
        {
            TPgPoint asPgPoint = this.GetAsPgPoint(Name);
            return asPgPoint;
        }

        public void set_AttrAsPgPoint([In] string Name, TPgPoint Value)
        {
            this.SetAsPgPoint(Name, Value);
        }

        public TPgLSeg get_AttrAsPgLSeg([In] string Name)
        {
            TPgLSeg asPgLSeg = this.GetAsPgLSeg(Name);
            return asPgLSeg;
        }

        public void set_AttrAsPgLSeg([In] string Name, TPgLSeg Value)
        {
            this.SetAsPgLSeg(Name, Value);
        }

        public TPgBox get_AttrAsPgBox([In] string Name)
        {
            TPgBox asPgBox = this.GetAsPgBox(Name);
            return asPgBox;
        }

        public void set_AttrAsPgBox([In] string Name, TPgBox Value)
        {
            this.SetAsPgBox(Name, Value);
        }

        public TPgPath get_AttrAsPgPath([In] string Name)
        {
            TPgPath asPgPath = this.GetAsPgPath(Name);
            return asPgPath;
        }

        public void set_AttrAsPgPath([In] string Name, TPgPath Value)
        {
            this.SetAsPgPath(Name, Value);
        }

        public TPgPolygon get_AttrAsPgPolygon([In] string Name)
        {
            TPgPolygon asPgPolygon = this.GetAsPgPolygon(Name);
            return asPgPolygon;
        }

        public void set_AttrAsPgPolygon([In] string Name, TPgPolygon Value)
        {
            this.SetAsPgPolygon(Name, Value);
        }

        public TPgCircle get_AttrAsPgCircle([In] string Name)
        {
            TPgCircle asPgCircle = this.GetAsPgCircle(Name);
            return asPgCircle;
        }

        public void set_AttrAsPgCircle([In] string Name, TPgCircle Value)
        {
            this.SetAsPgCircle(Name, Value);
        }

        public TPgCursor get_AttrAsPgCursor([In] string Name)
        {
            TPgCursor asPgCursor = this.GetAsPgCursor(Name);
            return asPgCursor;
        }

        public void set_AttrAsPgCursor([In] string Name, TPgCursor Value)
        {
            this.SetAsPgCursor(Name, Value);
        }

        public TPgRow get_AttrAsPgRow([In] string Name)
        {
            TPgRow asPgRow = this.GetAsPgRow(Name);
            return asPgRow;
        }

        public void set_AttrAsPgRow([In] string Name, TPgRow Value)
        {
            this.SetAsPgRow(Name, Value);
        }

        /// <summary>
        /// Runs the PgObjectsUni class constructor before TPgRow is first used, so that its static
        /// state is initialized before SetAsString calls ScanBlanks.
        /// </summary>
        static TPgRow()
        {
            RuntimeHelpers.RunClassConstructor(typeof(PgObjectsUni).TypeHandle);
        }
    }
}
