/*
 * Declares a plain managed interface for listing and editing drivers and named connections; names
 * pass as strings and parameter lists go through caller-supplied TStrings objects.
 */
using System.Runtime.InteropServices;
using System.Diagnostics.CodeAnalysis;

using Elrevia.Delphi;
using Elrevia.Vcl;
namespace Elrevia.Vcl
{
    public interface IConnectionAdmin
    {
        int GetDriverNames(TStrings List);
        int GetDriverParams([In] string DriverName, TStrings Params);
        /// <summary>
        /// LibraryName and VendorLibrary are ref, so the callee can read and overwrite both, and
        /// the method returns nothing else.
        /// </summary>
        void GetDriverLibNames([In] string DriverName, ref string LibraryName, ref string VendorLibrary);
        int GetConnectionNames(TStrings List, string DriverName);
        int GetConnectionParams([In] string ConnectionName, TStrings Params);
        void GetConnectionParamValues([In] string ParamName, TStrings Values);
        void AddConnection([In] string ConnectionName, [In] string DriverName);
        void DeleteConnection([In] string ConnectionName);
        void ModifyConnection([In] string ConnectionName, TStrings Params);
        void RenameConnection([In] string OldName, [In] string NewName);
        void ModifyDriverParams([In] string DriverName, TStrings Params);
    }
}
