/*
 * Extends IDOMCharacterData, and IDOMNode again, with splitText, which takes an int offset and
 * returns an IDOMText.
 */
using System;
using System.Runtime.InteropServices;
using System.Diagnostics.CodeAnalysis;

using Elrevia.Delphi;
using Elrevia.Vcl;
namespace Elrevia.Vcl
{
    [Guid("2BF4C0E7-096E-11D4-83DA-00C04F60B2DD")]
    public interface IDOMText : IDOMCharacterData, IDOMNode
    {
        IDOMText splitText(int offset);
    }
}
