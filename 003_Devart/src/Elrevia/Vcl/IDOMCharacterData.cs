/*
 * Extends IDOMNode with string operations on character data, each addressed by an int offset and,
 * for reads, deletes and replaces, an int count.
 */
using System;
using System.Runtime.InteropServices;
using System.Diagnostics.CodeAnalysis;

using Elrevia.Delphi;
using Elrevia.Vcl;
namespace Elrevia.Vcl
{
    [Guid("2BF4C0E4-096E-11D4-83DA-00C04F60B2DD")]
    public interface IDOMCharacterData : IDOMNode
    {
        string substringData(int offset, int count);
        void appendData([In] string data);
        void insertData(int offset, [In] string data);
        void deleteData(int offset, int count);
        void replaceData(int offset, int count, [In] string data);
    }
}
