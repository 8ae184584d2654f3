/*
 * Low-level helpers work on raw unmanaged memory for the data-access code: copying, filling and
 * comparing bytes, null-terminated ANSI and UTF-16 string routines, unsigned pointer arithmetic,
 * moving scalars into and out of unmanaged cells, GC handles and native VARIANTs. Most public
 * routines are thin wrappers over the internal byte-level primitives at the top, such as
 * CopyBuffer over CopyMemory and StrCopy over lstrcpy. The static constructor first runs the
 * static constructors of the units this one depends on, then calls InitOsVersionInfo to set
 * IsWin9x, which the four Unicode compare routines check before calling CompareStringW. A cell
 * from OrdinalToPtr or AllocOrdinal belongs to the caller until PtrToOrdinal reads it and frees
 * it, or FreeOrdinal frees it.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;

namespace Devart.Dac.Units // file MemUtils.pas
{
    public sealed class MemUtils {
        /// <summary>
        /// Read by the four *WS compare routines; InitOsVersionInfo, run from the static
        /// constructor, sets it to false, and any later write to this public field changes what
        /// those routines do.
        /// </summary>
        public static bool IsWin9x;
        /// <summary>
        /// Moves Count bytes; the two ranges may overlap (managed, so it runs off Windows too).
        /// </summary>
        internal static unsafe void CopyMemory(IntPtr Dest, IntPtr Source, uint Count) {
            byte* D = (byte*)Dest; byte* S = (byte*)Source;
            // Same address or zero bytes: nothing to move.
            if (D == S || Count == 0) return;
            // The ranges are disjoint when one ends at or before the other begins, so a bulk copy
            // is fine; otherwise copying forward when Dest is below Source, and backward when it
            // is above, reads every source byte before it is overwritten. Example: Source 100,
            // Dest 102, Count 4 copies 103 to 105 first, then 102 to 104, and so on.
            if (D + Count <= S || S + Count <= D) global::System.Buffer.MemoryCopy(S, D, Count, Count);
            else if (D < S) for (uint I = 0; I < Count; I++) D[I] = S[I];
            else for (uint I = Count; I > 0; I--) D[I - 1] = S[I - 1];
        }
        internal static unsafe IntPtr lstrcpy(IntPtr lpString1, IntPtr lpString2) {
            byte* D = (byte*)lpString1; byte* S = (byte*)lpString2;
            // The do-while writes the terminating zero too, so Dest must have room for the string
            // length plus one byte.
            do { *D++ = *S; } while (*S++ != 0);
            return lpString1;
        }
        internal static unsafe IntPtr lstrcpyn(IntPtr lpString1, IntPtr lpString2, int iMaxLength) {
            byte* D = (byte*)lpString1; byte* S = (byte*)lpString2;
            // With no room at all, nothing is written, not even a terminator.
            if (iMaxLength <= 0) return lpString1;
            // At most iMaxLength-1 bytes are copied so that the terminator still fits; e.g.
            // "ABCDE" with iMaxLength 4 gives "ABC" followed by a zero byte.
            for (int I = 0; I < iMaxLength - 1 && *S != 0; I++) *D++ = *S++;
            *D = 0;
            return lpString1;
        }
        internal static int lstrcmp(IntPtr lpString1, IntPtr lpString2) {
            // Both pointers are read as ANSI strings and compared with the current culture;
            // Math.Sign narrows the result to -1, 0 or 1. A zero pointer reads as null, which
            // string.Compare orders before any string.
            return global::System.Math.Sign(string.Compare(Marshal.PtrToStringAnsi(lpString1), Marshal.PtrToStringAnsi(lpString2), StringComparison.CurrentCulture));
        }
        internal static unsafe int lstrlen(IntPtr lpString) {
            // A zero pointer counts as an empty string instead of being read.
            if (lpString == IntPtr.Zero) return 0;
            byte* S = (byte*)lpString; int N = 0;
            while (S[N] != 0) N++;
            return N;
        }
        internal static unsafe void FillMemory(IntPtr Destination, uint Length, byte Fill) {
            byte* D = (byte*)Destination;
            // A Length of 0 writes nothing.
            for (uint I = 0; I < Length; I++) D[I] = Fill;
        }
        static MemUtils() {
            // RunClassConstructor runs each type's static constructor at most once, so these calls
            // make the listed units ready, in this order, before IsWin9x is set below.
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Variants).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(CRTypes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Windows).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.RTLConsts).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(CRFunctions).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DAConsts).TypeHandle);
            InitOsVersionInfo();
        }
        /// <summary>
        /// Variant equality: Unassigned and Null equal only themselves; arrays equal item by item;
        /// numbers of different types compare by value, anything else by its text.
        /// </summary>
        public static bool VarEqual(object Value1, object Value2) {
            // null plays the part of Unassigned and DBNull the part of Null.
            bool Empty1 = Value1 == null, Empty2 = Value2 == null;
            bool Null1 = Value1 is DBNull, Null2 = Value2 is DBNull;
            // If either side is empty or Null, the result is true only when both are the same
            // kind: null vs null is true, and null vs DBNull is false.
            if (Empty1 || Empty2 || Null1 || Null2)
                return Empty1 == Empty2 && Null1 == Null2;
            Array A1 = Value1 as Array, A2 = Value2 as Array;
            // An array never equals a non-array, and arrays of different length are unequal.
            if (A1 != null || A2 != null) {
                if (A1 == null || A2 == null || A1.Length != A2.Length)
                    return false;
                int i = 0;
                // A2 is walked in enumeration order while A1 is indexed from its lower bound, so
                // arrays with different lower bounds still match item by item; nested arrays
                // recurse. A1 is indexed with one index, so it must be one-dimensional.
                foreach (object Item in A2) {
                    if (!VarEqual(A1.GetValue(A1.GetLowerBound(0) + i), Item))
                        return false;
                    i++;
                }
                return true;
            }
            if (Value1.Equals(Value2))
                return true;
            // Strings are kept out of the numeric path, so 1 and "1" reach the text comparison
            // below and match as "1". Int 1 vs double 1.0 fails Equals but matches here as decimal
            // 1.
            if (Value1 is IConvertible && Value2 is IConvertible && !(Value1 is string) && !(Value2 is string)) {
                try {
                    // A value that cannot become a decimal, such as a DateTime or a double NaN,
                    // throws, and the comparison falls through to text.
                    return Convert.ToDecimal(Value1) == Convert.ToDecimal(Value2);
                }
                catch (Exception) {
                }
            }
            // Invariant culture keeps the text form of numbers and dates independent of the
            // current locale.
            return string.Equals(Convert.ToString(Value1, System.Globalization.CultureInfo.InvariantCulture), Convert.ToString(Value2, System.Globalization.CultureInfo.InvariantCulture));
        }

        public static bool CompareMem(IntPtr P1, IntPtr P2, int Length) {
            int I;
            bool _Result = true;
            // Runs Length times, so a Length of zero or less gives true; it stops at the first
            // unequal byte.
            for (I = Length - 1; I >= 0; I--) {
                if (Marshal.ReadByte(P1) != Marshal.ReadByte(P2)) {
                    _Result = false;
                    break;
                }
                P1 = MemUtils.PtrOffset(P1, 1);
                P2 = MemUtils.PtrOffset(P2, 1);
            }
            return _Result;
        }

        public static bool CompareGuid([In]Guid g1, [In]Guid g2) {
            bool _Result = g1 == g2;
            return _Result;
        }

        internal static void CheckTimeStamp([In]TTimeStamp ATimeStamp) {
            // A negative Time or a Date of zero or less raises EConvertError, showing the pair as
            // Date.Time.
            if (ATimeStamp.Time < 0 || ATimeStamp.Date <= 0) {
                throw new EConvertError(SysUtils.Format("'%d.%d' is not a valid timestamp", new object[2] {
                    ATimeStamp.Date,
                    ATimeStamp.Time
                }));
            }
        }

        public static TDateTime TimeStampToDateTime([In]TTimeStamp ATimeStamp) {
            CheckTimeStamp(ATimeStamp);
            // The whole days are shifted so that Date 693595 becomes 1.0; Time, in milliseconds,
            // adds a fraction of a day, so Time 43200000 adds 0.5 and the pair gives 1.5.
            TDateTime _Result = (TDateTime)(ATimeStamp.Date - 693594);
            _Result += (double)ATimeStamp.Time / 86400000;
            return _Result;
        }

        /// <summary>
        /// CopyMemory takes the destination first, so the arguments are swapped here. The two
        /// ranges may overlap.
        /// </summary>
        public static void CopyBuffer(IntPtr Source, IntPtr Dest, int Count) {
            MemUtils.CopyMemory(Dest, Source, (uint)Count);
        }

        public static AnsiString StrToAnsiChar(string Value) {
            return new AnsiString(Value);
        }

        public static void CopyBufferAnsi([In]AnsiString Source, IntPtr Dest, int Count) {
            int BufferLen = Count;
            if (Count < 0) {
                BufferLen = 0;
            }
            byte[] B = new byte[BufferLen];
            // The first Count-1 characters are encoded with the system default encoding, and the
            // last byte becomes the terminator, so Dest receives exactly Count bytes. Count must
            // be at least 1, and Source must hold at least Count-1 characters or GetBytes throws.
            Encoding.Default.GetBytes(Elrevia.Delphi.Units.System.AnsiBytesToString(Source.Data), 0, Count - 1, B, 0);
            B[Count - 1] = 0;
            Marshal.Copy(B, 0, Dest, Count);
        }

        public static void CopyBufferUni([In]string Source, IntPtr Dest, int Count) {
            int BufferLen = Count;
            if (Count < 0) {
                BufferLen = 0;
            }
            byte[] B = new byte[BufferLen];
            // (Count-2)>>1 characters take two bytes each and leave the last two bytes for a zero
            // terminator. Count 10: four characters fill bytes 0 to 7, and bytes 8 and 9 are zero.
            // Count 9: three characters fill bytes 0 to 5, and byte 6 stays zero from the new
            // array.
            Encoding.Unicode.GetBytes(Source, 0, (int)((uint)(Count - 2) >> 1), B, 0);
            B[Count - 1] = 0;
            B[Count - 2] = 0;
            Marshal.Copy(B, 0, Dest, Count);
        }

        public static void FillChar(IntPtr X, int Count, byte Value) {
            // A Count of 0 writes nothing.
            MemUtils.FillMemory(X, (uint)Count, Value);
        }

        public static byte[] DynArrayCreate(params byte[] SourceArray) {
            // The params array itself is returned, so a caller who passes an existing array gets
            // that same instance back.
            byte[] A = SourceArray;
            return A;
        }

        public static byte[] DynArrayCreate(params AnsiChar[] SourceArray) {
            // The characters become a managed string, which is then encoded with the system
            // default encoding.
            byte[] A = Encoding.Default.GetBytes(Elrevia.Delphi.Units.System.AnsiCharsToString(SourceArray, 0, -1));
            return A;
        }

        public static void ArrayCopy(byte[] SourceArray, int SourceIndex, byte[] DestinationArray, int DestinationIndex, int Length) {
            Array.Copy(SourceArray, SourceIndex, DestinationArray, DestinationIndex, Length);
        }

        /// <summary>
        /// The handle travels as an IntPtr and stays alive until FreeGCHandle frees it. Only a
        /// pinned handle can be passed to GetAddrOfPinnedObject, and pinning an object with
        /// non-blittable content throws ArgumentException.
        /// </summary>
        public static IntPtr AllocGCHandle(object Obj, [DefaultParameterValue(false)]bool Pinned) {
            IntPtr _Result;
            if (Pinned) {
                _Result = (IntPtr)GCHandle.Alloc(Obj, GCHandleType.Pinned);
            } else {
                _Result = (IntPtr)GCHandle.Alloc(Obj, GCHandleType.Normal);
            }
            return _Result;
        }

        public static object GetGCHandleTarget(IntPtr Handle) {
            object _Result;
            // A zero handle yields null instead of a cast exception.
            if (Handle == IntPtr.Zero) {
                _Result = null;
            } else {
                _Result = ((GCHandle)Handle).Target;
            }
            return _Result;
        }

        public static IntPtr GetAddrOfPinnedObject(IntPtr Handle) {
            // Handle must be a pinned GCHandle; for a normal handle AddrOfPinnedObject throws
            // InvalidOperationException.
            IntPtr _Result = ((GCHandle)Handle).AddrOfPinnedObject();
            return _Result;
        }

        public static void FreeGCHandle(IntPtr Handle) {
            ((GCHandle)Handle).Free();
        }

        public static IntPtr PtrOffset(IntPtr Value, int Offset) {
            IntPtr _Result;
            // The arithmetic width follows the process bitness, and the sum wraps within that
            // width.
            if (IntPtr.Size == 4) {
                _Result = (IntPtr)(Value.ToInt32() + Offset);
            } else {
                _Result = (IntPtr)(Value.ToInt64() + Offset);
            }
            return _Result;
        }

        public static IntPtr PtrOffset(IntPtr Value, long Offset) {
            // Always 64-bit arithmetic; in a 32-bit process the conversion back to IntPtr throws
            // OverflowException if the sum does not fit in 32 bits.
            IntPtr _Result = (IntPtr)(Value.ToInt64() + Offset);
            return _Result;
        }

        public static int PtrSubstract(IntPtr Value1, IntPtr Value2) {
            int _Result;
            if (IntPtr.Size == 4) {
                _Result = Value1.ToInt32() - Value2.ToInt32();
            } else {
                // The difference is narrowed to int, so it is only meaningful for pointers less
                // than 2 GB apart.
                _Result = (int)(Value1.ToInt64() - Value2.ToInt64());
            }
            return _Result;
        }

        public static int PtrCompare(IntPtr Value1, IntPtr Value2) {
            int _Result;
            if (IntPtr.Size == 4) {
                // Addresses compare as unsigned, so on 32-bit 0x80000000 orders after 0x7FFFFFFF
                // and gives 1, where a signed comparison would give -1.
                if ((uint)Value1.ToInt32() > (uint)Value2.ToInt32()) {
                    _Result = 1;
                } else if ((uint)Value1.ToInt32() < (uint)Value2.ToInt32()) {
                    _Result = -1;
                } else {
                    _Result = 0;
                }
            } else if ((ulong)Value1.ToInt64() > (ulong)Value2.ToInt64()) {
                _Result = 1;
            } else if ((ulong)Value1.ToInt64() < (ulong)Value2.ToInt64()) {
                _Result = -1;
            } else {
                _Result = 0;
            }
            return _Result;
        }

        public static int PtrCompare(IntPtr Value1, int Offset1, IntPtr Value2, int Offset2) {
            int _Result;
            if (IntPtr.Size == 4) {
                // The offsets are added before the unsigned cast, so what is compared is the
                // address each pointer-offset pair points to.
                if ((uint)(Value1.ToInt32() + Offset1) > (uint)(Value2.ToInt32() + Offset2)) {
                    _Result = 1;
                } else if ((uint)(Value1.ToInt32() + Offset1) < (uint)(Value2.ToInt32() + Offset2)) {
                    _Result = -1;
                } else {
                    _Result = 0;
                }
            } else if ((ulong)(Value1.ToInt64() + Offset1) > (ulong)(Value2.ToInt64() + Offset2)) {
                _Result = 1;
            } else if ((ulong)(Value1.ToInt64() + Offset1) < (ulong)(Value2.ToInt64() + Offset2)) {
                _Result = -1;
            } else {
                _Result = 0;
            }
            return _Result;
        }

        public static int PtrCompare(IntPtr Value1, long Offset1, IntPtr Value2, long Offset2) {
            int _Result;
            // This overload compares signed 64-bit values on both bitnesses, unlike the unsigned
            // comparisons above.
            if (Value1.ToInt64() + Offset1 > Value2.ToInt64() + Offset2) {
                _Result = 1;
            } else if (Value1.ToInt64() + Offset1 < Value2.ToInt64() + Offset2) {
                _Result = -1;
            } else {
                _Result = 0;
            }
            return _Result;
        }

        public static void FreeString(IntPtr P) {
            // P must come from Marshal.AllocHGlobal, as the OrdinalToPtr and AllocOrdinal cells
            // do.
            Marshal.FreeHGlobal(P);
        }

        public static IntPtr AllocOrdinal(ref sbyte Obj) {
            // The AllocOrdinal overloads only reserve an uninitialised cell of the type's size,
            // for native code to fill; the caller reads it back with PtrToOrdinal, which frees it,
            // or releases it with FreeOrdinal.
            IntPtr _Result = Marshal.AllocHGlobal(1);
            return _Result;
        }

        public static IntPtr AllocOrdinal(ref byte Obj) {
            IntPtr _Result = Marshal.AllocHGlobal(1);
            return _Result;
        }

        public static IntPtr AllocOrdinal(ref ushort Obj) {
            IntPtr _Result = Marshal.AllocHGlobal(2);
            return _Result;
        }

        public static IntPtr AllocOrdinal(ref int Obj) {
            IntPtr _Result = Marshal.AllocHGlobal(4);
            return _Result;
        }

        public static IntPtr AllocOrdinal(ref uint Obj) {
            IntPtr _Result = Marshal.AllocHGlobal(4);
            return _Result;
        }

        public static unsafe IntPtr AllocOrdinal(ref IntPtr Obj) {
            // sizeof(IntPtr) requires unsafe code and gives 4 or 8 bytes, depending on bitness.
            IntPtr _Result = Marshal.AllocHGlobal(sizeof(IntPtr));
            return _Result;
        }

        public static IntPtr OrdinalToPtr(ref double Obj) {
            IntPtr _Result = Marshal.AllocHGlobal(8);
            // The double is stored as its raw 64-bit pattern; PtrToOrdinal(ref double) turns it
            // back without loss.
            Marshal.WriteInt64(_Result, BitConverter.DoubleToInt64Bits(Obj));
            return _Result;
        }

        public static IntPtr OrdinalToPtr(ref byte Obj) {
            IntPtr _Result = Marshal.AllocHGlobal(1);
            Marshal.WriteByte(_Result, Obj);
            return _Result;
        }

        public static IntPtr OrdinalToPtr(ref short Obj) {
            IntPtr _Result = Marshal.AllocHGlobal(2);
            Marshal.WriteInt16(_Result, Obj);
            return _Result;
        }

        public static IntPtr OrdinalToPtr(ref int Obj) {
            IntPtr _Result = Marshal.AllocHGlobal(4);
            Marshal.WriteInt32(_Result, Obj);
            return _Result;
        }

        public static IntPtr OrdinalToPtr(ref long Obj) {
            IntPtr _Result = Marshal.AllocHGlobal(8);
            Marshal.WriteInt64(_Result, Obj);
            return _Result;
        }

        public static IntPtr OrdinalToPtr(ref uint Obj) {
            IntPtr _Result = Marshal.AllocHGlobal(4);
            // The cast keeps the bit pattern: 0xFFFFFFFF is stored as -1 and read back by
            // PtrToOrdinal(ref uint) as 0xFFFFFFFF.
            Marshal.WriteInt32(_Result, (int)Obj);
            return _Result;
        }

        public static IntPtr OrdinalToPtr(ref ushort Obj) {
            IntPtr _Result = Marshal.AllocHGlobal(2);
            Marshal.WriteInt16(_Result, (short)Obj);
            return _Result;
        }

        public static IntPtr OrdinalToPtr(ref IntPtr Obj) {
            IntPtr _Result = Marshal.AllocHGlobal(IntPtr.Size);
            Marshal.WriteIntPtr(_Result, Obj);
            return _Result;
        }

        public static void PtrToOrdinal(IntPtr P, ref sbyte Obj) {
            // Each PtrToOrdinal overload reads the value and then frees P, so P must not be used
            // or freed again afterwards.
            Obj = (sbyte)Marshal.ReadByte(P);
            Marshal.FreeHGlobal(P);
        }

        public static void PtrToOrdinal(IntPtr P, ref byte Obj) {
            Obj = Marshal.ReadByte(P);
            Marshal.FreeHGlobal(P);
        }

        public static void PtrToOrdinal(IntPtr P, ref short Obj) {
            Obj = Marshal.ReadInt16(P);
            Marshal.FreeHGlobal(P);
        }

        public static void PtrToOrdinal(IntPtr P, ref ushort Obj) {
            Obj = (ushort)Marshal.ReadInt16(P);
            Marshal.FreeHGlobal(P);
        }

        public static void PtrToOrdinal(IntPtr P, ref int Obj) {
            Obj = Marshal.ReadInt32(P);
            Marshal.FreeHGlobal(P);
        }

        public static void PtrToOrdinal(IntPtr P, ref long Obj) {
            Obj = Marshal.ReadInt64(P);
            Marshal.FreeHGlobal(P);
        }

        public static void PtrToOrdinal(IntPtr P, ref double Obj) {
            Obj = BitConverter.Int64BitsToDouble(Marshal.ReadInt64(P));
            Marshal.FreeHGlobal(P);
        }

        public static void PtrToOrdinal(IntPtr P, ref uint Obj) {
            Obj = (uint)Marshal.ReadInt32(P);
            Marshal.FreeHGlobal(P);
        }

        public static void PtrToOrdinal(IntPtr P, ref IntPtr Obj) {
            Obj = Marshal.ReadIntPtr(P);
            Marshal.FreeHGlobal(P);
        }

        public static void FreeOrdinal(IntPtr P) {
            Marshal.FreeHGlobal(P);
        }

        public static void StrCopy(IntPtr Dest, [In]IntPtr Source) {
            // lstrcpy returns its Dest argument, so the check passes whenever Dest is non-zero;
            // the comparison becomes -1 or 0 to form the LongBool.
            SysUtils.Win32Check((LongBool)(-(MemUtils.lstrcpy(Dest, Source) != IntPtr.Zero ? 1 : 0)));
        }

        public static void StrLCopy(IntPtr Dest, [In]IntPtr Source, int MaxLen) {
            // MaxLen+1 lets up to MaxLen characters plus the terminator through: MaxLen 3 with
            // "ABCDE" writes "ABC" and a zero byte, four bytes in all.
            SysUtils.Win32Check((LongBool)(-(MemUtils.lstrcpyn(Dest, Source, MaxLen + 1) != IntPtr.Zero ? 1 : 0)));
        }

        public static int StrComp([In]IntPtr Str1, [In]IntPtr Str2) {
            int _Result = MemUtils.lstrcmp(Str1, Str2);
            return _Result;
        }

        public static int StrLen([In]IntPtr Str) {
            int _Result = MemUtils.lstrlen(Str);
            return _Result;
        }

        public static int StrLenW([In]IntPtr Str) {
            int _Result;
            // PtrToStringUni stops at the first zero character, so the length is counted in UTF-16
            // code units.
            string S = Marshal.PtrToStringUni(Str);
            _Result = S.Length;
            return _Result;
        }

        public static void StrTrim([In]IntPtr Str, [DefaultParameterValue(-1)]int Len) {
            // A Len of -1 means the length is measured up to the terminator.
            if (Len == -1) {
                Len = MemUtils.StrLen(Str);
            }
            // Walks back from the last byte, turning each trailing space or zero into a zero and
            // stopping at the first other byte. "AB  " with Len 4 clears bytes 3 and 2 and stops
            // at 'B'; Len 0 does nothing.
            int P = Len - 1;
            if (P >= 0) {
                do {
                    byte C;
                    IntPtr CharPtr = MemUtils.PtrOffset(Str, P);
                    C = Marshal.ReadByte(CharPtr);
                    if (C != 32 && C != 0) {
                        break;
                    }
                    Marshal.WriteByte(CharPtr, 0);
                    P--;
                } while (P >= 0);
            }
        }

        public static void StrTrimW([In]IntPtr Str, [DefaultParameterValue(-1)]int Len) {
            if (Len == -1) {
                Len = MemUtils.StrLenW(Str);
            }
            // The subtraction binds tighter than the shift, so P is the byte offset of the last
            // character, (Len-1)*2; Len 0 gives -2 and skips the loop.
            int P = Len - 1 << 1;
            if (P >= 0) {
                do {
                    short C;
                    IntPtr CharPtr = MemUtils.PtrOffset(Str, P);
                    C = Marshal.ReadInt16(CharPtr);
                    if (C != 32 && C != 0) {
                        break;
                    }
                    Marshal.WriteInt16(CharPtr, 0);
                    // Two decrements step back one UTF-16 character.
                    P--;
                    P--;
                } while (P >= 0);
            }
        }

        public static IntPtr StrCopyW(IntPtr Dest, [In]IntPtr Source) {
            int P = 0;
            short C;
            do {
                // Copies two bytes at a time, terminator included, so Dest needs room for the
                // whole string plus its zero character.
                C = Marshal.ReadInt16(Source, P);
                Marshal.WriteInt16(Dest, P, C);
                P += 2;
            }
            while (C != 0);
            IntPtr _Result = default(IntPtr);
            return _Result;
        }

        public static void StrLCopyW(IntPtr Dest, [In]IntPtr Source, int MaxLen) {
            int P = 0;
            short C = 0;
            // At most MaxLen characters are copied, and the copy stops early once a zero character
            // has been written.
            while (P < MaxLen << 1) {
                C = Marshal.ReadInt16(Source, P);
                Marshal.WriteInt16(Dest, P, C);
                if (C == 0) {
                    break;
                }
                P += 2;
            }
            // When the limit is hit without a terminator, one is written at character MaxLen, so
            // Dest needs MaxLen+1 characters: MaxLen 2 with "ABC" gives "AB" and a zero. MaxLen 0
            // skips the loop with C at 0 and writes nothing.
            if (C != 0) {
                Marshal.WriteInt16(Dest, P, 0);
            }
        }

        public static int AnsiStrLCompWS([In]string S1, [In]string S2, int MaxLen) {
            // With IsWin9x set, the assertion is raised before CompareStringW is reached.
            if (IsWin9x) {
                Elrevia.Delphi.Units.System._AssertFailed("Unicode support on Win9x", "D:\\Projects\\Delphi\\Dac\\Common\\Source\\MemUtils.pas", 1104);
            }
            // CompareStringW returns 1, 2 or 3 for less, equal and greater, and 0 on failure, so
            // subtracting 2 gives -1, 0 or 1, or -2 on failure. MaxLen is the character count used
            // for each string.
            int _Result = Windows.CompareStringW(1024u, 4096u, S1, MaxLen, S2, MaxLen) - 2;
            return _Result;
        }

        public static int AnsiStrLICompWS([In]string S1, [In]string S2, int MaxLen) {
            if (IsWin9x) {
                Elrevia.Delphi.Units.System._AssertFailed("Unicode support on Win9x", "D:\\Projects\\Delphi\\Dac\\Common\\Source\\MemUtils.pas", 1124);
            }
            // Same as AnsiStrLCompWS except for the second flags value passed to CompareStringW.
            int _Result = Windows.CompareStringW(1024u, 4097u, S1, MaxLen, S2, MaxLen) - 2;
            return _Result;
        }

        public static int AnsiStrCompWS([In]string S1, [In]string S2) {
            if (IsWin9x) {
                Elrevia.Delphi.Units.System._AssertFailed("Unicode support on Win9x", "D:\\Projects\\Delphi\\Dac\\Common\\Source\\MemUtils.pas", 1145);
            }
            // A length of -1 makes CompareStringW compare each string up to its terminator.
            int _Result = Windows.CompareStringW(1024u, 4096u, S1, -1, S2, -1) - 2;
            return _Result;
        }

        public static int AnsiStrICompWS([In]string S1, [In]string S2) {
            if (IsWin9x) {
                Elrevia.Delphi.Units.System._AssertFailed("Unicode support on Win9x", "D:\\Projects\\Delphi\\Dac\\Common\\Source\\MemUtils.pas", 1165);
            }
            int _Result = Windows.CompareStringW(1024u, 4097u, S1, -1, S2, -1) - 2;
            return _Result;
        }

        internal static bool InheritsFromClass(object Obj, [TAliasType(typeof(ClassReference))]ClassReference AClass) {
            ClassReference C;
            bool _Result = false;
            // A null Obj gives false. Otherwise the class chain is walked upward and matched by
            // class name, not identity, so a distinct class with the same name also counts.
            if (Obj != null) {
                C = Elrevia.Delphi.TObjectHelper.ClassType(Obj);
                if (C != null) {
                    do {
                        _Result = Elrevia.Delphi.Units.System.CompareStrings(Elrevia.Delphi.TObjectHelper.ClassName(C), Elrevia.Delphi.TObjectHelper.ClassName(AClass)) == 0;
                        if (_Result) {
                            break;
                        }
                        C = Elrevia.Delphi.TObjectHelper.ClassParent(C);
                    } while (C != null);
                }
            }
            return _Result;
        }

        public static bool IsClass(object Obj, [TAliasType(typeof(ClassReference))]ClassReference AClass) {
            bool _Result;
            // Inside a library the name-based walk decides; otherwise the test is the runtime type
            // check on AClass's instance type.
            if (Elrevia.Delphi.Units.System.IsLibrary()) {
                _Result = MemUtils.InheritsFromClass(Obj, AClass);
            } else {
                _Result = AClass.InstanceType().IsInstanceOfType(Obj);
            }
            return _Result;
        }

        public static string AnsiUpperCase([In]string S) {
            string _Result;
            // When CompareStrings reports S equal to null, the empty string is returned and
            // ToUpper is never called; ToUpper uses the current culture.
            if (Elrevia.Delphi.Units.System.CompareStrings(S, null) != 0) {
                _Result = S.ToUpper();
            } else {
                _Result = "";
            }
            return _Result;
        }

        public static int AnsiCompareText([In]string S1, [In]string S2) {
            bool B = true;
            // Culture-sensitive and case-insensitive; the sign is what matters, since the value
            // need not be -1 or 1, and null orders before any string.
            int _Result = string.Compare(S1, S2, B);
            return _Result;
        }

        public static int AnsiCompareStr([In]string S1, [In]string S2) {
            bool B = false;
            int _Result = string.Compare(S1, S2, B);
            return _Result;
        }

        public static bool AnsiSameText([In]string S1, [In]string S2) {
            bool _Result = string.Compare(S1, S2, true) == 0;
            return _Result;
        }

        public static int AnsiCompareTextS([In]AnsiString S1, [In]AnsiString S2) {
            // Both byte arrays are turned into managed strings before the culture-aware
            // comparison.
            int _Result = MemUtils.AnsiCompareText(Elrevia.Delphi.Units.System.AnsiBytesToString(S1.Data), Elrevia.Delphi.Units.System.AnsiBytesToString(S2.Data));
            return _Result;
        }

        public static int AnsiCompareStrS([In]AnsiString S1, [In]AnsiString S2) {
            int _Result = MemUtils.AnsiCompareStr(Elrevia.Delphi.Units.System.AnsiBytesToString(S1.Data), Elrevia.Delphi.Units.System.AnsiBytesToString(S2.Data));
            return _Result;
        }

        /// <summary>
        /// Sorts SortList[L..R] in place; L and R must be valid indexes and SCompare must order
        /// consistently.
        /// </summary>
        internal static void QuickSort(ref object[] SortList, int L, int R, TListSortCompare SCompare) {
            int I;
            do {
                I = L;
                int J = R;
                // The middle index: L 0 and R 4 take the pivot from 2. The unsigned shift still
                // gives the right midpoint if L+R overflows int.
                object Pivot = SortList[(int)((uint)(L + R) >> 1)];
                do {
                    // Both scans stop at an element equal to the pivot, so they stay inside the
                    // range without bounds checks.
                    while (SCompare.Invoke(SortList[I], Pivot) < 0) {
                        I++;
                    }
                    while (SCompare.Invoke(SortList[J], Pivot) > 0) {
                        J--;
                    }
                    if (I <= J) {
                        object P = SortList[I];
                        SortList[I] = SortList[J];
                        SortList[J] = P;
                        I++;
                        J--;
                    }
                } while (I <= J);
                // Only the left part recurses; the outer loop carries on with the right part from
                // I, which keeps one side out of the recursion.
                if (L < J) {
                    MemUtils.QuickSort(ref SortList, L, J, SCompare);
                }
                L = I;
            } while (I < R);
        }

        public static void OleVarClear(IntPtr pValue) {
            // Writes an Unassigned value, an empty VARIANT, into the native VARIANT at pValue.
            MemUtils.SetOleVariant(pValue, (object)Elrevia.Vcl.OleVariantHelper.op_Implicit(Elrevia.Vcl.Units.Variants.Unassigned()));
        }

        [return: OleVariant]
        public static object GetOleVariant(IntPtr pValue) {
            // pValue must point to a valid native VARIANT.
            object _Result = Marshal.GetObjectForNativeVariant(pValue);
            return _Result;
        }

        public static void SetOleVariant(IntPtr pValue, [In][OleVariant]object Value) {
            Marshal.GetNativeVariantForObject(Value, pValue);
        }

        public static uint Reverse4(uint Value) {
            // Reverses the byte order: 0x11223344 becomes 0x44332211.
            uint _Result = unchecked((uint)(byte)Value << 24 | (uint)(byte)(Value >> 8) << 16 | (uint)(byte)(Value >> 16) << 8 | (byte)(Value >> 24));
            return _Result;
        }

        public static unsafe void InitOsVersionInfo() {
            _OSVERSIONINFO A = default(_OSVERSIONINFO);
            // The structure only gets its size here; when this returns IsWin9x is false.
            A.dwOSVersionInfoSize = (uint)sizeof(_OSVERSIONINFO);
            MemUtils.IsWin9x = false;
        }
    }
}
