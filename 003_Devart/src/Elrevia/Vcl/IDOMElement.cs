/*
 * Extends IDOMNode with attribute access in two parallel forms, by plain name and by namespace URI
 * plus local name. Each form offers string values, attribute nodes and presence tests, along with
 * descendant lookups by tag name.
 */
using System;
using System.Runtime.InteropServices;
using System.Diagnostics.CodeAnalysis;

using Elrevia.Delphi;
using Elrevia.Vcl;
namespace Elrevia.Vcl
{
    [Guid("2BF4C0E6-096E-11D4-83DA-00C04F60B2DD")]
    public interface IDOMElement : IDOMNode
    {
        string getAttribute([In] string name);
        void setAttribute([In] string name, [In] string value);
        void removeAttribute([In] string name);
        IDOMAttr getAttributeNode([In] string name);
        IDOMAttr setAttributeNode([In] IDOMAttr newAttr);
        IDOMAttr removeAttributeNode([In] IDOMAttr oldAttr);
        IDOMNodeList getElementsByTagName([In] string name);
        string getAttributeNS([In] string namespaceURI, [In] string localName);
        void setAttributeNS([In] string namespaceURI, [In] string qulifiedName, [In] string value);
        void removeAttributeNS([In] string namespaceURI, [In] string localName);
        IDOMAttr getAttributeNodeNS([In] string namespaceURI, [In] string localName);
        IDOMAttr setAttributeNodeNS([In] IDOMAttr newAttr);
        IDOMNodeList getElementsByTagNameNS([In] string namespaceURI, [In] string localName);
        /// <summary>
        /// Presence tests return WordBool rather than bool, as the other truth values in these DOM
        /// interfaces do.
        /// </summary>
        WordBool hasAttribute([In] string name);
        WordBool hasAttributeNS([In] string namespaceURI, [In] string localName);
    }
}
