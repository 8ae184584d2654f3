/*
 * Declares a feature query plus factories for a document type and for a document; the
 * IDOMDocumentType that createDocumentType returns can be passed as the doctype of createDocument.
 */
using System;
using System.Runtime.InteropServices;
using System.Diagnostics.CodeAnalysis;

using Elrevia.Delphi;
using Elrevia.Vcl;
namespace Elrevia.Vcl
{
    [Guid("2BF4C0E0-096E-11D4-83DA-00C04F60B2DD")]
    public interface IDOMImplementation
    {
        WordBool hasFeature([In] string feature, [In] string version);
        IDOMDocumentType createDocumentType([In] string qualifiedName, [In] string publicId, [In] string systemId);
        IDOMDocument createDocument([In] string namespaceURI, [In] string qualifiedName, IDOMDocumentType doctype);
    }
}
