/*
 * Declares a processor with read-write variant input and output, a read-only stylesheet node and
 * named parameters scoped by namespace URI. It also has a reset call and a transform that reports
 * its outcome as a WordBool.
 */
using System;
using System.Runtime.InteropServices;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel;

using Elrevia.Delphi;
using Elrevia.Vcl;
namespace Elrevia.Vcl
{
    [Guid("2BF4C0F4-096E-11D4-83DA-00C04F60B2DD")]
    public interface IDOMXSLProcessor
    {
        [Browsable(false)]
        object input
        {
            [return: OleVariant()]
            get;
            [param: In, OleVariant()]
            set;
        }
        [Browsable(false)]
        object output
        {
            [return: OleVariant()]
            get;
            [param: In, OleVariant()]
            set;
        }
        [Browsable(false)]
        IDOMNode stylesheet
        {
            get;
        }
        void setParameter([In] string Name, [In, OleVariant()] object Value, [In] string namespaceURI);
        void reset();
        WordBool transform();
    }
}
