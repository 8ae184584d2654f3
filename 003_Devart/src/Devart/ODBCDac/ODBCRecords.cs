using System;
using System.Runtime.InteropServices;

namespace Devart.ODBCDac
{
    /// <summary>
    /// The ODBC C records for dates, times, intervals and numerics, laid out as the driver manager
    /// reads and writes them (SQL_C_TYPE_DATE and the others).
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct TSQLDateStruct
    {
        public short Year;
        public ushort Month;
        public ushort Day;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct TSQLTimeStruct
    {
        public ushort Hour;
        public ushort Minute;
        public ushort Second;
    }

    /// <summary>
    /// Fraction counts billionths of a second.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct TSQLTimeStampStruct
    {
        public short Year;
        public ushort Month;
        public ushort Day;
        public ushort Hour;
        public ushort Minute;
        public ushort Second;
        public uint Fraction;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct TSQLYearMonth
    {
        public uint Year;
        public uint Month;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct TSQLDaySecond
    {
        public uint Day;
        public uint Hour;
        public uint Minute;
        public uint Second;
        public uint Fraction;
    }

    /// <summary>
    /// IntervalType holds an SQLInterval code; the year-month and day-second parts share their
    /// place, the code tells which one is meant.
    /// </summary>
    [StructLayout(LayoutKind.Explicit)]
    public struct TSQLInterval
    {
        [FieldOffset(0)] public int IntervalType;
        [FieldOffset(4)] public short IntervalSign;
        [FieldOffset(8)] public TSQLYearMonth YearMonth;
        [FieldOffset(8)] public TSQLDaySecond DaySecond;
    }

    /// <summary>
    /// Val holds the scaled value as a little-endian integer of SQL_MAX_NUMERIC_LEN bytes; Sign is
    /// 1 for positive, 0 for negative.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public unsafe struct TSQLNumericStruct
    {
        public byte Precision;
        public sbyte Scale;
        public byte Sign;
        public fixed byte Val[16];
    }
}
