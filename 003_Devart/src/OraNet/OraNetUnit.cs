/*
 * Declares internal auto-layout structs for the OraNet layer. One is a buffer record with its byte
 * array, length, data type, handle, indicator, pointer, name, value, count and size. Others are a
 * locator with column type and handle, a date-string record with its length and indicator, and a
 * single format flag. It also declares the two AES CBC padding choices. The structs cannot be
 * marshaled to native code.
 */
using Elrevia.Delphi;
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using Elrevia.Vcl;
namespace OraNet
{
    [StructLayout(LayoutKind.Auto)]
    internal struct OraBuffer
    {
        public byte[] Buffer;
        public int BufferLength;
        public byte DataType;
        public IntPtr Handle;
        public UInt32 Indicator;
        public IntPtr Pointer;
        public string Name;
        public AnsiString Value;
        public int Count;
        public byte Size;
    }
    
    [StructLayout(LayoutKind.Auto)]
    internal struct OraLocator
    {
        public UInt16 ColumnType;
        public IntPtr Handle;
    }
    
    [StructLayout(LayoutKind.Auto)]
    internal struct OraDateString
    {
        public int Length_date_str;
        public int StrInd;
        public string date_str;
    }
    
    [StructLayout(LayoutKind.Auto)]
    internal struct OraFormatFlag
    {
        public bool TogleFM;
    }
    
    internal enum OraPadding : byte
    {
        AES_CBC_NoPadding = 0x0,
        AES_CBC_KCS5Padding = 0x1
    }
}
