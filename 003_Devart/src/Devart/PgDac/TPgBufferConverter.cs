/*
 * Converts variant values into PostgreSQL date, time, timestamp, interval, geometric, row,
 * large-object OID and cursor-name values, and reads strings, memos, cursors and GUIDs from a
 * TPgSQLNet stream into record buffers. Each VarTo method branches on Variants.VarType. An object
 * variant of the right class is handed back as is. A date, double, SQL timestamp or string variant
 * is parsed into a new object. The NeedFree flag tells the caller whether it owns the result. The
 * Read methods take a Dest pointer to a field buffer, or to a GC handle of a blob or cursor object
 * stored in that buffer.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Devart.Dac;
using Devart.Dac.Units;
using Devart.PgDac.Units;
namespace Devart.PgDac {

    [TUnitNameAttribute("Devart.PgDac.PgClassesUni")]
    public partial class TPgBufferConverter {

        /// <summary>
        /// Variant type codes compared against Variants.VarType in every VarTo method; the double
        /// and date codes share one branch, so a plain double is read as a date-time value.
        /// </summary>
        private const int VarTypeDouble = 5;
        private const int VarTypeDate = 7;
        private const int VarTypeObject = 12;

        /// <summary>
        /// Produces a TPgDate holding only a day count. It is built from a date/double variant via
        /// VarToDateTime, from an SQL timestamp variant, or by parsing a string. An object variant
        /// passes through when it is any TCustomPgTimeStamp. NeedFree is true only when the object
        /// was created here.
        /// </summary>
        [TMethodAttribute(4)]
        public static void VarToPgDate( BufferConverterFactory Self, [In][Variant] Object Value, ref TSharedObject PgDate, ref bool NeedFree) {
            // Both outputs are reset first, so the catch block can tell from NeedFree whether
            // there is a locally created object to free.
            PgDate = null;
            NeedFree = false;
            TCustomPgTimeStamp ts;
            object o;
            int Days = 0;
            try {
                TDateTime DateTime;
                switch (Variants.VarType(Value)) {
                    case VarTypeDouble :
                    case VarTypeDate : {
                        ts = new TPgDate();
                        PgDate = ts;
                        // NeedFree is set right after construction and before any parsing, so a
                        // parse failure below still frees the new object.
                        NeedFree = true;
                        DateTime = Variants.VarToDateTime(Value);
                        TPgDate.FromDateTime(TPgDate.DateFactory.DateTypeInfo, DateTime, ref Days);
                        ts.Days = Days;
                        break;
                    }
                    // Any TCustomPgTimeStamp subclass is accepted here, not just TPgDate. The
                    // caller receives the caller's own object with NeedFree left false.
                    case VarTypeObject : {
                        o = Value;
                        if(MemUtils.IsClass(o, TCustomPgTimeStamp.TimeStampContext.CustomTimeStampTypeInfo) == false)
                          throw new Exception(DAConsts._SCannotConvertType);
                        PgDate = o as TCustomPgTimeStamp;
                        break;
                    }
                  // The SQL timestamp variant type is a runtime value, not a constant, so it
                  // cannot be a case label and is tested inside default instead.
                  default:
                    
                    {
                        if(Variants.VarType(Value) == SqlTimSt.VarSQLTimeStamp()) {
                            ts = new TPgDate();
                            PgDate = ts;
                            NeedFree = true;
                            TPgDate.FromSQLTimeStamp(TPgDate.DateFactory.DateTypeInfo, SqlTimSt.VarToSQLTimeStamp(Value), ref Days);
                            ts.Days = Days;
                        }
                        else
                        if(Variants.VarIsStr(Value)) {
                            ts = new TPgDate();
                            PgDate = ts;
                            NeedFree = true;
                            // The string is parsed with the final flag false; the parsed day count
                            // is copied into the new object afterwards.
                            TPgDate.FromString(TPgDate.DateFactory.DateTypeInfo, Variants.VarToStr(Value), ref Days, false);
                            ts.Days = Days;
                        }
                        else
                          throw new Exception(DAConsts._SCannotConvertType);
                        break;
                    }
                }
            }
            catch(Exception) {
                // Only an object created by this call is freed; a passed-through object remains
                // the caller's. The original exception is then rethrown unchanged.
                if(NeedFree)
                  PgDate.Free();
                throw;
            }
        }

        /// <summary>
        /// Produces a TPgTime with Ticks and, when WithTimeZone is set, a time zone offset. For
        /// date/double and SQL timestamp input, that offset is the local UTC offset at the moment
        /// of the call. For string input, the offset parsed from the text is always stored,
        /// whatever WithTimeZone is.
        /// </summary>
        [TMethodAttribute(4)]
        public static void VarToPgTime( BufferConverterFactory Self, [In][Variant] Object Value, bool WithTimeZone, ref TSharedObject PgTime, ref bool NeedFree) {
            PgTime = null;
            NeedFree = false;
            TPgTime t;
            object o;
            long Ticks = 0;
            int TimeZoneOffset = 0;
            try {
                TDateTime DateTime;
                switch (Variants.VarType(Value)) {
                    case VarTypeDouble :
                    case VarTypeDate : {
                        t = new TPgTime();
                        PgTime = t;
                        NeedFree = true;
                        DateTime = Variants.VarToDateTime(Value);
                        TPgTime.FromDateTime(TPgTime.TimeFactory.TimeTypeInfo, DateTime, ref Ticks);
                        t.Ticks = Ticks;
                        // The offset comes from SysUtils.Now(), not from the converted value, so
                        // it reflects the current local offset rather than the one in effect on
                        // the value's date.
                        if(WithTimeZone)
                          t.TimeZoneOffset = PgObjectsUni.GetUTCOffset(SysUtils.Now());
                        break;
                    }
                    case VarTypeObject : {
                        o = Value;
                        if(MemUtils.IsClass(o, TCustomPgTimeStamp.TimeStampContext.CustomTimeStampTypeInfo) == false)
                          throw new Exception(DAConsts._SCannotConvertType);
                        PgTime = o as TCustomPgTimeStamp;
                        break;
                    }
                  default:
                    
                    {
                        if(Variants.VarType(Value) == SqlTimSt.VarSQLTimeStamp()) {
                            t = new TPgTime();
                            PgTime = t;
                            NeedFree = true;
                            TPgTime.FromSQLTimeStamp(TPgTime.TimeFactory.TimeTypeInfo, SqlTimSt.VarToSQLTimeStamp(Value), ref Ticks);
                            t.Ticks = Ticks;
                            if(WithTimeZone)
                              t.TimeZoneOffset = PgObjectsUni.GetUTCOffset(SysUtils.Now());
                        }
                        else
                        if(Variants.VarIsStr(Value)) {
                            t = new TPgTime();
                            PgTime = t;
                            NeedFree = true;
                            TPgTime.FromString(TPgTime.TimeFactory.TimeTypeInfo, Variants.VarToStr(Value), ref Ticks, ref TimeZoneOffset, false);
                            t.Ticks = Ticks;
                            // Unlike the other branches, this assignment does not check
                            // WithTimeZone; a string without a zone leaves TimeZoneOffset at its
                            // initial 0.
                            t.TimeZoneOffset = TimeZoneOffset;
                        }
                        else
                          throw new Exception(DAConsts._SCannotConvertType);
                        break;
                    }
                }
            }
            catch(Exception) {
                if(NeedFree)
                  PgTime.Free();
                throw;
            }
        }

        /// <summary>
        /// Same pattern as VarToPgDate, but fills both Days and Ticks of a new TPgTimeStamp. Each
        /// From* helper returns the two parts through ref arguments, which are then copied into the
        /// object.
        /// </summary>
        [TMethodAttribute(4)]
        public static void VarToPgTimeStamp( BufferConverterFactory Self, [In][Variant] Object Value, ref TSharedObject PgTimeStamp, ref bool NeedFree) {
            PgTimeStamp = null;
            NeedFree = false;
            TCustomPgTimeStamp ts;
            object o;
            int Days = 0;
            long Ticks = 0;
            try {
                TDateTime DateTime;
                switch (Variants.VarType(Value)) {
                    case VarTypeDouble :
                    case VarTypeDate : {
                        ts = new TPgTimeStamp();
                        PgTimeStamp = ts;
                        NeedFree = true;
                        DateTime = Variants.VarToDateTime(Value);
                        TPgTimeStamp.FromDateTime(TPgTimeStamp.PgTimeStampFactory.TimeStampTypeInfo, DateTime, ref Days, ref Ticks);
                        ts.Days = Days;
                        ts.Ticks = Ticks;
                        break;
                    }
                    case VarTypeObject : {
                        o = Value;
                        if(MemUtils.IsClass(o, TCustomPgTimeStamp.TimeStampContext.CustomTimeStampTypeInfo) == false)
                          throw new Exception(DAConsts._SCannotConvertType);
                        PgTimeStamp = o as TCustomPgTimeStamp;
                        break;
                    }
                  default:
                    
                    {
                        if(Variants.VarType(Value) == SqlTimSt.VarSQLTimeStamp()) {
                            ts = new TPgTimeStamp();
                            PgTimeStamp = ts;
                            NeedFree = true;
                            TPgTimeStamp.FromSQLTimeStamp(TPgTimeStamp.PgTimeStampFactory.TimeStampTypeInfo, SqlTimSt.VarToSQLTimeStamp(Value), ref Days, ref Ticks);
                            ts.Days = Days;
                            ts.Ticks = Ticks;
                        }
                        else
                        if(Variants.VarIsStr(Value)) {
                            ts = new TPgTimeStamp();
                            PgTimeStamp = ts;
                            NeedFree = true;
                            TPgTimeStamp.FromString(TPgTimeStamp.PgTimeStampFactory.TimeStampTypeInfo, Variants.VarToStr(Value), ref Days, ref Ticks, false);
                            ts.Days = Days;
                            ts.Ticks = Ticks;
                        }
                        else
                          throw new Exception(DAConsts._SCannotConvertType);
                        break;
                    }
                }
            }
            catch(Exception) {
                if(NeedFree)
                  PgTimeStamp.Free();
                throw;
            }
        }

        /// <summary>
        /// Accepts only a TPgInterval object or a string. Dates, doubles and other variants fall to
        /// the final throw. A string is parsed into months, days and fractional seconds, which are
        /// copied into a new TPgInterval.
        /// </summary>
        [TMethodAttribute(4)]
        public static void VarToPgInterval( BufferConverterFactory Self, [In][Variant] Object Value, ref TSharedObject PgInterval, ref bool NeedFree) {
            PgInterval = null;
            NeedFree = false;
            object o;
            TPgInterval i;
            int MonthsFull = 0;
            int Days = 0;
            double SecondsFull = 0;
            try {
                switch (Variants.VarType(Value)) {
                    case VarTypeObject : {
                        o = Value;
                        // The check here is against the interval type info, whereas the timestamp
                        // methods check against the custom timestamp type info.
                        if(MemUtils.IsClass(o, TPgInterval.IntervalFactory.IntervalTypeInfo) == false)
                          throw new Exception(DAConsts._SCannotConvertType);
                        PgInterval = o as TPgInterval;
                        break;
                    }
                  default:
                    
                    {
                        if(Variants.VarIsStr(Value)) {
                            i = new TPgInterval();
                            PgInterval = i;
                            NeedFree = true;
                            TPgInterval.FromString(TPgInterval.IntervalFactory.IntervalTypeInfo, Variants.VarToStr(Value), ref MonthsFull, ref Days, ref SecondsFull);
                            i.MonthsFull = MonthsFull;
                            i.Days = Days;
                            i.SecondsFull = SecondsFull;
                        }
                        else
                          throw new Exception(DAConsts._SCannotConvertType);
                        break;
                    }
                }
            }
            catch(Exception) {
                if(NeedFree)
                  PgInterval.Free();
                throw;
            }
        }

        /// <summary>
        /// Yields an integer OID. A large object variant gives its OID property. Any other variant
        /// goes through Convert.ToInt32, which throws on non-numeric input and rounds a fractional
        /// double to the nearest even integer, for example 2.5 to 2. Nothing is allocated, so there
        /// is no NeedFree.
        /// </summary>
        [TMethodAttribute(4)]
        public static void VarToOID( BufferConverterFactory Self, [In][Variant] Object Value, ref int OID) {
            object o;
            TPgSQLLargeObject l;
            switch (Variants.VarType(Value)) {
                case VarTypeObject : {
                    o = Value;
                    if(MemUtils.IsClass(o, TPgSQLLargeObject.LargeObjectFactory.LargeObjectTypeInfo) == false)
                      throw new Exception(DAConsts._SCannotConvertType);
                    l = o as TPgSQLLargeObject;
                    OID = l.OID;
                    break;
                }
              default:
                
                // Not guarded by a try block, because there is no object to release if the
                // conversion throws.
                OID = Convert.ToInt32(Value);
                break;
            }
        }

        /// <summary>
        /// An object variant must be a TPgGeometric and passes through. A string is parsed by
        /// creating the geometric class picked by DataType and assigning the text to AsString.
        /// </summary>
        [TMethodAttribute(4)]
        public static void VarToPgGeometric( BufferConverterFactory Self, [In][Variant] Object Value, ushort DataType, ref TSharedObject PgGeometric, ref bool NeedFree) {
            PgGeometric = null;
            NeedFree = false;
            try {
                object o;
                switch (Variants.VarType(Value)) {
                    case VarTypeObject : {
                        o = Value;
                        if(MemUtils.IsClass(o, TPgGeometric.PgGeometricFactory.GeometricTypeInfo) == false)
                          throw new Exception(DAConsts._SCannotConvertType);
                        PgGeometric = o as TPgGeometric;
                        break;
                    }
                  default:
                    
                    {
                        if(Variants.VarIsStr(Value)) {
                            // DataType picks the class: 115 point, 116 line segment, 117 box, 118
                            // path, 119 polygon and 120 circle. Any other code throws before
                            // anything is created, so the catch frees nothing.
                            switch (DataType) {
                                case 115 : {
                                    PgGeometric = new TPgPoint();
                                    break;
                                }
                                case 116 : {
                                    PgGeometric = new TPgLSeg();
                                    break;
                                }
                                case 117 : {
                                    PgGeometric = new TPgBox();
                                    break;
                                }
                                case 118 : {
                                    PgGeometric = new TPgPath();
                                    break;
                                }
                                case 119 : {
                                    PgGeometric = new TPgPolygon();
                                    break;
                                }
                                case 120 : {
                                    PgGeometric = new TPgCircle();
                                    break;
                                }
                              default:
                                
                                {
                                    throw new Exception("Assertion failure (D:\\Projects\\Delphi\\Dac\\PostgreSql\\Source\\PgClasses.pas, line 1285)");
                                }
                            }
                            // NeedFree is set before AsString so a malformed string still leads to
                            // the new object being freed.
                            NeedFree = true;
                            (PgGeometric as TPgGeometric).AsString = Variants.VarToStr(Value);
                        }
                        else
                          throw new Exception(DAConsts._SCannotConvertType);
                        break;
                    }
                }
            }
            catch(Exception) {
                if(NeedFree)
                  PgGeometric.Free();
                throw;
            }
        }

        /// <summary>
        /// An object variant must be a TPgRow. When ObjectType is given, the row's own ObjectType
        /// must also equal it by object.Equals. A string needs a non-null ObjectType, because the
        /// new TPgRow is built from it (cast to TPgRowType) before the text is parsed through
        /// AsString.
        /// </summary>
        [TMethodAttribute(4)]
        public static void VarToPgRow( BufferConverterFactory Self, [In][Variant] Object Value, TObjectType ObjectType, ref TDBObject PgRow, ref bool NeedFree) {
            PgRow = null;
            NeedFree = false;
            try {
                object o;
                switch (Variants.VarType(Value)) {
                    case VarTypeObject : {
                        o = Value;
                        if(MemUtils.IsClass(o, TPgRow.PgRowFactory.RowTypeInfo) == false)
                          throw new Exception(DAConsts._SCannotConvertType);
                        PgRow = o as TPgRow;
                        // A null ObjectType skips this check, so any TPgRow is accepted as is.
                        if(ObjectType != null && object.Equals(PgRow.ObjectType, ObjectType) == false)
                          throw new Exception(DAConsts._SCannotConvertType);
                        break;
                    }
                  default:
                    
                    {
                        if(Variants.VarIsStr(Value)) {
                            // Without a row type there is no way to build a TPgRow for the string,
                            // so this throws first.
                            if(ObjectType == null)
                              throw new Exception("Assertion failure (D:\\Projects\\Delphi\\Dac\\PostgreSql\\Source\\PgClasses.pas, line 1324)");
                            PgRow = new TPgRow(ObjectType as TPgRowType);
                            NeedFree = true;
                            (PgRow as TPgRow).AsString = Variants.VarToStr(Value);
                        }
                        else
                          throw new Exception(DAConsts._SCannotConvertType);
                        break;
                    }
                }
            }
            catch(Exception) {
                if(NeedFree)
                  PgRow.Free();
                throw;
            }
        }

        /// <summary>
        /// Returns a cursor name: the CursorName of a TPgRefCursor object, or the variant converted
        /// to text with CRFunctions._VarToStr for every other type.
        /// </summary>
        [TMethodAttribute(4)]
        public static void VarToCursor( BufferConverterFactory Self, [In][Variant] Object Value, ref string CursorName) {
            object o;
            TPgRefCursor r;
            switch (Variants.VarType(Value)) {
                case VarTypeObject : {
                    o = Value;
                    if(MemUtils.IsClass(o, TPgRefCursor.PgRefCursorFactory.RefCursorTypeInfo) == false)
                      throw new Exception(DAConsts._SCannotConvertType);
                    r = o as TPgRefCursor;
                    CursorName = r.CursorName;
                    break;
                }
              default:
                
                CursorName = CRFunctions._VarToStr(Value);
                break;
            }
        }

        /// <summary>
        /// Reads Size bytes into Dest. With Trim, trailing spaces are cut by scanning backwards
        /// from the last byte and writing a zero just after the last non-space. For "ab   " with
        /// Size 5, the scan starts at offset 4 and stops at offset 1, and a zero is written at
        /// offset 2. An all-space value ends with p one byte before Dest, so the zero lands on Dest
        /// itself.
        /// </summary>
        [TMethodAttribute(4)]
        public static void ReadString( BufferConverterFactory Self, TPgSQLNet Source, int Size, IntPtr Dest, bool Trim) {
            IntPtr p;
            Source.ReadString(Dest, Size, true);
            if(Trim) {
                p = MemUtils.PtrOffset(Dest, Size - 1);
                // PtrCompare keeps the scan from moving more than one byte before Dest.
                while (MemUtils.PtrCompare(p, Dest) >= 0 && Marshal.ReadByte(p) == ' ')
                  p = MemUtils.PtrOffset(p, -1);
                Marshal.WriteByte(p, 1, 0);
            }
        }

        /// <summary>
        /// Wide counterpart of ReadString. It steps two bytes at a time over 16-bit characters and
        /// writes a 16-bit zero after the last non-space character.
        /// </summary>
        [TMethodAttribute(4)]
        public static void ReadWideString( BufferConverterFactory Self, TPgSQLNet Source, int Size, IntPtr Dest, bool Trim) {
            IntPtr p;
            // Size is replaced by the value ReadWideString returns, and that value is then used as
            // a byte count. The last character therefore starts at Size - 2, not at the count
            // passed in.
            Size = Source.ReadWideString(Dest, Size, true);
            if(Trim) {
                p = MemUtils.PtrOffset(Dest, Size - 2);
                while (MemUtils.PtrCompare(p, Dest) >= 0 && Marshal.ReadInt16(p) == ' ')
                  p = MemUtils.PtrOffset(p, -2);
                Marshal.WriteInt16(p, 2, 0);
            }
        }

        /// <summary>
        /// Dest holds a pointer-sized GC handle to a TBlob. The Size bytes are read straight into a
        /// newly allocated piece just after its TPieceHeader, then appended to the blob. A zero
        /// Size appends nothing.
        /// </summary>
        [TMethodAttribute(4)]
        public unsafe static void ReadMemo( BufferConverterFactory Self, TPgSQLNet Source, int Size, IntPtr Dest) {
            TBlob Blob;
            PPieceHeader PieceHeader = default;
            IntPtr s;
            if(Size != 0) {
                Blob = MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(Dest)) as TBlob;
                TBlob.AllocPiece(TObjectHelper.ClassType(Blob) as TBlob.BlobFactory, ref PieceHeader, Size);
                try {
                    // Data begins sizeof(TPieceHeader) bytes past the piece start; the header
                    // itself must not be overwritten.
                    s = MemUtils.PtrOffset((IntPtr)PieceHeader, sizeof(TPieceHeader));
                    Source.ReadString(s, Size, false);
                    // Used is set before appending; the full Size counts as used since the narrow
                    // read fills exactly Size bytes.
                    PieceHeader.Used = Size;
                    Blob.AppendPiece(PieceHeader);
                }
                catch(Exception) {
                    // The piece is freed on any failure, including a failure inside AppendPiece,
                    // and the exception is rethrown.
                    Blob.FreePiece(PieceHeader);
                    throw;
                }
            }
        }

        /// <summary>
        /// Allocates Size * 2 bytes, room for two bytes per character, and reads a wide string into
        /// them. Used is set from the length ReadWideString returns, and CompressPiece is called on
        /// the piece before it is appended to the blob.
        /// </summary>
        [TMethodAttribute(4)]
        public unsafe static void ReadWideMemo( BufferConverterFactory Self, TPgSQLNet Source, int Size, IntPtr Dest) {
            TBlob Blob;
            PPieceHeader PieceHeader = default;
            IntPtr s;
            if(Size != 0) {
                Blob = MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(Dest)) as TBlob;
                TBlob.AllocPiece(TObjectHelper.ClassType(Blob) as TBlob.BlobFactory, ref PieceHeader, Size * 2);
                try {
                    s = MemUtils.PtrOffset((IntPtr)PieceHeader, sizeof(TPieceHeader));
                    PieceHeader.Used = Source.ReadWideString(s, Size, false);
                    Blob.CompressPiece(ref PieceHeader);
                    Blob.AppendPiece(PieceHeader);
                }
                catch(Exception) {
                    Blob.FreePiece(PieceHeader);
                    throw;
                }
            }
        }

        /// <summary>
        /// Reads the cursor name sent by the server and binds it to the TPgRefCursor whose GC
        /// handle is stored at Dest. Assign receives the connection together with the decoded name.
        /// </summary>
        [TMethodAttribute(4)]
        public static void ReadPgCursor( BufferConverterFactory Self, TPgSQLNet Source, int Size, IntPtr Dest, TPgSQLConnection Connection) {
            TPgRefCursor c = MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(Dest)) as TPgRefCursor;
            string s;
            // With FUseUnicode the bytes are treated as UTF-8; otherwise they are decoded with
            // Encoding.Default.
            if(Connection.FUseUnicode)
              s = CRFunctions.Utf8Decode(Source.ReadString(Size));
            else
              s = Encoding.Default.GetString(Source.ReadString(Size).Data);
            c.Assign(Connection, s);
        }

        /// <summary>
        /// Copies the GUID as its raw text bytes into Dest, using the same ReadString overload as
        /// ReadString but without trimming.
        /// </summary>
        [TMethodAttribute(4)]
        public static void ReadGuid( BufferConverterFactory Self, TPgSQLNet Source, int Size, IntPtr Dest) {
            Source.ReadString(Dest, Size, true);
        }

        /// <summary>
        /// The members below delegate to TObjectHelper. The static ones take the class reference
        /// Self in place of an instance.
        /// </summary>
        public void Free() { TObjectHelper.Free(this);}

        [return: TAliasType(typeof(ClassReference))]
        public ClassReference ClassType() { return TObjectHelper.ClassType(this);}

        [TMethodAttribute(4)]
        public static string ClassName( BufferConverterFactory Self) { return TObjectHelper.ClassName(Self);}

        [TMethodAttribute(4)]
        public static bool ClassNameIs( BufferConverterFactory Self, [In] string Name) { return TObjectHelper.ClassNameIs(Self, Name);}

        [TMethodAttribute(4)]
        [return: TAliasType(typeof(ClassReference))]
        public static ClassReference ClassParent( BufferConverterFactory Self) { return TObjectHelper.ClassParent(Self);}

        [TMethodAttribute(4)]
        public static Type ClassInfo( BufferConverterFactory Self) { return TObjectHelper.ClassInfo(Self);}

        [TMethodAttribute(4)]
        public static bool InheritsFrom( BufferConverterFactory Self, ClassReference AClass) { return TObjectHelper.InheritsFrom(Self, AClass);}

        [TMethodAttribute(4)]
        public static System.Reflection.MemberInfo MethodAddress( BufferConverterFactory Self, [In] string AName) { return TObjectHelper.MethodAddress(Self, AName);}

        [TMethodAttribute(4)]
        public static string MethodName( BufferConverterFactory Self, System.Reflection.MemberInfo ACode) { return TObjectHelper.MethodName(Self, ACode);}

        public object FieldAddress( [In] string AName) { return TObjectHelper.FieldAddress(this, AName);}

        public void Dispatch( ref object Message) { TObjectHelper.Dispatch(this, ref Message);}

        /// <summary>
        /// Running the PgClassesUni class constructor first means that unit's static state is set
        /// up before any converter method is used.
        /// </summary>
        static TPgBufferConverter() {
            RuntimeHelpers.RunClassConstructor(
            typeof(PgClassesUni).TypeHandle);
        }
    }
}
