/*
 * Declares a dual COM interface over a collection of fields, with a count, an enumerator object, a
 * refresh call and a lookup by variant index that returns a Field.
 */
using System;
using System.Runtime.InteropServices;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel;

using Elrevia.Delphi;
using Elrevia.Vcl;
namespace Elrevia.Vcl
{
    [ComImport]
    [Guid("00000506-0000-0010-8000-00AA006D2EA4")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface Fields15
    {
        [Browsable(false)]
        int Count
        {
            get;
        }
        /// <summary>
        /// Marshaled as a raw IUnknown pointer, not as a typed interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object _NewEnum();
        void Refresh();
        [Browsable(false)]
        Field this[[OleVariant()] object Index] { get; }
    }
}
