/*
 * Sequential layout packed to one byte, with no padding, so the fields sit in declared order in 1,
 * 4, 2, 4 and 2 bytes: 13 in all.
 */
namespace Devart.Odac {
    using System;
    using System.Runtime.InteropServices;
    
    [StructLayout(LayoutKind.Sequential, Pack=1)]
    public struct RowId2 {
        public byte filler;
        
        public UInt32 ridobjnum;
        
        public UInt16 ridfilenum;
        
        public UInt32 ridblocknum;
        
        public UInt16 ridslotnum;
    }
}
