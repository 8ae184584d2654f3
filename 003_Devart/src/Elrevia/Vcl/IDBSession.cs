/*
 * Declares a managed interface with a fixed Guid for adding one password, removing one, or
 * removing all of them.
 */
using System;
using System.Runtime.InteropServices;
using System.Diagnostics.CodeAnalysis;

using Elrevia.Delphi;
using Elrevia.Vcl;
namespace Elrevia.Vcl
{
    [Guid("CC2448FB-B672-4BA2-93F7-77CBEDA815FE")]
    public interface IDBSession
    {
        void AddPassword([In] string APassword);
        void RemovePassword([In] string APassword);
        void RemoveAllPasswords();
    }
}
