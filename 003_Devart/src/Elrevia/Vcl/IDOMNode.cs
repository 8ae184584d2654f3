/*
 * Base of the DOM interfaces here: inserting, replacing, removing and appending a child each
 * return an IDOMNode. It also covers cloning, normalizing and feature checks, plus read-only node
 * type, namespace URI and attribute map.
 */
using System;
using System.Runtime.InteropServices;
using System.Diagnostics.CodeAnalysis;

using Elrevia.Delphi;
using Elrevia.Vcl;
namespace Elrevia.Vcl
{
    [Guid("2BF4C0E1-096E-11D4-83DA-00C04F60B2DD")]
    public interface IDOMNode
    {
        IDOMNode insertBefore([In] IDOMNode newChild, [In] IDOMNode refChild);
        IDOMNode replaceChild([In] IDOMNode newChild, [In] IDOMNode oldChild);
        IDOMNode removeChild([In] IDOMNode childNode);
        IDOMNode appendChild([In] IDOMNode newChild);
        WordBool hasChildNodes();
        IDOMNode cloneNode(WordBool deep);
        void normalize();
        WordBool supports([In] string feature, [In] string version);
        ushort nodeType { get; }
        string namespaceURI { get; }
        IDOMNamedNodeMap attributes { get; }
    }
}
