/*
 * Redeclares the IAppServer methods under the same Guid, so both types describe one COM interface,
 * and gives each method an explicit dispatch ID. The IDs rise by one per method in declaration
 * order, from 0x1312D00 for AS_ApplyUpdates to 0x1312D06 for AS_Execute.
 */
using System;
using System.Runtime.InteropServices;
using System.Diagnostics.CodeAnalysis;

using Elrevia.Delphi;
using Elrevia.Vcl;
namespace Elrevia.Vcl
{
    [ComImport]
    [Guid("1AEFCC20-7A24-11D2-98B0-C69BEB4B5B6D")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAppServerDisp
    {
        /// <summary>
        /// Late-bound callers reach each method by its dispatch ID, so changing any of these
        /// numbers breaks calls that were bound to the old one.
        /// </summary>
        [DispId(0x1312D00)]
        [return: OleVariant()]
        object AS_ApplyUpdates([In] string ProviderName, [In, OleVariant()] object Delta, [In] int MaxErrors, out int ErrorCount, [In, Out, OleVariant()] ref object OwnerData);
        [DispId(0x1312D01)]
        TVarArrayData AS_GetRecords([In] string ProviderName, [In] int Count, out int RecsOut, [In] int Options, [In] string CommandText, [In, Out, OleVariant()] ref object Params, [In, Out, OleVariant()] ref object OwnerData);
        [DispId(0x1312D02)]
        [return: OleVariant()]
        object AS_DataRequest([In] string ProviderName, [In, OleVariant()] object Data);
        [DispId(0x1312D03)]
        [return: OleVariant()]
        object AS_GetProviderNames();
        [DispId(0x1312D04)]
        [return: OleVariant()]
        object AS_GetParams([In] string ProviderName, [In, Out, OleVariant()] ref object OwnerData);
        [DispId(0x1312D05)]
        [return: OleVariant()]
        object AS_RowRequest([In] string ProviderName, [In, OleVariant()] object Row, [In] int RequestType, [In, Out, OleVariant()] ref object OwnerData);
        [DispId(0x1312D06)]
        void AS_Execute([In] string ProviderName, [In] string CommandText, [In, Out, OleVariant()] ref object Params, [In, Out, OleVariant()] ref object OwnerData);

    }
}
