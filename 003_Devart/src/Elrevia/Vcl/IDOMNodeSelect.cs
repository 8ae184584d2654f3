/*
 * Declares node selection by a path string, returning either a single IDOMNode or an IDOMNodeList.
 */
using System;
using System.Runtime.InteropServices;
using System.Diagnostics.CodeAnalysis;

using Elrevia.Delphi;
using Elrevia.Vcl;
namespace Elrevia.Vcl
{
    [Guid("2A3602E0-2B39-11D4-83DA-00C04F60B2DD")]
    public interface IDOMNodeSelect
    {
        IDOMNode selectNode([In] string nodePath);
        IDOMNodeList selectNodes([In] string nodePath);
    }
}
