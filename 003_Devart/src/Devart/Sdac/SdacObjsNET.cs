/*
 * Declares managed interop views of native OLE DB rowset and error-record interfaces and of the
 * multi-language code-page conversion interfaces, so the program can drive a native data provider
 * through runtime callable wrappers. The runtime matches each interface to its native counterpart
 * by the Guid attribute, passing it to QueryInterface when a wrapper is cast. A rowset obtained
 * from IOpenRowset or IMultipleResults can therefore be cast to IRowset, IRowsetLocate,
 * IRowsetChange or IRowsetUpdate, while IErrorRecords hands out IErrorInfo objects. Every method
 * keeps the raw HRESULT, and row data moves through unmanaged buffers passed as IntPtr.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;

namespace Devart.Sdac
{
	/// <summary>
	/// With InterfaceIsIUnknown the first three vtable slots belong to IUnknown and the declared
	/// methods follow in source order, so reordering, adding or removing a method shifts every
	/// later slot and calls the wrong native function.
	/// </summary>
	[ComImport()]
	[Guid("275c23e3-3747-11d0-9fea-00aa003f8646")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IEnumCodePage
	{
		/// <summary>
		/// PreserveSig returns the HRESULT as an int instead of throwing, so callers must test it:
		/// negative values are failures, 0 is S_OK and 1 is S_FALSE.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: HRESULT()]
		int Clone([MarshalAs(UnmanagedType.IUnknown), Out()] out IEnumCodePage ppEnum);

		/// <summary>
		/// pceltFetched comes back with the number of entries actually written, and a count below
		/// celt means the enumeration has reached its end.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: HRESULT()]
		int Next([In()] uint celt, [Out(), MarshalAs(UnmanagedType.LPStruct)] out MIMECPINFO rgelt, [In(), Out()] ref uint pceltFetched);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: HRESULT()]
		int Reset();

		/// <summary>
		/// Skipping past the last entry reports S_FALSE rather than a failure, so that return is
		/// not negative.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: HRESULT()]
		int Skip([In()] uint celt);
	}

	/// <summary>
	/// Has the same Clone, Next, Reset, Skip slot order as IEnumCodePage but yields locale entries,
	/// so the two layouts must stay in step with their native interfaces separately.
	/// </summary>
	[ComImport()]
	[Guid("3dc39d1d-c030-11d0-b81b-00c04fc9b31f")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IEnumRfc1766
	{
		#region Methods

		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: HRESULT()]
		int Clone([MarshalAs(UnmanagedType.IUnknown), Out()] out IEnumRfc1766 ppEnum);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: HRESULT()]
		int Next([In()] uint celt, [MarshalAs(UnmanagedType.LPStruct), Out()] out RFC1766INFO rgelt, [In(), Out()] ref uint pceltFetched);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: HRESULT()]
		int Reset();

		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: HRESULT()]
		int Skip([In()] uint celt);
		#endregion
	}
	//(IErrorInfo) Enables encapsulation of a description of an error, including a GUID reference to the interface in which the error is defined, localized text describing the error, the GUID of the object that defined the error, a help file path with an associated help context ID, and the name of the source (class name or programmatic ID (prog ID)) of the error.
	[ComImport()]
	[Guid("1CF2B120-547D-101B-8E65-08002B2BD119")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IErrorInfo
	{
		#region Methods

		/// <summary>
		/// The error methods follow the native IErrorInfo slot order, and the Guid returned here
		/// identifies the interface that raised the error.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: HRESULT()]
		int GetGUID([Out()] out Guid guid);

		/// <summary>
		/// The BStr out string is copied into a managed string by the marshaler, which also
		/// releases the native BSTR, so callers never free it themselves.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: HRESULT()]
		int GetSource([Out(), MarshalAs(UnmanagedType.BStr)] out string bstrSource);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: HRESULT()]
		int GetDescription([Out(), MarshalAs(UnmanagedType.BStr)] out string bstrDescription);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: HRESULT()]
		int GetHelpFile([Out(), MarshalAs(UnmanagedType.BStr)] out string bstrHelpFile);

		/// <summary>
		/// The help context is an id within the file returned by GetHelpFile and is meaningful only
		/// together with it.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: HRESULT()]
		int GetHelpContext([Out()] out int dwHelpContext);
		#endregion
	}

	//(IErrorRecords) Returns information about error objects stored in the error information data structure.
	[ComImport()]
	[Guid("0c733a67-2a1c-11ce-ade5-00aa0044773d")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IErrorRecords
	{
		/// <summary>
		/// Adds a record to the chain that the record-reading methods below walk, and providers
		/// rather than consumers normally call it.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: HRESULT()]
		int AddErrorRecord([In()] ERRORINFO pErrorInfo, [In()] uint dwLookupID, [In(), MarshalAs(UnmanagedType.Struct)] DISPPARAMS pdispparams, [In(), MarshalAs(UnmanagedType.IUnknown)] object punkCustomError, [In()] uint dwDynamicErrorID);

		/// <summary>
		/// Record numbers are zero-based and must stay below the count from GetRecordCount; with a
		/// count of 3, valid values are 0, 1 and 2.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: HRESULT()]
		int GetBasicErrorInfo([In()] uint ulRecordNum, out ERRORINFO pErrorInfo);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: HRESULT()]
		int GetCustomErrorObject([In()] uint ulRecordNum, [In(), MarshalAs(UnmanagedType.LPStruct)] Guid riid, [MarshalAs(UnmanagedType.IUnknown), Out()] out object ppObject);

		/// <summary>
		/// lcid selects the language of the description text that the returned IErrorInfo gives
		/// back.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: HRESULT()]
		int GetErrorInfo([In()] uint ulRecordNum, [In()] uint lcid, [MarshalAs(UnmanagedType.IUnknown), Out()] out IErrorInfo ppErrorInfo);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: HRESULT()]
		int GetErrorParameters([In()] uint ulRecordNum, [Out(), MarshalAs(UnmanagedType.Struct)] out DISPPARAMS pdispparams);

		/// <summary>
		/// Usually called first, so that the loop over GetErrorInfo or GetBasicErrorInfo knows its
		/// bound.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: HRESULT()]
		int GetRecordCount(out uint pcRecords);
	}

	[ComImport()]
	[Guid("D66D6F98-CDAA-11D0-B822-00C04FC9B31F")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IMLangConvertCharset
	{
		#region Methods

		/// <summary>
		/// Fixes the source and destination code pages that the DoConversion methods use, and
		/// CreateConvertCharset in IMultiLanguage hands out an object already set up this way.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: HRESULT()]
		int Initialize([In()] uint uiSrcCodePage, [In()] uint uiDstCodePage, [In()] uint dwProperty);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: HRESULT()]
		int GetSourceCodePage(ref uint puiSrcCodePage);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: HRESULT()]
		int GetDestinationCodePage(ref uint puiDstCodePage);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: HRESULT()]
		int GetProperty(ref uint pdwProperty);

		/// <summary>
		/// The size arguments are in/out: on entry they give the buffer lengths, and on return they
		/// give how much was read from the source and written to the destination.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: HRESULT()]
		int DoConversion(IntPtr pSrcStr, ref uint pcSrcSize, IntPtr pDstStr, ref uint pcDstSize);

		/// <summary>
		/// The StringBuilder's capacity should be at least the count passed in pcDstSize, since the
		/// native side writes up to that many characters into its buffer.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: HRESULT()]
		int DoConversionToUnicode(string pSrcStr, ref uint pcSrcSize, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder pDstStr, ref uint pcDstSize);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: HRESULT()]
		int DoConversionFromUnicode([MarshalAs(UnmanagedType.LPWStr)] string pSrcStr, ref uint pcSrcSize, [MarshalAs(UnmanagedType.LPStr)] StringBuilder pDstStr, ref uint pcDstSize);
		#endregion
	}

	[ComImport()]
	[Guid("275C23E1-3747-11D0-9FEA-00AA003F8646")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IMultiLanguage
	{
		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: HRESULT()]
		int GetNumberOfCodePageInfo(ref uint pcCodePage);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: HRESULT()]
		int GetCodePageInfo([In()] uint uiCodePage, [Out(), MarshalAs(UnmanagedType.Struct)] out MIMECPINFO pCodePageInfo);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: HRESULT()]
		int GetFamilyCodePage([In()] uint uiCodePage, ref uint puiFamilyCodePage);

		/// <summary>
		/// grfFlags filters which code pages the returned enumerator yields, and the enumerator is
		/// then driven with Next until it reports fewer entries than asked.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: HRESULT()]
		int EnumCodePages([In()] uint grfFlags, [Out(), MarshalAs(UnmanagedType.IUnknown)] out IEnumCodePage ppEnumCodePage);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: HRESULT()]
		int GetCharsetInfo([In(), MarshalAs(UnmanagedType.LPWStr)] string Charset, [Out(), MarshalAs(UnmanagedType.Struct)] out MIMECSETINFO pCharsetInfo);

		/// <summary>
		/// Reports convertibility through the HRESULT itself, S_OK for yes and S_FALSE for no,
		/// which is why PreserveSig matters here: both are non-negative and neither would throw.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: HRESULT()]
		int IsConvertible([In()] uint dwSrcEncoding, [In()] uint dwDstEncoding);

		/// <summary>
		/// pdwMode carries conversion state between calls for stateful encodings, so a long text
		/// split across calls must reuse the same variable and start it at zero.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: HRESULT()]
		int ConvertString(ref uint pdwMode, [In()] uint dwSrcEncoding, [In()] uint dwDstEncoding, IntPtr pSrcStr, ref uint pcSrcSize, IntPtr pDstStr, ref uint pcDstSize);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: HRESULT()]
		int ConvertStringToUnicode(ref uint pdwMode, [In()] uint dwEncoding, string pSrcStr, ref uint pcSrcSize, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder pDstStr, ref uint pcDstSize);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: HRESULT()]
		int ConvertStringFromUnicode(ref uint pdwMode, [In()] uint dwEncoding, [In(), MarshalAs(UnmanagedType.LPWStr)] string pSrcStr, ref uint pcSrcSize, [MarshalAs(UnmanagedType.LPStr)] StringBuilder pDstStr, ref uint pcDstSize);

		/// <summary>
		/// Clears the state kept for the ConvertString family so that the next conversion starts
		/// fresh.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: HRESULT()]
		int ConvertStringReset();

		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: HRESULT()]
		int GetRfc1766FromLcid([In()] uint Locale, [Out(), MarshalAs(UnmanagedType.BStr)] out string pbstrRfc1766);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: HRESULT()]
		int EnumRfc1766([Out(), MarshalAs(UnmanagedType.IUnknown)] out IEnumRfc1766 ppEnumRfc1766);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: HRESULT()]
		int GetRfc1766Info([In()] uint Locale, [Out(), MarshalAs(UnmanagedType.Struct)] out RFC1766INFO pRfc1766Info);

		/// <summary>
		/// Returns a converter bound to the given pair of code pages, which avoids a separate
		/// Initialize call.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: HRESULT()]
		int CreateConvertCharset([In()] uint uiSrcCodePage, [In()] uint uiDstCodePage, [In()] uint dwProperty, [Out(), MarshalAs(UnmanagedType.IUnknown)] out IMLangConvertCharset ppMLangConvertCharset);
	}

	//(IMultipleResults) Returns results generated by chain execution.
	[ComImport()]
	[Guid("0C733A90-2A1C-11CE-ADE5-00AA0044773D")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IMultipleResults
	{
		/// <summary>
		/// Each call yields the next result of a multi-statement command in order. pcRowsAffected
		/// reports the count for statements that change rows, and ppRowset stays empty when the
		/// result has no rowset. LPStruct passes the Guid by reference as the native REFIID.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: HRESULT()]
		int GetResult([In(), MarshalAs(UnmanagedType.IUnknown)] object punkOuter, [In()] int reserved, [In(), MarshalAs(UnmanagedType.LPStruct)] Guid riid, [MarshalAs(UnmanagedType.I4), Out()] out int pcRowsAffected, [Out(), MarshalAs(UnmanagedType.Interface)] out object ppRowset);
	}

	//(IOpenRowset) Creates new rowset objects based on rows from any existing table.
	[ComImport()]
	[Guid("0C733A69-2A1C-11CE-ADE5-00AA0044773D")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IOpenRowset
	{
		#region Methods

		/// <summary>
		/// pTableID and pIndexID point to native DBID structures, and the property sets apply to
		/// the rowset being opened.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: HRESULT()]
		int OpenRowset([In(), MarshalAs(UnmanagedType.IUnknown)] object punkOuter, IntPtr pTableID, IntPtr pIndexID, [In(), MarshalAs(UnmanagedType.LPStruct)] Guid riid, [In()] uint cPropertySets, IntPtr rgPropertySets, [In(), Out(), MarshalAs(UnmanagedType.IUnknown)] ref object ppRowset);
		#endregion
	}

	//(IRowset) Retrieve existing rows and access the data via the position within the rowset.
	[ComImport()]
	[Guid("0C733A7C-2A1C-11CE-ADE5-00AA0044773D")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IRowset
	{
		#region Methods

		/// <summary>
		/// Every reference added here must be matched by a ReleaseRows call with the same handles,
		/// or the provider keeps those rows held.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: HRESULT()]
		int AddRefRows([In()] uint cRows, IntPtr rghRows, IntPtr rgRefCounts, IntPtr rgRowStatus);

		/// <summary>
		/// Copies the columns bound by the accessor into pData, so the buffer must match that
		/// accessor's layout. HROW and HACCESSOR are declared as 32-bit values.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: HRESULT()]
		int GetData([In()] uint HROW, [In()] uint HACCESSOR, IntPtr pData);

		/// <summary>
		/// When prghRows is zero on entry, OLE DB has the provider allocate the handle array, and
		/// the consumer frees it with the COM task allocator after releasing the rows.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: HRESULT()]
		int GetNextRows([In()] uint hReserved, [In()] int lRowsOffset, [In()] int cRows, out uint pcRowsObtained, ref IntPtr prghRows);

		/// <summary>
		/// Handles obtained from GetNextRows or InsertRow stay valid until passed here.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: HRESULT()]
		int ReleaseRows([In()] uint cRows, IntPtr rghRows, IntPtr rgRowOptions, IntPtr rgRefCounts, IntPtr rgRowStatus);

		/// <summary>
		/// Moves the fetch position back before the first row so that the next GetNextRows starts
		/// over.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: HRESULT()]
		int RestartPosition([In()] uint hReserved);
		#endregion
	}

	//(IRowsetChange) Provides methods to insert, delete, and change data for a rowset.
	[ComImport()]
	[Guid("0C733A05-2A1C-11CE-ADE5-00AA0044773D")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IRowsetChange
	{
		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: HRESULT()]
		int DeleteRows([In()] uint hReserved, [In()] uint cRows, IntPtr rghRows, IntPtr rgRowStatus);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: HRESULT()]
		int SetData([In()] uint HROW, [In()] uint HACCESSOR, IntPtr pData);

		/// <summary>
		/// If the caller asks for phRow, the new row's handle comes back already referenced and
		/// must later go to ReleaseRows like any fetched row.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: HRESULT()]
		int InsertRow([In()] uint hReserved, [In()] uint HACCESSOR, IntPtr pData, out uint phRow);
	}

	/// <summary>
	/// Sends rows in bulk: each InsertRow passes one row through an accessor, and Commit then
	/// settles the rows sent so far.
	/// </summary>
	[ComImport()]
	[Guid("5CF4CA13-EF21-11d0-97E7-00C04FC2AD98")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IRowsetFastLoad
	{
		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: HRESULT()]
		int InsertRow([In()] uint HACCESSOR, IntPtr pData);

		/// <summary>
		/// The bool argument is marshaled as a four-byte value by default.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: HRESULT()]
		int Commit([In()] bool fDone);
	}

	//(IRowsetInfo) Obtains information and properties of the rowset.
	[ComImport()]
	[Guid("0C733A55-2A1C-11CE-ADE5-00AA0044773D")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IRowsetInfo
	{
		/// <summary>
		/// The returned property sets are allocated by the native side.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: HRESULT()]
		int GetProperties([In()] uint cPropertyIDSets, IntPtr rgPropertyIDSets, out uint pcPropertySets, out PDBPropSet prgPropertySets);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: HRESULT()]
		int GetReferencedRowset([In()] uint iOrdinal, [In(), MarshalAs(UnmanagedType.LPStruct)] Guid riid, [MarshalAs(UnmanagedType.IUnknown), Out()] out object ppReferencedRowset);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: HRESULT()]
		int GetSpecification([In(), MarshalAs(UnmanagedType.LPStruct)] Guid riid, [MarshalAs(UnmanagedType.IUnknown), Out()] out object ppSpecification);
	}

	//(IRowsetLocate) Provides position information about each row.
	[ComImport()]
	[Guid("0C733A7D-2A1C-11CE-ADE5-00AA0044773D")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IRowsetLocate
	{
		/// <summary>
		/// COM interop interfaces do not inherit vtable slots, so the five IRowset methods are
		/// declared again first, in IRowset's order, before the methods added by IRowsetLocate.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: HRESULT()]
		int AddRefRows([In()] uint cRows, IntPtr rghRows, IntPtr rgRefCounts, IntPtr rgRowStatus);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: HRESULT()]
		int GetData([In()] uint HROW, [In()] uint HACCESSOR, IntPtr pData);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: HRESULT()]
		int GetNextRows([In()] uint hReserved, [In()] int lRowsOffset, [In()] int cRows, out uint pcRowsObtained, ref IntPtr prghRows);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: HRESULT()]
		int ReleaseRows([In()] uint cRows, IntPtr rghRows, IntPtr rgRowOptions, IntPtr rgRefCounts, IntPtr rgRowStatus);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: HRESULT()]
		int RestartPosition([In()] uint hReserved);

		/// <summary>
		/// Compares two bookmarks given as length and pointer pairs, and pComparison receives the
		/// ordering result.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: HRESULT()]
		int Compare([In()] uint hReserved, [In()] uint cbBookmark1, IntPtr pBookmark1, [In()] uint cbBookmark2, IntPtr pBookmark2, out uint pComparison);

		/// <summary>
		/// Fetches relative to a bookmark: an lRowsOffset of 1 starts at the row after the
		/// bookmarked row, and 0 starts at that row itself.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: HRESULT()]
		int GetRowsAt([In()] uint hReserved1, [In()] uint hReserved2, [In()] uint cbBookmark, IntPtr pBookmark, [In()] int lRowsOffset, [In()] int cRows, out uint pcRowsObtained, ref IntPtr prghRows);

		/// <summary>
		/// rgcbBookmarks and rgpBookmarks are parallel arrays of cRows entries, and rghRows and
		/// rgRowStatus receive one entry per bookmark in the same order.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: HRESULT()]
		int GetRowsByBookmark([In()] uint hReserved, [In()] uint cRows, IntPtr rgcbBookmarks, IntPtr rgpBookmarks, IntPtr rghRows, IntPtr rgRowStatus);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: HRESULT()]
		int Hash([In()] uint hReserved, [In()] uint cBookmarks, IntPtr rgcbBookmarks, IntPtr rgpBookmarks, IntPtr rgHashedValues, IntPtr rgBookmarkStatus);
	}

	//(IRowsetUpdate) Provides methods to change data in a rowset.
	[ComImport()]
	[Guid("0C733A6D-2A1C-11CE-ADE5-00AA0044773D")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IRowsetUpdate
	{
		/// <summary>
		/// The three IRowsetChange methods are declared again first for the same vtable reason as
		/// in IRowsetLocate. Changes made through them stay pending until Update sends them or Undo
		/// discards them.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: HRESULT()]
		int DeleteRows([In()] uint hReserved, [In()] uint cRows, IntPtr rghRows, IntPtr rgRowStatus);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: HRESULT()]
		int SetData([In()] uint HROW, [In()] uint HACCESSOR, IntPtr pData);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: HRESULT()]
		int InsertRow([In()] uint hReserved, [In()] uint HACCESSOR, IntPtr pData, out uint phRow);

		/// <summary>
		/// Returns the values as last fetched or sent, without the pending changes.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: HRESULT()]
		int GetOriginalData([In()] uint HROW, [In()] uint HACCESSOR, IntPtr pData);

		/// <summary>
		/// The uint** arguments take the address of a pointer variable that receives an array
		/// allocated by the provider, so callers need an unsafe context.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: HRESULT()]
		unsafe int GetPendingRows([In()] uint hReserved, [In()] uint dwRowStatus, [MarshalAs(UnmanagedType.U4), Out()] out uint pcPendingRows, uint** prgPendingRows, uint** prgPendingStatus);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: HRESULT()]
		int GetRowStatus([In()] uint hReserved, [In()] uint cRows, IntPtr rghRows, IntPtr rgPendingStatus);

		/// <summary>
		/// Discards pending changes for the given rows and reports which rows were undone through
		/// the pointer arguments.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: HRESULT()]
		unsafe int Undo([In()] uint hReserved, [In()] uint cRows, IntPtr rghRows, IntPtr pcRowsUndone, uint** prgRowsUndone, IntPtr prgRowStatus);

		/// <summary>
		/// With cRows set to zero, OLE DB ignores rghRows and sends every pending row, and
		/// prgRowStatus then receives a status array that the provider allocates.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: HRESULT()]
		unsafe int Update([In()] uint hReserved, [In()] uint cRows, IntPtr rghRows, IntPtr pcRows, uint** prgRows, out IntPtr prgRowStatus);
	}

}
