/*
 * Declares a dual COM interface in which each call names a provider by string and passes data as
 * variants. The calls apply an update delta, fetch records, send free-form data, list providers,
 * read parameters, request a row and execute a command. OwnerData, and Params where present, are
 * ref variants marked In and Out, so whatever the server puts there comes back to the caller.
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
    public interface IAppServer
    {
        [return: OleVariant()]
        object AS_ApplyUpdates([In] string ProviderName, [In, OleVariant()] object Delta, [In] int MaxErrors, out int ErrorCount, [In, Out, OleVariant()] ref object OwnerData);
        /// <summary>
        /// The only member that returns TVarArrayData instead of an object variant; RecsOut is out,
        /// so the callee must assign it.
        /// </summary>
        TVarArrayData AS_GetRecords([In] string ProviderName, [In] int Count, out int RecsOut, [In] int Options, [In] string CommandText, [In, Out, OleVariant()] ref object Params, [In, Out, OleVariant()] ref object OwnerData);
        [return: OleVariant()]
        object AS_DataRequest([In] string ProviderName, [In, OleVariant()] object Data);
        [return: OleVariant()]
        object AS_GetProviderNames();
        [return: OleVariant()]
        object AS_GetParams([In] string ProviderName, [In, Out, OleVariant()] ref object OwnerData);
        [return: OleVariant()]
        object AS_RowRequest([In] string ProviderName, [In, OleVariant()] object Row, [In] int RequestType, [In, Out, OleVariant()] ref object OwnerData);
        void AS_Execute([In] string ProviderName, [In] string CommandText, [In, Out, OleVariant()] ref object Params, [In, Out, OleVariant()] ref object OwnerData);

    }
}
