/*
 * Exposes two read-only int positions, linePos and filePos, both hidden from property browsing by
 * Browsable(false).
 */
using System;
using System.Runtime.InteropServices;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel;

using Elrevia.Delphi;
using Elrevia.Vcl;
namespace Elrevia.Vcl
{
    [Guid("2BF4C0F2-096E-11D4-83DA-00C04F60B2DD")]
    public interface IDOMParseError
    {
        [Browsable(false)]
        int linePos
        {
            get;
        }
        [Browsable(false)]
        int filePos
        {
            get;
        }
    }
}
