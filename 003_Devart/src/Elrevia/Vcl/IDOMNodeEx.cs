/*
 * Extends IDOMNode with one transform that takes a stylesheet node and writes into a given output
 * document.
 */
using System;
using System.Runtime.InteropServices;
using System.Diagnostics.CodeAnalysis;

using Elrevia.Delphi;
using Elrevia.Vcl;
namespace Elrevia.Vcl
{
    [Guid("B06BFFDD-337B-48DA-980B-6F7AA8ADE85C")]
    public interface IDOMNodeEx : IDOMNode
    {
        void transformNode([In] IDOMNode stylesheet, [In] IDOMDocument output);
    }
}
