/*
 * Pairs a native pointer with a byte index, managed-only.
 */
using System;
using System.Runtime.InteropServices;

namespace Devart.Sdac
{
  [StructLayout(LayoutKind.Auto)]
  internal struct SdacByteIndexState
  {
    public IntPtr pDataSourceTypes;
    public Int32 byteIndex;
  };
}
