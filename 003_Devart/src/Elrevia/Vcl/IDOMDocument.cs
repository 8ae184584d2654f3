/*
 * Extends IDOMNode with factory methods that create elements, fragments, text, comments, CDATA
 * sections, processing instructions, attributes and entity references. It also adds lookups by tag
 * name, by namespace and local name, and by element ID.
 */
using System;
using System.Runtime.InteropServices;
using System.Diagnostics.CodeAnalysis;

using Elrevia.Delphi;
using Elrevia.Vcl;
namespace Elrevia.Vcl
{
    [Guid("2BF4C0F0-096E-11D4-83DA-00C04F60B2DD")]
    public interface IDOMDocument : IDOMNode
    {
        IDOMElement createElement([In] string tagName);
        IDOMDocumentFragment createDocumentFragment();
        IDOMText createTextNode([In] string data);
        IDOMComment createComment([In] string data);
        IDOMCDATASection createCDATASection([In] string data);
        IDOMProcessingInstruction createProcessingInstruction([In] string target, [In] string data);
        IDOMAttr createAttribute([In] string name);
        IDOMEntityReference createEntityReference([In] string name);
        IDOMNodeList getElementsByTagName([In] string tagName);
        /// <summary>
        /// The deep flag is a WordBool, not a bool, so callers pass that type to choose whether
        /// children are imported along with the node.
        /// </summary>
        IDOMNode importNode(IDOMNode importedNode, WordBool deep);
        IDOMElement createElementNS([In] string namespaceURI, [In] string qualifiedName);
        IDOMAttr createAttributeNS([In] string namespaceURI, [In] string qualifiedName);
        IDOMNodeList getElementsByTagNameNS([In] string namespaceURI, [In] string localName);
        IDOMElement getElementById([In] string elementId);
    }
}
