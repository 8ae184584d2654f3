/*
 * Exposes an OCI collection instance as a resizable array whose items can be read and written as
 * strings, numbers, dates, nested objects, references or LOBs. Item accessors call CheckAlloc,
 * fetch the element's data and indicator pointers with OCICollGetElem, and dispatch on ItemType
 * and ItemSubType, which come from the first attribute of ObjectType. Scalar getters return 0, an
 * empty string or a null pointer for a missing or null element. Setters call CheckIndex first,
 * which grows the collection through Size, SetSize, InsertItem and AppendItem. Value setters then
 * store with OCICollAssignElem and set the array's own indicator to not null. Object, reference
 * and LOB getters keep one wrapper per index in the inherited FObjects list, and ChildAlloc uses
 * that list to rebind a child to its element.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace Devart.Odac
{
    /// <summary>
    /// OCI object array class
    /// </summary>
    [Elrevia.Delphi.TUnitNameAttribute("Devart.Odac.OraObjectsUni")]
    public class TOraArray : TOraObject
    {
        /// <summary>
        /// Type codes matched against the DataType and SubDataType of ObjectType[0]. Only the codes
        /// listed here are handled by the switches below, and any other item type makes the typed
        /// accessors raise EConvertError.
        /// </summary>
        private const ushort otChar = 1;
        private const ushort otInt8 = 4;
        private const ushort otFloat = 5;
        private const ushort otDate = 8;
        private const ushort otNumber = 11;
        private const ushort otBlob = 13;
        private const ushort otObject = 15;
        private const ushort otRef = 16;
        private const ushort otTable = 17;
        private const ushort otVarray = 18;
        private const ushort otMLSlabel = 25;
        private const ushort otLongRaw = 102;
        private const ushort otClob = 103;
        private const ushort otBFloat = 118;
        private const ushort otBDouble = 119;
        private const ushort otNClob = 122;
        private const ushort otLongVarchar = 123;
        /// <summary>
        /// Sign flag passed to OCINumberToInt and OCINumberFromInt so that OCI numbers convert as
        /// signed integers.
        /// </summary>
        private const uint OCI_NUMBER_SIGNED = 2;

        /// <summary>
        /// Creates array of specified object type
        /// </summary>
        public TOraArray(TOraType ObjectType = null) : base(ObjectType)
        {
        }

        /// <summary>
        /// Method appends or truncates array to specified size
        /// </summary>
        internal void SetSize(int Value)
        {
            CheckAlloc(true);

            // Growth goes through InsertItem(Value - 1), which appends null elements until index
            // Value - 1 exists, so Size ends equal to Value. Shrinking trims OldSize - Value
            // elements from the end: a size of 5 set to 3 trims 2, and setting the current size
            // trims 0.
            int OldSize = Size;
            if (Value > OldSize)
                InsertItem(Value - 1);
            else
                Check(Devart.Odac.Units.OraCallUni.OCICollTrim(FOCIEnv, FOCIError, OldSize - Value, Instance));
        }

        /// <summary>
        /// Method returns collection maximum size
        /// </summary>
        internal int GetMaxSize()
        {
            CheckAlloc(true);
            // OCICollMax takes only the environment and the collection, with no error handle, so
            // its result is returned directly without Check.
            int Result = Devart.Odac.Units.OraCallUni.OCICollMax(FOCIEnv, Instance);
            return Result;
        }

        /// <summary>
        /// Method returns array item type
        /// </summary>
        internal ushort GetItemType()
        {
            // CheckType confirms the object type is a table or varray before the first attribute,
            // which describes the element, is read.
            CheckType();
            ushort Result = ObjectType[0].DataType;
            return Result;
        }

        /// <summary>
        /// Method returns array item sub type
        /// </summary>
        internal ushort GetItemSubType()
        {
            CheckType();
            // Same source as GetItemType, but SubDataType is what separates binary float and
            // binary double items from plain OCI numbers in the numeric accessors.
            ushort Result = ObjectType[0].SubDataType;
            return Result;
        }

        /// <summary>
        /// Method checks if array item with specified index exists
        /// </summary>
        internal bool GetItemExists(int Index)
        {
            CheckAlloc(true);

            bool Result;
            IntPtr ppElem = default(IntPtr), ppInd = default(IntPtr);
            int Exists = default(int);
            // Only the exists flag is used; ppElem and ppInd are filled but ignored. The index is
            // not passed through CheckIndex, so this query never changes Size.
            Check(Devart.Odac.Units.OraCallUni.OCICollGetElem(FOCIEnv, FOCIError, Instance, Index, ref Exists, ref ppElem, ref ppInd));
            Result = (Exists == 1);
            return Result;
        }

        /// <summary>
        /// Method checks if array item is null by specified index
        /// </summary>
        internal bool GetItemIsNull(int Index)
        {
            CheckAlloc(true);

            bool Result;
            IntPtr ppElem = default(IntPtr), ppInd = default(IntPtr);
            int Exists = default(int);
            Check(Devart.Odac.Units.OraCallUni.OCICollGetElem(FOCIEnv, FOCIError, Instance, Index, ref Exists, ref ppElem, ref ppInd));
            // A missing element is reported as not null. For an existing element, any nonzero
            // indicator such as -1 counts as null.
            if ((Exists == 1))
                Result = Marshal.ReadInt16(ppInd) != 0;
            else
                Result = false;
            return Result;
        }

        /// <summary>
        /// Method sets array item null by specified index
        /// </summary>
        internal void SetItemIsNull(int Index, bool Value)
        {
            CheckAlloc(true);
            // CheckIndex grows the collection first so the element at Index exists and ppInd below
            // points at a real indicator.
            CheckIndex(Index);

            IntPtr ppElem = default(IntPtr), ppInd = default(IntPtr);
            int Exists = default(int);
            Check(Devart.Odac.Units.OraCallUni.OCICollGetElem(FOCIEnv, FOCIError, Instance, Index, ref Exists, ref ppElem, ref ppInd));
            // The indicator is written in place, then passed back to OCICollAssignElem together
            // with the element's own data pointer. -1 marks the element null and 0 not null.
            if (Value)
                Marshal.WriteInt16(ppInd, -1);
            else
                Marshal.WriteInt16(ppInd, 0);
            Check(Devart.Odac.Units.OraCallUni.OCICollAssignElem(FOCIEnv, FOCIError, Index, ppElem, ppInd, Instance));
        }

        /// <summary>
        /// Method returns array item as OCIString
        /// </summary>
        internal IntPtr GetItemAsOCIString(int Index)
        {
            CheckAlloc(true);

            IntPtr ppElem = default(IntPtr), ppInd = default(IntPtr);
            IntPtr Result;
            int Exists = default(int);
            Check(Devart.Odac.Units.OraCallUni.OCICollGetElem(FOCIEnv, FOCIError, Instance, Index, ref Exists, ref ppElem, ref ppInd));
            // Returns the OCIString handle stored in the element, or IntPtr.Zero when the
            // element is missing or the indicator is nonzero.
            if ((Exists == 1) && (Marshal.ReadInt16(ppInd) == 0))
                Result = Marshal.ReadIntPtr(ppElem);
            else
                Result = IntPtr.Zero;
            return Result;
        }

        /// <summary>
        /// Method sets array item as OCIString
        /// </summary>
        internal void SetItemAsOCIString(int Index, IntPtr Value)
        {
            CheckAlloc(true);
            CheckIndex(Index);

            // OCICollAssignElem copies the string into the element and always stores it with a
            // not-null indicator. To null an item, use SetItemIsNull.
            Check(Devart.Odac.Units.OraCallUni.OCICollAssignElem(FOCIEnv, FOCIError, Index, Value, Devart.Odac.Units.OraObjectsUni.NotNullInd, Instance));
            // After a value setter assigns successfully, the array's own indicator is set to 0, so
            // the collection as a whole is no longer null.
            Marshal.WriteInt16(Indicator, 0);
        }

        /// <summary>
        /// Method returns array item as DateTime
        /// </summary>
        internal TDateTime GetItemAsDateTime(int Index)
        {
            CheckAlloc(true);

            TDateTime Result;
            IntPtr ppElem = default(IntPtr), ppInd = default(IntPtr);
            int Exists = default(int);
            Check(Devart.Odac.Units.OraCallUni.OCICollGetElem(FOCIEnv, FOCIError, Instance, Index, ref Exists, ref ppElem, ref ppInd));
            // The element is an OCIDate: a 16-bit year at offset 0, then one byte each for month,
            // day, hour, minute and second at offsets 2 to 6. The year is read signed and cast
            // back to ushort for EncodeDate.
            if ((Exists == 1) && (Marshal.ReadInt16(ppInd) == 0))
            {
                switch (ItemType)
                {
                    case otDate:
                        {
                            Result = Elrevia.Vcl.Units.SysUtils.EncodeDate((ushort)Marshal.ReadInt16(ppElem), Marshal.ReadByte(ppElem, 2), Marshal.ReadByte(ppElem, 3));
                            TDateTime Time = Elrevia.Vcl.Units.SysUtils.EncodeTime(Marshal.ReadByte(ppElem, 4), Marshal.ReadByte(ppElem, 5), Marshal.ReadByte(ppElem, 6), 0);
                            // For a negative date value, the time fraction is subtracted so that
                            // it moves further from zero. A date of -1 with a time of 0.25 (6:00)
                            // gives -1.25, while a date of 1 gives 1.25.
                            if (Result < (TDateTime)0)
                                Result = Result - Time;
                            else
                                Result = Result + Time;
                            break;
                        }

                    default:
                        throw new EConvertError("Cannot convert type to Date");
                }
            }
            else
                Result = (TDateTime)(0);
            return Result;
        }

        /// <summary>
        /// Method sets array item as DateTime
        /// </summary>
        internal unsafe void SetItemAsDateTime(int Index, TDateTime Value)
        {
            CheckAlloc(true);
            CheckIndex(Index);

            // A scratch OCIDate is built in unmanaged memory, and OCICollAssignElem copies it into
            // the collection. The buffer is therefore freed in finally whether the assign succeeds
            // or not. The method is unsafe only so that sizeof(OCIDate) compiles.
            IntPtr ppElem = Marshal.AllocHGlobal(sizeof(OCIDate));
            try
            {
                ushort Year = default(ushort), Month = default(ushort), Day = default(ushort), Hour = default(ushort), Min = default(ushort), Sec = default(ushort), MSec = default(ushort);
                switch (ItemType)
                {
                    case otDate:
                        {
                            // Milliseconds from DecodeTime are dropped because the OCIDate time
                            // holds only hours, minutes and seconds. The & 0xFF masks keep each
                            // field to one byte.
                            Elrevia.Vcl.Units.SysUtils.DecodeDate(Value, ref Year, ref Month, ref Day);
                            Elrevia.Vcl.Units.SysUtils.DecodeTime(Value, ref Hour, ref Min, ref Sec, ref MSec);
                            Marshal.WriteInt16(ppElem, (short)Year);
                            Marshal.WriteByte(ppElem, 2, (byte)(Month & 0xFF));
                            Marshal.WriteByte(ppElem, 3, (byte)(Day & 0xFF));
                            Marshal.WriteByte(ppElem, 4, (byte)(Hour & 0xFF));
                            Marshal.WriteByte(ppElem, 5, (byte)(Min & 0xFF));
                            Marshal.WriteByte(ppElem, 6, (byte)(Sec & 0xFF));
                            break;
                        }

                    default:
                        throw new EConvertError("Cannot convert type to Float");
                }
                Check(Devart.Odac.Units.OraCallUni.OCICollAssignElem(FOCIEnv, FOCIError, Index, ppElem, Devart.Odac.Units.OraObjectsUni.NotNullInd, Instance));
            }
            finally
            {
                Marshal.FreeHGlobal(ppElem);
            }
            // Reached only when the assign did not raise, so a failing call leaves the array's
            // indicator unchanged.
            Marshal.WriteInt16(Indicator, 0);
        }

        /// <summary>
        /// Method returns array item as Double
        /// </summary>
        internal double GetItemAsFloat(int Index)
        {
            double Result = default(double);
            IntPtr ppElem = default(IntPtr), ppInd = default(IntPtr);
            int Exists = default(int);
            byte[] buf = default(byte[]);

            CheckAlloc(true);
            // The type check happens before the element is fetched, so a non-numeric item raises
            // EConvertError even when the element is missing or null.
            switch (ItemType)
            {
                case otInt8:
                case otFloat:
                case otNumber:
                    {
                        Check(Devart.Odac.Units.OraCallUni.OCICollGetElem(FOCIEnv, FOCIError, Instance, Index, ref Exists, ref ppElem, ref ppInd));
                        if (((Exists == 1) && (Marshal.ReadInt16(ppInd) == 0)))
                        {
                            // ItemSubType picks the storage format. Binary double items hold 8 raw
                            // IEEE bytes and binary float items hold 4. Every other numeric item
                            // is an OCI number, which OCINumberToReal converts into an 8-byte
                            // double.
                            switch (ItemSubType)
                            {
                                case otBDouble:
                                    {
                                        Result = BitConverter.Int64BitsToDouble(Marshal.ReadInt64(ppElem));
                                        break;
                                    }

                                case otBFloat:
                                    {
                                        // BitConverter.ToSingle reads from a managed byte array,
                                        // so the 4 bytes are copied out first.
                                        buf = new byte[4];
                                        Marshal.Copy(ppElem, buf, 0, 4);
                                        Result = BitConverter.ToSingle(buf, 0);
                                        break;
                                    }

                                default:
                                    Check(Devart.Odac.Units.OraCallUni.OCINumberToReal(FOCIError, ppElem, 8, ref Result));
                                    break;
                            }
                        }
                        else
                            Result = 0;
                        break;
                    }

                default:
                    throw new EConvertError("Cannot convert type to Float");
            }
            return Result;
        }

        /// <summary>
        /// Method sets array item as Double
        /// </summary>
        internal void SetItemAsFloat(int Index, double Value)
        {
            CheckAlloc(true);
            CheckIndex(Index);

            IntPtr ppElem;
            float f = 0;
            switch (ItemType)
            {
                case otInt8:
                case otFloat:
                case otNumber:
                    {
                        // 22 bytes is the size of an OCI number, the largest of the three formats.
                        // Binary double uses the first 8 bytes of the buffer and binary float the
                        // first 4.
                        ppElem = Marshal.AllocHGlobal(22);
                        try
                        {
                            switch (ItemSubType)
                            {
                                case otBDouble:
                                    {
                                        Marshal.WriteInt64(ppElem, BitConverter.DoubleToInt64Bits(Value));
                                        break;
                                    }

                                case otBFloat:
                                    {
                                        {
                                            // C# turns an out-of-range double-to-float cast into
                                            // infinity without throwing, so the explicit test is
                                            // what rejects the value. For example, 1e40 becomes
                                            // infinity and raises OverflowException, and so does
                                            // NaN.
                                            checked
                                            {
                                                f = (float)Value;
                                                {
                                                    if (float.IsInfinity(f) || float.IsNaN(f))
                                                    {
                                                        throw new OverflowException();
                                                    }
                                                }

                                            }
                                        }

                                        byte[] targetArr = BitConverter.GetBytes(f);
                                        Marshal.Copy(targetArr, 0, ppElem, 4);
                                        break;
                                    }

                                default:
                                    // OCINumberFromReal encodes the 8-byte double into the 22-byte
                                    // buffer as an OCI number.
                                    Check(Devart.Odac.Units.OraCallUni.OCINumberFromReal(FOCIError, ref Value, 8, ppElem));
                                    break;
                            }
                            // OCICollAssignElem copies the buffer into the collection, which is
                            // why the finally block can free it right after.
                            Check(Devart.Odac.Units.OraCallUni.OCICollAssignElem(FOCIEnv, FOCIError, Index, ppElem, Devart.Odac.Units.OraObjectsUni.NotNullInd,
                                Instance));
                            Marshal.WriteInt16(Indicator, 0);
                        }
                        finally
                        {
                            Marshal.FreeHGlobal(ppElem);
                        }
                        break;
                    }

                default:
                    throw new EConvertError("Cannot convert type to Float");
            }
        }

        /// <summary>
        /// Method returns array item as Integer
        /// </summary>
        internal int GetItemAsInteger(int Index)
        {
            IntPtr ppElem = default(IntPtr), ppInd = default(IntPtr);
            int Exists = default(int);
            long i64val = 0;
            byte[] buf = default(byte[]);

            CheckAlloc(true);
            int Result;
            switch (ItemType)
            {
                case otInt8:
                case otFloat:
                case otNumber:
                    {
                        Check(Devart.Odac.Units.OraCallUni.OCICollGetElem(FOCIEnv, FOCIError, Instance, Index, ref Exists, ref ppElem, ref ppInd));
                        if (((Exists == 1) && (Marshal.ReadInt16(ppInd) == 0)))
                        {
                            switch (ItemSubType)
                            {
                                case otBDouble:
                                    {
                                        // Math.Round uses banker's rounding, so 2.5 becomes 2 and
                                        // 3.5 becomes 4 before the cast to int.
                                        Result = (int)System.Math.Round(BitConverter.Int64BitsToDouble(Marshal.ReadInt64(ppElem)));
                                        break;
                                    }

                                case otBFloat:
                                    {
                                        buf = new byte[4];
                                        Marshal.Copy(ppElem, buf, 0, 4);
                                        Result = (int)System.Math.Round(BitConverter.ToSingle(buf, 0));
                                        break;
                                    }

                                default:
                                    // OCINumberToInt is asked for a signed 4-byte result written
                                    // into i64val, which starts at 0. The int cast then keeps the
                                    // low 32 bits.
                                    Check(Devart.Odac.Units.OraCallUni.OCINumberToInt(FOCIError, ppElem, 4, OCI_NUMBER_SIGNED, ref i64val));
                                    Result = (int)i64val;
                                    break;
                            }
                        }
                        else
                            Result = 0;
                        break;
                    }

                default:
                    throw new EConvertError("Cannot convert type to Integer");
            }
            return Result;
        }

        /// <summary>
        /// Method sets array item as Integer
        /// </summary>
        internal void SetItemAsInteger(int Index, int Value)
        {
            CheckAlloc(true);
            CheckIndex(Index);

            float fval = 0;
            IntPtr ppElem;
            long i64val = 0;
            switch (ItemType)
            {
                case otInt8:
                case otFloat:
                case otNumber:
                    {
                        ppElem = Marshal.AllocHGlobal(22);
                        try
                        {
                            switch (ItemSubType)
                            {
                                case otBDouble:
                                    {
                                        // The int widens to double implicitly, and every int is
                                        // exact as a double, so 2147483647 is stored unchanged.
                                        Marshal.WriteInt64(ppElem, BitConverter.DoubleToInt64Bits(Value));
                                        break;
                                    }

                                case otBFloat:
                                    {
                                        {
                                            checked
                                            {
                                                // Every int is within float range, but a float keeps
                                                // only 24 bits of precision, so 16777217 is stored
                                                // as 16777216.
                                                fval = (float)(double)Value;
                                                {
                                                    if (float.IsInfinity(fval))
                                                    {
                                                        throw new OverflowException();
                                                    }
                                                }

                                            }
                                        }

                                        byte[] targetArr = BitConverter.GetBytes(fval);
                                        Marshal.Copy(targetArr, 0, ppElem, 4);
                                        break;
                                    }

                                default:
                                    // The value is widened to long for the call, which is told to
                                    // read 4 signed bytes from it.
                                    i64val = Value;
                                    Check(Devart.Odac.Units.OraCallUni.OCINumberFromInt(FOCIError, ref i64val, 4, OCI_NUMBER_SIGNED, ppElem));
                                    break;
                            }
                            Check(Devart.Odac.Units.OraCallUni.OCICollAssignElem(FOCIEnv, FOCIError, Index, ppElem, Devart.Odac.Units.OraObjectsUni.NotNullInd,
                                Instance));
                            Marshal.WriteInt16(Indicator, 0);
                        }
                        finally
                        {
                            Marshal.FreeHGlobal(ppElem);
                        }
                        break;
                    }

                default:
                    throw new EConvertError("Cannot convert type to Integer");
            }
        }

        /// <summary>
        /// Method returns array item as Int64
        /// </summary>
        internal long GetItemAsLargeInt(int Index)
        {
            long Result = default(long);
            IntPtr ppElem = default(IntPtr), ppInd = default(IntPtr);
            int Exists = default(int);
            byte[] buf = default(byte[]);

            CheckAlloc(true);
            switch (ItemType)
            {
                case otInt8:
                case otFloat:
                case otNumber:
                    {
                        Check(Devart.Odac.Units.OraCallUni.OCICollGetElem(FOCIEnv, FOCIError, Instance, Index, ref Exists, ref ppElem, ref ppInd));
                        if ((Exists == 1) && (Marshal.ReadInt16(ppInd) == 0))
                        {
                            switch (ItemSubType)
                            {
                                case otBDouble:
                                    {
                                        // Same banker's rounding as GetItemAsInteger, cast to long
                                        // instead of int.
                                        Result = (long)System.Math.Round(BitConverter.Int64BitsToDouble(Marshal.ReadInt64(ppElem)));
                                        break;
                                    }

                                case otBFloat:
                                    {
                                        buf = new byte[4];
                                        Marshal.Copy(ppElem, buf, 0, 4);
                                        Result = (long)System.Math.Round(BitConverter.ToSingle(buf, 0));
                                        break;
                                    }

                                default:
                                    // The OCI number is converted straight into the 8-byte Result
                                    // as a signed integer.
                                    Check(Devart.Odac.Units.OraCallUni.OCINumberToInt(FOCIError, ppElem, 8, OCI_NUMBER_SIGNED, ref Result));
                                    break;
                            }
                        }
                        else
                            Result = 0;
                        break;
                    }

                default:
                    throw new EConvertError("Cannot convert type to Integer");
            }
            return Result;
        }

        /// <summary>
        /// Method sets array item as Int64
        /// </summary>
        internal void SetItemAsLargeInt(int Index, long Value)
        {
            CheckAlloc(true);
            CheckIndex(Index);

            IntPtr ppElem;
            double dval;
            float fval = 0;
            switch (ItemType)
            {
                case otInt8:
                case otFloat:
                case otNumber:
                    {
                        ppElem = Marshal.AllocHGlobal(22);
                        try
                        {
                            switch (ItemSubType)
                            {
                                case otBDouble:
                                    {
                                        checked
                                        {
                                            // A long above 2^53 loses precision as a double; for
                                            // example, 9007199254740993 is stored as
                                            // 9007199254740992.
                                            dval = Value;
                                            if (double.IsInfinity(dval))
                                            {
                                                throw new OverflowException();
                                            }
                                        }

                                        Marshal.WriteInt64(ppElem, BitConverter.DoubleToInt64Bits(dval));
                                        break;
                                    }

                                case otBFloat:
                                    {
                                        {
                                            checked
                                            {
                                                // The long goes through double before float, and
                                                // each narrowing step has its own infinity test.
                                                // Precision drops to 24 bits, so 16777217 is stored
                                                // as 16777216.
                                                dval = Value;
                                                if (double.IsInfinity(dval))
                                                {
                                                    throw new OverflowException();
                                                }
                                                fval = (float)dval;
                                                if (float.IsInfinity(fval))
                                                {
                                                    throw new OverflowException();
                                                }
                                            }
                                        }

                                        byte[] targetArr = BitConverter.GetBytes(fval);
                                        Marshal.Copy(targetArr, 0, ppElem, 4);
                                        break;
                                    }

                                default:
                                    // OCINumberFromInt reads all 8 bytes of Value as a signed
                                    // integer, so the whole long range is stored exactly.
                                    Check(Devart.Odac.Units.OraCallUni.OCINumberFromInt(FOCIError, ref Value, 8, OCI_NUMBER_SIGNED, ppElem));
                                    break;
                            }
                            Check(Devart.Odac.Units.OraCallUni.OCICollAssignElem(FOCIEnv, FOCIError, Index, ppElem, Devart.Odac.Units.OraObjectsUni.NotNullInd,
                                Instance));
                            Marshal.WriteInt16(Indicator, 0);
                        }
                        finally
                        {
                            Marshal.FreeHGlobal(ppElem);
                        }
                        break;
                    }

                default:
                    throw new EConvertError("Cannot convert type to Integer");
            }
        }

        /// <summary>
        /// Method returns array item as UnicodeString
        /// </summary>
        internal string GetItemAsString(int Index)
        {
            // GetItemAsString and SetItemAsString are aliases of the wide-string accessors.
            string Result = GetItemAsWideString(Index);
            return Result;
        }

        /// <summary>
        /// Method sets array item as UnicodeString
        /// </summary>
        internal void SetItemAsString(int Index, [In] string Value)
        {
            // Same path as set_ItemAsWideString, including its CheckIndex growth.
            SetItemAsWideString(Index, Value);
        }

        /// <summary>
        /// Method returns array item as AnsiString
        /// </summary>
        internal AnsiString GetItemAsAnsiString(int Index)
        {
            IntPtr ppElem = default(IntPtr), ppInd = default(IntPtr);
            int Exists = default(int);

            CheckAlloc(true);
            Check(Devart.Odac.Units.OraCallUni.OCICollGetElem(FOCIEnv, FOCIError, Instance, Index, ref Exists, ref ppElem, ref ppInd));

            AnsiString Result;
            // A missing or null element gives Data null here, whereas the wide-string reader
            // returns an empty string.
            if ((Exists == 1) && (Marshal.ReadInt16(ppInd) == 0))
            {
                switch (ItemType)
                {
                    case otChar:
                        // A char item is read as a null-terminated ANSI string from the OCIString,
                        // then re-encoded to bytes with Encoding.Default. The bytes therefore
                        // follow that encoding rather than the raw buffer.
                        Result.Data = System.Text.Encoding.Default.GetBytes(Marshal.PtrToStringAnsi(Devart.Odac.Units.OraCallUni.OCIStringPtr(FOCIEnv, Marshal.ReadIntPtr(ppElem))));
                        break;

                    case otMLSlabel:
                        // Label items are read as UTF-16 text, then encoded with Encoding.Default
                        // in the same way.
                        Result.Data = System.Text.Encoding.Default.GetBytes(Marshal.PtrToStringUni(Devart.Odac.Units.OraCallUni.OCIStringPtr(FOCIEnv, Marshal.ReadIntPtr(ppElem))));
                        break;

                    default:
                        throw new EConvertError("Cannot convert type to String");
                }
            }
            else
                Result.Data = null;
            return Result;
        }

        /// <summary>
        /// Method sets array item as AnsiString
        /// </summary>
        internal void SetItemAsAnsiString(int Index, [In] AnsiString Value)
        {
            CheckAlloc(true);
            CheckIndex(Index);

            IntPtr ppElem = default(IntPtr), ppInd = default(IntPtr), ppStr;
            int Exists = default(int);

            switch (ItemType)
            {
                case otChar:
                    // ppElem points at the element's OCIString pointer slot, which
                    // OCIStringAssignText below fills or resizes. CheckIndex has already grown the
                    // array, so Exists is expected to be 1, and the assert only fires in debug
                    // builds.
                    Check(Devart.Odac.Units.OraCallUni.OCICollGetElem(FOCIEnv, FOCIError, Instance, Index, ref Exists, ref ppElem, ref ppInd));
                    if (Exists != 1)
                        System.Diagnostics.Debug.Assert(false);
                    {
                        AnsiString NewValue = Value;
                        // An empty or null value becomes a single zero byte, so the length passed
                        // below is 1. With Data null, the text is "", whose ANSI buffer holds only
                        // its terminator, and that one byte is what is stored.
                        if ((NewValue.Data == null) || (NewValue.Data.Length == 0))
                        {
                            byte[] Byte = new byte[1];
                            Byte[0] = 0;
                            NewValue.Data = Byte;
                        }

                        // For a non-empty value, the length passed is the byte count of
                        // Value.Data.
                        ppStr = Marshal.StringToHGlobalAnsi((Value.Data != null) ? System.Text.Encoding.Default.GetString(Value.Data) : "");
                        int Res = Devart.Odac.Units.OraCallUni.OCIStringAssignText(FOCIEnv, FOCIError, ppStr,
                            (NewValue.Data != null) ? (uint)NewValue.Data.Length : 0, ppElem);
                        // The unmanaged copy is released before Check, so it is freed even when
                        // the status is an error.
                        Devart.Dac.Units.MemUtils.FreeString(ppStr);
                        Check(Res);
                    }
                    // The element's current OCIString pointer, read from the slot, is assigned
                    // back with a not-null indicator so the new text counts as a value.
                    Check(Devart.Odac.Units.OraCallUni.OCICollAssignElem(FOCIEnv, FOCIError, Index,
                        Marshal.ReadIntPtr(ppElem), Devart.Odac.Units.OraObjectsUni.NotNullInd, Instance));
                    Marshal.WriteInt16(Indicator, 0);
                    break;

                case otMLSlabel:
                    // Label items take the wide-string path after the bytes are decoded with
                    // Encoding.Default; a null Data becomes an empty string.
                    set_ItemAsWideString(Index, (Value.Data != null) ? System.Text.Encoding.Default.GetString(Value.Data) : "");
                    break;

                default:
                    throw new EConvertError("Cannot convert type to String");
            }
        }

        /// <summary>
        /// Method returns array item as UnicodeString
        /// </summary>
        internal string GetItemAsWideString(int Index)
        {
            IntPtr ppElem = default(IntPtr), ppInd = default(IntPtr);
            int Exists = default(int);

            CheckAlloc(true);
            Check(Devart.Odac.Units.OraCallUni.OCICollGetElem(FOCIEnv, FOCIError, Instance, Index, ref Exists, ref ppElem, ref ppInd));

            string Result;
            if ((Exists == 1) && (Marshal.ReadInt16(ppInd) == 0))
            {
                switch (ItemType)
                {
                    case otChar:
                        // Char items are read as ANSI and label items as UTF-16, matching how
                        // SetItemAsWideString writes them.
                        Result = Marshal.PtrToStringAnsi(Devart.Odac.Units.OraCallUni.OCIStringPtr(FOCIEnv, Marshal.ReadIntPtr(ppElem)));
                        break;

                    case otMLSlabel:
                        Result = Marshal.PtrToStringUni(Devart.Odac.Units.OraCallUni.OCIStringPtr(FOCIEnv, Marshal.ReadIntPtr(ppElem)));
                        break;

                    default:
                        throw new EConvertError("Cannot convert type to String");
                }
            }
            else
                Result = @"";
            return Result;
        }

        /// <summary>
        /// Method sets array item as UnicodeString
        /// </summary>
        internal void SetItemAsWideString(int Index, [In] string Value)
        {
            CheckAlloc(true);
            CheckIndex(Index);

            IntPtr ppElem = default(IntPtr), ppInd = default(IntPtr), ppStr;
            int Exists = default(int);

            switch (ItemType)
            {
                case otChar:
                    AnsiString AnsiValue;
                    // Char items are converted to bytes with Encoding.Default and stored through
                    // the AnsiString setter, which repeats CheckAlloc and CheckIndex.
                    AnsiValue.Data = (Value != null) ? System.Text.Encoding.Default.GetBytes(Value) : null;
                    set_ItemAsAnsiString(Index, AnsiValue);
                    break;

                case otMLSlabel:
                    Check(Devart.Odac.Units.OraCallUni.OCICollGetElem(FOCIEnv, FOCIError, Instance, Index, ref Exists, ref ppElem, ref ppInd));
                    if (Exists != 1)
                        System.Diagnostics.Debug.Assert(false);
                    ppStr = Marshal.StringToHGlobalUni(Value);
                    // The length is in bytes, two per UTF-16 char: "abc" is passed as 6, and a
                    // null Value gives 0.
                    int Res = Devart.Odac.Units.OraCallUni.OCIStringAssignText(FOCIEnv, FOCIError, ppStr, (uint)((Value != null ? Value.Length : 0) * 2), ppElem);
                    // Freed before Check, as in the ANSI setter, so an error status does not keep
                    // the buffer alive.
                    Devart.Dac.Units.MemUtils.FreeString(ppStr);
                    Check(Res);
                    Check(Devart.Odac.Units.OraCallUni.OCICollAssignElem(FOCIEnv, FOCIError, Index, Marshal.ReadIntPtr(ppElem), Devart.Odac.Units.OraObjectsUni.NotNullInd,
                        Instance));
                    Marshal.WriteInt16(Indicator, 0);
                    break;

                default:
                    throw new EConvertError("Cannot convert type to String");
            }
        }

        /// <summary>
        /// Method returns array item as TOraObject
        /// </summary>
        internal TOraObject GetItemAsObject(int Index)
        {
            CheckAlloc(true);
            if (ItemType != otObject)
                throw new EConvertError("Cannot convert type to Object");

            IntPtr ppInd = default(IntPtr), ppObj = default(IntPtr);
            int Exists = default(int);
            int Count = default(int);

            // Count is the size before any growth. The loop below appends elements from Count up
            // to Index inclusive: with Count 2 and Index 4 it appends three items, at 2, 3 and 4.
            Check(Devart.Odac.Units.OraCallUni.OCICollSize(FOCIEnv, FOCIError, Instance, ref Count));

            // The first attribute describes the element type. Its object type's DataSize gives the
            // byte size of the scratch buffer used for each append.
            Devart.Dac.TAttribute fAttr = ObjectType[0];
            if (fAttr == null)
                Devart.Odac.Units.OraErrorUni.RaiseError("Invalid attribute name");

            if (Index >= Count)
            {
                for (int I = Count; I <= Index; I++)
                {
                    IntPtr Item;
                    // Each scratch buffer is uninitialised but appended with NullIndStruct, so the
                    // new element is null. OCICollAppend copies the buffer, which lets it be freed
                    // right after.
                    if ((fAttr.DataType == otObject))
                        Item = Marshal.AllocHGlobal((fAttr.ObjectType as TOraType).DataSize);
                    else
                        throw new EConvertError("Cannot convert type to Object");
                    Check(
                        Devart.Odac.Units.OraCallUni.OCICollAppend(FOCIEnv, FOCIError, Item, Devart.Odac.Units.OraObjectsUni.NullIndStruct,
                            Instance));
                    if (fAttr.DataType == otObject)
                        Marshal.FreeHGlobal(Item);
                }
            }
            // The array is marked not null before the element is fetched, since it now holds an
            // element at Index.
            Marshal.WriteInt16(Indicator, 0);
            Check(Devart.Odac.Units.OraCallUni.OCICollGetElem(FOCIEnv, FOCIError, Instance, Index, ref Exists, ref ppObj, ref ppInd));

            TOraObject Result;
            // FObjects caches one wrapper per index. An entry that is missing, null or not a
            // TOraObject is replaced with a new wrapper.
            if ((FObjects != null) && (Index < FObjects.Count))
                Result = FObjects.get_Items(Index) as TOraObject;
            else
                Result = null;
            if (Result == null)
            {
                if (FObjects == null)
                {
                    FObjects = new TList();
                }
                if ((ItemType == otObject))
                    Result = new TOraObject(null);
                else
                    throw new EConvertError("Cannot convert type to Object");
                // The new wrapper is owned by this array, typed by the element's object type, and
                // shares the array's service context.
                Result.FOwner = this;
                Result.ObjectType = ObjectType[0].ObjectType as TOraType;
                Result.OCISvcCtx = FSvcCtx;
                // FObjects is padded with nulls up to Index. With a cache of 1 entry and Index 3,
                // nulls are added at 1, 2 and 3 before slot 3 is set.
                while (Index >= FObjects.Count)
                    FObjects.Add(null);

                FObjects.set_Items(Index, Result);
            }
            // Even a cached wrapper is repointed at the element instance and indicator on every
            // call, because those pointers come fresh from OCICollGetElem.
            if ((Exists == 1))
            {
                Result.Instance = ppObj;
                Result.Indicator = ppInd;
            }
            return Result;
        }

        /// <summary>
        /// Method sets array item as TOraObject
        /// </summary>
        internal void SetItemAsObject(int Index, TOraObject Value)
        {
            CheckAlloc(true);
            CheckIndex(Index);
            // The object's own Instance and Indicator are copied into the element, so the
            // element's null state follows Value's indicator instead of NotNullInd.
            if ((ItemType == otObject))
                Check(Devart.Odac.Units.OraCallUni.OCICollAssignElem(FOCIEnv, FOCIError, Index, Value.Instance, Value.Indicator,
                    Instance));
            else
                throw new EConvertError("Cannot convert type to Integer");
            Marshal.WriteInt16(Indicator, 0);
        }

        /// <summary>
        /// Method returns array item as TOraRef
        /// </summary>
        internal TOraRef GetItemAsRef(int Index)
        {
            CheckAlloc(true);
            if (ItemType != otRef)
                throw new EConvertError("Cannot convert type to Reference");

            IntPtr ppInd = default(IntPtr), ppObj = default(IntPtr);
            int Exists = default(int);
            int Count = default(int);

            // Same growth and caching steps as GetItemAsObject, but for reference items and
            // TOraRef wrappers.
            Check(Devart.Odac.Units.OraCallUni.OCICollSize(FOCIEnv, FOCIError, Instance, ref Count));

            Devart.Dac.TAttribute fAttr = ObjectType[0];
            if (fAttr == null)
                Devart.Odac.Units.OraErrorUni.RaiseError("Invalid attribute name");

            if (Index >= Count)
            {
                for (int I = Count; I <= Index; I++)
                {
                    IntPtr Item;
                    if ((fAttr.DataType == otRef))
                        Item = Marshal.AllocHGlobal((fAttr.ObjectType as TOraType).DataSize);
                    else
                        throw new EConvertError("Cannot convert type to Reference");
                    Check(
                        Devart.Odac.Units.OraCallUni.OCICollAppend(FOCIEnv, FOCIError, Item, Devart.Odac.Units.OraObjectsUni.NullIndStruct,
                            Instance));
                    if (fAttr.DataType == otRef)
                        Marshal.FreeHGlobal(Item);
                }
            }
            Marshal.WriteInt16(Indicator, 0);
            Check(Devart.Odac.Units.OraCallUni.OCICollGetElem(FOCIEnv, FOCIError, Instance, Index, ref Exists, ref ppObj, ref ppInd));

            TOraRef Result;
            if ((FObjects != null) && (Index < FObjects.Count))
                Result = FObjects.get_Items(Index) as TOraRef;
            else
                Result = null;
            if (Result == null)
            {
                if (FObjects == null)
                {
                    FObjects = new TList();
                }
                if ((ItemType == otRef))
                    Result = new TOraRef(null);
                else
                    throw new EConvertError("Cannot convert type to Reference");
                Result.FOwner = this;
                Result.ObjectType = ObjectType[0].ObjectType as TOraType;
                Result.OCISvcCtx = FSvcCtx;
                while (Index >= FObjects.Count)
                    FObjects.Add(null);

                FObjects.set_Items(Index, Result);
            }
            // A reference element's slot holds the OCIRef pointer, which is read out and handed to
            // the wrapper; no indicator is passed to it.
            if ((Exists == 1))
                Result.OCIRef = Marshal.ReadIntPtr(ppObj);
            return Result;
        }

        /// <summary>
        /// Method sets array item as TOraRef
        /// </summary>
        internal void SetItemAsRef(int Index, TOraRef Value)
        {
            CheckAlloc(true);
            CheckIndex(Index);
            // The reference is assigned with a not-null indicator, and Value keeps its own OCIRef.
            if ((ItemType == otRef))
                Check(Devart.Odac.Units.OraCallUni.OCICollAssignElem(FOCIEnv, FOCIError, Index, Value.OCIRef, Devart.Odac.Units.OraObjectsUni.NotNullInd, Instance));
            else
                throw new EConvertError("Cannot convert type to Reference");
            Marshal.WriteInt16(Indicator, 0);
        }

        /// <summary>
        /// Method returns array item as TOraLob
        /// </summary>
        internal TOraLob GetItemAsLob(int Index)
        {
            CheckAlloc(true);
            // Five item types count as LOBs. The same five are accepted by SetItemAsLob and share
            // one branch in AppendItem.
            if ((ItemType != otBlob) && (ItemType != otLongRaw) && (ItemType != otClob)
                && (ItemType != otNClob) && (ItemType != otLongVarchar))
                throw new EConvertError("Cannot convert type to Lob");

            int Result1;
            IntPtr ppInd = default(IntPtr), ppObj = default(IntPtr);
            int Exists = default(int);
            int Count = default(int);

            Check(Devart.Odac.Units.OraCallUni.OCICollSize(FOCIEnv, FOCIError, Instance, ref Count));

            Devart.Dac.TAttribute fAttr = ObjectType[0];
            if (fAttr == null)
                Devart.Odac.Units.OraErrorUni.RaiseError("Invalid attribute name");

            if (Index >= Count)
            {
                // Growth here goes through AppendItem, which appends a null LOB element, instead
                // of the scratch buffers used for objects and references.
                for (int I = Count; I <= Index; I++)
                    AppendItem();
            }
            Marshal.WriteInt16(Indicator, 0);
            Check(Devart.Odac.Units.OraCallUni.OCICollGetElem(FOCIEnv, FOCIError, Instance, Index, ref Exists, ref ppObj, ref ppInd));

            TOraLob Result;
            if ((FObjects != null) && (Index < FObjects.Count))
                Result = FObjects.get_Items(Index) as TOraLob;
            else
                Result = null;
            if (Result == null)
            {
                if (FObjects == null)
                {
                    FObjects = new TList();
                }
                // otBlob and otLongRaw map to ltBlob, otClob and otLongVarchar to ltClob, and
                // otNClob to ltNClob.
                switch (ItemType)
                {
                    case otBlob:
                    case otLongRaw:
                        Result = new TOraLob(FSvcCtx);
                        Result.LobType = TLobType.ltBlob;
                        break;

                    case otClob:
                    case otLongVarchar:
                        Result = new TOraLob(FSvcCtx);
                        Result.LobType = TLobType.ltClob;
                        break;

                    case otNClob:
                        Result = new TOraLob(FSvcCtx);
                        Result.LobType = TLobType.ltNClob;
                        break;

                    default:
                        throw new EConvertError("Cannot convert type to Lob");
                }
                // The locator is read and ReadLob called only when the wrapper is first created
                // and the element is not null. A cached wrapper is returned as it is, without
                // rereading.
                Result1 = Marshal.ReadInt16(ppInd);
                if (Result1 == 0)
                {
                    Result.OCILobLocator = Marshal.ReadIntPtr(ppObj);
                    Result.ReadLob();
                }
                while (Index >= FObjects.Count)
                    FObjects.Add(null);

                FObjects.set_Items(Index, Result);
            }
            return Result;
        }

        /// <summary>
        /// Method sets array item as TOraLob
        /// </summary>
        internal void SetItemAsLob(int Index, TOraLob Value)
        {
            CheckAlloc(true);
            CheckIndex(Index);
            // Value's locator is copied into the element with a not-null indicator, and Value
            // keeps its locator.
            if ((ItemType == otBlob) || (ItemType == otLongRaw) || (ItemType == otClob)
                || (ItemType == otNClob) || (ItemType == otLongVarchar))
                Check(Devart.Odac.Units.OraCallUni.OCICollAssignElem(FOCIEnv, FOCIError, Index, Value.OCILobLocator, Devart.Odac.Units.OraObjectsUni.NotNullInd,
                    Instance));
            else
                throw new EConvertError("Cannot convert type to Lob");
            Marshal.WriteInt16(Indicator, 0);
        }

        /// <summary>
        /// Virtual method checks object type
        /// </summary>
        internal protected override void CheckType()
        {
            base.CheckType();
            ushort otArr = FObjectType.DataType;
            // otTable and otVarray are 17 and 18, so the range test passes only those two codes;
            // any other object type raises an error.
            if (otArr < otTable || otArr > otVarray)
                Devart.Odac.Units.OraErrorUni.RaiseError("Type of object must be Array");
        }

        /// <summary>
        /// Method checks and extends array size
        /// </summary>
        internal protected void CheckIndex(int Index)
        {
            // Grows but never shrinks. With Size 3 and Index 5, the setter is called with 6, which
            // appends null items at 3, 4 and 5. An index already inside the array changes nothing.
            if (Index >= Size)
                Size = Index + 1;
        }

        /// <summary>
        /// Virtual method allocates child instance
        /// </summary>
        internal protected override void ChildAlloc(TOraObject Child)
        {
            // Scans the whole cache. For every index holding Child, InsertItem makes sure the
            // element exists and Child is rebound to that element's instance and indicator, so
            // with duplicates the last index wins.
            for (int i = 0, loopTo = FObjects.Count - 1; i <= loopTo; i++)
            {
                if (Equals(Child, FObjects.get_Items(i)))
                {
                    InsertItem(i);

                    int Exists = default(int);
                    IntPtr ppObj = default(IntPtr);
                    IntPtr ppInd = default(IntPtr);
                    Check(Devart.Odac.Units.OraCallUni.OCICollGetElem(FOCIEnv, FOCIError, Instance, i, ref Exists, ref ppObj, ref ppInd));
                    if (Exists == 1)
                    {
                        Child.Instance = ppObj;
                        Child.Indicator = ppInd;
                    }
                }
            }
        }

        /// <summary>
        /// Virtual method gets array size
        /// </summary>
        internal protected virtual int GetSize()
        {
            CheckAlloc(true);

            int Result = default(int);
            // Queried from OCI on every call with nothing cached, so Size reflects trims and
            // appends immediately.
            Check(Devart.Odac.Units.OraCallUni.OCICollSize(FOCIEnv, FOCIError, Instance, ref Result));
            return Result;
        }

        /// <summary>
        /// Method deletes all array elements
        /// </summary>
        public void Clear()
        {
            CheckAlloc(true);
            // FreeObjects runs before the trim. The trim count is the current size, so the
            // collection ends empty.
            FreeObjects();
            Check(Devart.Odac.Units.OraCallUni.OCICollTrim(FOCIEnv, FOCIError, GetSize(), Instance));
        }

        /// <summary>
        /// Method appends item to array
        /// </summary>
        public int AppendItem()
        {
            int Result = default(int);

            CheckAlloc(true);

            TOraObject fItem = null;
            IntPtr Item;
            // Each item type gets a template element that OCICollAppend copies. NullIndStruct
            // marks the copy null, so the appended element reads as null.
            switch (ItemType)
            {
                case otChar:
                case otMLSlabel:
                    Item = Devart.Odac.Units.OraObjectsUni.NullOCIString;
                    break;

                case otInt8:
                case otFloat:
                case otNumber:
                    Item = Devart.Odac.Units.OraObjectsUni.NullOCINumber;
                    break;

                case otDate:
                    Item = Devart.Odac.Units.OraObjectsUni.NullOCIDate;
                    break;

                case otBlob:
                case otLongRaw:
                case otClob:
                case otNClob:
                case otLongVarchar:
                    // LOB items pass IntPtr.Zero as the element.
                    Item = IntPtr.Zero;
                    break;

                case otObject:
                    // Object items need a real instance to copy, so a temporary TOraObject of the
                    // element type is created and its Instance passed. The finally block frees it
                    // after the append.
                    fItem = new TOraObject(ObjectType[0].ObjectType as TOraType);
                    Item = fItem.Instance;
                    break;

                default:
                    // Any other item type trips a debug assert and appends IntPtr.Zero.
                    Item = IntPtr.Zero;
                    System.Diagnostics.Debug.Assert(false, Devart.Dac.Units.DAConsts.SUnknownDataType);
                    break;
            }
            try
            {
                Check(
                    Devart.Odac.Units.OraCallUni.OCICollAppend(FOCIEnv, FOCIError, Item, Devart.Odac.Units.OraObjectsUni.NullIndStruct, Instance));
            }
            finally
            {
                if (ItemType == otObject)
                    fItem.Free();
            }

            // The new item's index is the size after the append minus one: a size of 3 returns 2.
            Check(Devart.Odac.Units.OraCallUni.OCICollSize(FOCIEnv, FOCIError, Instance, ref Result));
            Result--;
            return Result;
        }

        /// <summary>
        /// Method inserts item to array
        /// </summary>
        public void InsertItem(int Index)
        {
            // Appends until Index exists rather than inserting in the middle. Size 2 with Index 4
            // appends items at 2, 3 and 4, while an Index below Size appends nothing.
            int Size1 = Size;
            for (int I = Size1; I <= Index; I++)
                AppendItem();
        }

        /// <summary>
        /// Method copies collection source to current array
        /// </summary>
        public override void Assign(TOraObject Source)
        {
            // Another array is copied into this collection by OCICollAssign; any other source goes
            // to the base Assign.
            if ((Source is TOraArray))
            {
                CheckAlloc(true);
                Check(Devart.Odac.Units.OraCallUni.OCICollAssign(FOCIEnv, FOCIError, Source.Instance, Instance));
            }
            else
                base.Assign(Source);
        }

        /// <summary>
        /// Size contains the number of items in the array.
        /// </summary>
        [Browsable(false)]
        public int Size
        {
            get
            {
                // Each read calls GetSize and each write calls SetSize, so both go straight to
                // OCI.
                int Result = GetSize();
                return Result;
            }

            set
            {
                SetSize(value);
            }
        }

        /// <summary>
        /// Use MaxSize to return the maximum number of elements that an array can have.
        /// </summary>
        [Browsable(false)]
        public int MaxSize
        {
            get
            {
                // Read from OCICollMax on every access.
                int Result = GetMaxSize();
                return Result;
            }
        }

        /// <summary>
        /// Use ItemType to return type of array item.
        /// </summary>
        [Browsable(false)]
        public ushort ItemType
        {
            get
            {
                // Read through GetItemType, which runs CheckType on each access.
                ushort Result = GetItemType();
                return Result;
            }
        }

        /// <summary>
        /// Use ItemSubType to return object sub type of array item.
        /// </summary>
        [Browsable(false)]
        public ushort ItemSubType
        {
            get
            {
                // Read through GetItemSubType, so it also runs CheckType on each access.
                ushort Result = GetItemSubType();
                return Result;
            }
        }

        /// <summary>
        /// This indexed property lets you check if item with specified index exists.
        /// </summary>
        [Browsable(false), IndexerName("ItemExists")]
        public bool this[int Index]
        {
            get
            {
                // The IndexerName attribute exposes this indexer as ItemExists. It only reports
                // existence and never grows the array.
                bool Result = GetItemExists(Index);
                return Result;
            }
        }

        /// <summary>
        /// This indexed property lets you check if item is null by specified index.
        /// </summary>
        public bool get_ItemIsNull(int Index)
        {
            // Reports false for a missing index, so false alone does not prove the item exists.
            bool Result = GetItemIsNull(Index);
            return Result;
        }

        /// <summary>
        /// This indexed property lets you set item to null by specified index.
        /// </summary>
        public void set_ItemIsNull(int Index, bool Value)
        {
            // Grows the array to Index + 1 if needed, then writes the element's indicator.
            SetItemIsNull(Index, Value);
        }

        /// <summary>
        /// This indexed property lets you access array item as OCIString.
        /// </summary>
        public IntPtr get_ItemAsOCIString(int Index)
        {
            // Returns IntPtr.Zero for a missing or null item.
            IntPtr Result = GetItemAsOCIString(Index);
            return Result;
        }
        
        /// <summary>
        /// This indexed property lets you access array item as OCIString.
        /// </summary>
        public void set_ItemAsOCIString(int Index, IntPtr Value)
        {
            // The item is stored as not null and the array's indicator is cleared.
            SetItemAsOCIString(Index, Value);
        }

        /// <summary>
        /// This indexed property lets you access array item as DateTime.
        /// </summary>
        public TDateTime get_ItemAsDateTime(int Index)
        {
            // Only date items convert; a null item gives 0.
            TDateTime Result = GetItemAsDateTime(Index);
            return Result;
        }
        
        /// <summary>
        /// This indexed property lets you access array item as DateTime.
        /// </summary>
        public void set_ItemAsDateTime(int Index, TDateTime Value)
        {
            // Seconds are kept and milliseconds dropped.
            SetItemAsDateTime(Index, Value);
        }

        /// <summary>
        /// This indexed property lets you access array item as Float.
        /// </summary>
        public double get_ItemAsFloat(int Index)
        {
            // Numeric items only; binary subtypes are read as raw IEEE values.
            double Result = GetItemAsFloat(Index);
            return Result;
        }
        
        /// <summary>
        /// This indexed property lets you access array item as Float.
        /// </summary>
        public void set_ItemAsFloat(int Index, double Value)
        {
            // Raises OverflowException when a binary float item would get an infinite or NaN
            // value.
            SetItemAsFloat(Index, Value);
        }

        /// <summary>
        /// This indexed property lets you access array item as Integer.
        /// </summary>
        public int get_ItemAsInteger(int Index)
        {
            // Binary float and double values are rounded to even; OCI numbers convert as signed
            // 32-bit integers.
            int Result = GetItemAsInteger(Index);
            return Result;
        }
        
        /// <summary>
        /// This indexed property lets you access array item as Integer.
        /// </summary>
        public void set_ItemAsInteger(int Index, int Value)
        {
            // Binary float items can lose precision above 2^24.
            SetItemAsInteger(Index, Value);
        }

        /// <summary>
        /// This indexed property lets you access array item as Int64.
        /// </summary>
        public long get_ItemAsLargeInt(int Index)
        {
            // OCI numbers convert as signed 64-bit integers.
            long Result = GetItemAsLargeInt(Index);
            return Result;
        }
        
        /// <summary>
        /// This indexed property lets you access array item as Int64.
        /// </summary>
        public void set_ItemAsLargeInt(int Index, long Value)
        {
            // Binary double and float items can lose low-order digits.
            SetItemAsLargeInt(Index, Value);
        }

        /// <summary>
        /// This indexed property lets you access array item as UnicodeString.
        /// </summary>
        public string get_ItemAsString(int Index)
        {
            // Alias of get_ItemAsWideString.
            string Result = GetItemAsString(Index);
            return Result;
        }
        
        /// <summary>
        /// This indexed property lets you access array item as UnicodeString.
        /// </summary>
        public void set_ItemAsString(int Index, [In] string Value)
        {
            SetItemAsString(Index, Value);
        }

        /// <summary>
        /// This indexed property lets you access array item as AnsiString.
        /// </summary>
        public AnsiString get_ItemAsAnsiString(int Index)
        {
            // Null Data marks a missing or null item.
            AnsiString Result = GetItemAsAnsiString(Index);
            return Result;
        }
        
        /// <summary>
        /// This indexed property lets you access array item as AnsiString.
        /// </summary>
        public void set_ItemAsAnsiString(int Index, [In] AnsiString Value)
        {
            // For char items, an empty or null value is stored as one zero byte.
            SetItemAsAnsiString(Index, Value);
        }

        /// <summary>
        /// This indexed property lets you access array item as UnicodeString.
        /// </summary>
        public string get_ItemAsWideString(int Index)
        {
            // An empty string can also mean a null item; get_ItemIsNull tells them apart.
            string Result = GetItemAsWideString(Index);
            return Result;
        }
        
        /// <summary>
        /// This indexed property lets you access array item as UnicodeString.
        /// </summary>
        public void set_ItemAsWideString(int Index, [In] string Value)
        {
            SetItemAsWideString(Index, Value);
        }

        /// <summary>
        /// This indexed property lets you access array item as TOraObject.
        /// </summary>
        public TOraObject get_ItemAsObject(int Index)
        {
            // The returned wrapper is cached in FObjects and owned by the array.
            TOraObject Result = GetItemAsObject(Index);
            return Result;
        }
        
        /// <summary>
        /// This indexed property lets you access array item as TOraObject.
        /// </summary>
        public void set_ItemAsObject(int Index, TOraObject Value)
        {
            SetItemAsObject(Index, Value);
        }

        /// <summary>
        /// This indexed property lets you access array item as TOraRef.
        /// </summary>
        public TOraRef get_ItemAsRef(int Index)
        {
            // The returned TOraRef is cached in FObjects and owned by the array.
            TOraRef Result = GetItemAsRef(Index);
            return Result;
        }
        
        /// <summary>
        /// This indexed property lets you access array item as TOraRef.
        /// </summary>
        public void set_ItemAsRef(int Index, TOraRef Value)
        {
            SetItemAsRef(Index, Value);
        }

        /// <summary>
        /// This indexed property lets you access array item as TOraLob.
        /// </summary>
        public TOraLob get_ItemAsLob(int Index)
        {
            // LOB content is read only when the wrapper is first created.
            TOraLob Result = GetItemAsLob(Index);
            return Result;
        }
        
        /// <summary>
        /// This indexed property lets you access array item as TOraLob.
        /// </summary>
        public void set_ItemAsLob(int Index, TOraLob Value)
        {
            // Accepts only the five LOB item types.
            SetItemAsLob(Index, Value);
        }
    }
}
