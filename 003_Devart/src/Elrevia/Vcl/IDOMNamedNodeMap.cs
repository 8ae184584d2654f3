/*
 * Declares a collection of nodes that can be reached by name, by namespace URI and local name, or
 * by int position, with set and remove methods that each return an IDOMNode.
 */
using System;
using System.Runtime.InteropServices;
using System.Diagnostics.CodeAnalysis;

using Elrevia.Delphi;
using Elrevia.Vcl;
namespace Elrevia.Vcl
{
    [Guid("2BF4C0E3-096E-11D4-83DA-00C04F60B2DD")]
    public interface IDOMNamedNodeMap
    {
        IDOMNode getNamedItem([In] string name);
        IDOMNode setNamedItem([In] IDOMNode arg);
        IDOMNode removeNamedItem([In] string name);
        IDOMNode getNamedItemNS([In] string namespaceURI, [In] string localName);
        IDOMNode setNamedItemNS([In] IDOMNode arg);
        IDOMNode removeNamedItemNS([In] string namespaceURI, [In] string localName);
        /// <summary>
        /// IndexerName gives the indexer the member name item, and that is the name callers in
        /// other languages see.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("item")]
        IDOMNode this[int index] { get; }
        int length { get; }
    }
}
