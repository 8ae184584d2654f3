/*
 * Declares the same internal structs and padding enum as the OraNet namespace, under Uni names and
 * with the same fields in the same order. These are a buffer record, a locator with column type
 * and handle, a date-string record, a format flag, and the two AES CBC padding choices. Auto
 * layout keeps them managed-only.
 */
using Elrevia.Delphi;
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using Elrevia.Vcl;
namespace OraNetUni
{
    [StructLayout(LayoutKind.Auto)]
    internal struct UniLocator
    {
        public UInt16 ColumnType;
        public IntPtr Handle;
    }
    
    [StructLayout(LayoutKind.Auto)]
    internal struct UniDateString
    {
        public int Length_date_str;
        public int StrInd;
        public string date_str;
    }
    
    [StructLayout(LayoutKind.Auto)]
    internal struct UniFormatFlag
    {
        public bool TogleFM;
    }
    
    [StructLayout(LayoutKind.Auto)]
    internal struct UniBuffer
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
    
    internal enum UniPadding : byte
    {
        AES_CBC_NoPadding = 0x0,
        AES_CBC_KCS5Padding = 0x1
    }
}
