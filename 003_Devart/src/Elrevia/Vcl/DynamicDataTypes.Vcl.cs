/*
 * Declares, for COM interop, a dual recordset interface and the callback delegate types of a
 * native data-set layer. Objects that come from COM are cast to _Recordset and called through it;
 * the order of its members sets their slots in the interface's vtable, so members must not be
 * moved, added in between or dropped. The delegates describe functions that native code calls
 * back, passing iClientData and raw record buffers as IntPtr.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;


namespace Elrevia.Vcl {
    /// <summary>
    /// ComImport with this GUID makes the runtime ask the COM object for exactly this interface id;
    /// with a different GUID the cast fails.
    /// </summary>
    [ComImport()]
    [Guid("00000555-0000-0010-8000-00AA006D2EA4")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface _Recordset  {
        [BrowsableAttribute(false)]
        Properties Properties { get; }
        /// <summary>
        /// Enum-valued members are carried as uint and marked TOleEnum on the getter's return and
        /// the setter's parameter, here and throughout the interface.
        /// </summary>
        [BrowsableAttribute(false)]
        uint AbsolutePosition { [return: TOleEnum()]
        get; [param: TOleEnum()]
        set; }
        /// <summary>
        /// ActiveConnection is split into three slots instead of a property: this setter passes the
        /// value as an IDispatch pointer, the next one as an OLE variant, and get_ActiveConnection
        /// returns a variant.
        /// </summary>
        void set_ActiveConnection(
            [In(), 
            MarshalAs(UnmanagedType.IDispatch)]
            object pvar);
        void _set_ActiveConnection(
            [OleVariant()]
            object pvar);
        [return: OleVariant()]
        object get_ActiveConnection();
        /// <summary>
        /// Boolean results use WordBool, not bool.
        /// </summary>
        [BrowsableAttribute(false)]
        WordBool BOF { get; }
        [BrowsableAttribute(false)]
        TOleVarData Bookmark { get; set; }
        [BrowsableAttribute(false)]
        int CacheSize { get; set; }
        [BrowsableAttribute(false)]
        uint CursorType { [return: TOleEnum()]
        get; [param: TOleEnum()]
        set; }
        [BrowsableAttribute(false)]
        WordBool EOF { get; }
        [BrowsableAttribute(false)]
        Fields Fields { get; }
        [BrowsableAttribute(false)]
        uint LockType { [return: TOleEnum()]
        get; [param: TOleEnum()]
        set; }
        [BrowsableAttribute(false)]
        int MaxRecords { get; set; }
        [BrowsableAttribute(false)]
        int RecordCount { get; }
        /// <summary>
        /// Source follows the same split: set_Source takes any object, _set_Source a string.
        /// </summary>
        void set_Source(
            [In()]
            object pvSource);
        void _set_Source(
            [In()]
            string pvSource);
        [return: OleVariant()]
        object get_Source();
        void AddNew(
            [OleVariant()]
            object FieldList, 
            [OleVariant()]
            object Values);
        void CancelUpdate();
        void Close();
        void Delete(
            [TOleEnum()]
            uint AffectRecords);
        [return: OleVariant()]
        object GetRows(
            int Rows, 
            [OleVariant()]
            object Start, 
            [OleVariant()]
            object Fields);
        void Move(
            int NumRecords, 
            [OleVariant()]
            object Start);
        void MoveNext();
        void MovePrevious();
        void MoveFirst();
        void MoveLast();
        void Open(
            [OleVariant()]
            object Source, 
            [OleVariant()]
            object ActiveConnection, 
            [TOleEnum()]
            uint CursorType, 
            [TOleEnum()]
            uint LockType, 
            int Options);
        void Requery(
            int Options);
        /// <summary>
        /// _xResync and _xClone hold their own slots; Resync and Clone further down are separate
        /// members with more arguments.
        /// </summary>
        void _xResync(
            [TOleEnum()]
            uint AffectRecords);
        void Update(
            [OleVariant()]
            object Fields, 
            [OleVariant()]
            object Values);
        [BrowsableAttribute(false)]
        uint AbsolutePage { [return: TOleEnum()]
        get; [param: TOleEnum()]
        set; }
        [BrowsableAttribute(false)]
        uint EditMode { [return: TOleEnum()]
        get; }
        [BrowsableAttribute(false)]
        object Filter { [return: OleVariant()]
        get; [param: OleVariant()]
        set; }
        [BrowsableAttribute(false)]
        int PageCount { get; }
        [BrowsableAttribute(false)]
        int PageSize { get; set; }
        [BrowsableAttribute(false)]
        string Sort { get; [param: In()]
        set; }
        [BrowsableAttribute(false)]
        int Status { get; }
        [BrowsableAttribute(false)]
        int State { get; }
        _Recordset _xClone();
        void UpdateBatch(
            [TOleEnum()]
            uint AffectRecords);
        void CancelBatch(
            [TOleEnum()]
            uint AffectRecords);
        [BrowsableAttribute(false)]
        uint CursorLocation { [return: TOleEnum()]
        get; [param: TOleEnum()]
        set; }
        /// <summary>
        /// RecordsAffected is an out variant that the call fills in along with the returned
        /// recordset.
        /// </summary>
        _Recordset NextRecordset(
            [OleVariant()]
            out object RecordsAffected);
        WordBool Supports(
            [TOleEnum()]
            uint CursorOptions);
        /// <summary>
        /// IndexerName makes the indexer compile to get_Collect and set_Collect, the names its slot
        /// is known by; the index is passed as a variant.
        /// </summary>
        [IndexerName("Collect")]
        [BrowsableAttribute(false)]
        object this[[OleVariant()]
		object Index] { [return: OleVariant()]
        get; [param: OleVariant()]
        set; }
        [BrowsableAttribute(false)]
        uint MarshalOptions { [return: TOleEnum()]
        get; [param: TOleEnum()]
        set; }
        void Find(
            [In()]
            string Criteria, 
            int SkipRecords, 
            [TOleEnum()]
            uint SearchDirection, 
            [OleVariant()]
            object Start);
        void Cancel();
        /// <summary>
        /// The data source is marshalled as a raw IUnknown in both directions.
        /// </summary>
        [BrowsableAttribute(false)]
        object DataSource { [return: MarshalAs(UnmanagedType.IUnknown)]
		get; [param: In()]
		[param: MarshalAs(UnmanagedType.IUnknown)]
        set; }
        void Save(
            [In()]
            string FileName, 
            [TOleEnum()]
            uint PersistFormat);
        [BrowsableAttribute(false)]
        object ActiveCommand { [return: MarshalAs(UnmanagedType.IDispatch)]
		get; }
        [BrowsableAttribute(false)]
		WordBool StayInSync { get; set; }
        string GetString(
            [TOleEnum()]
            uint StringFormat, 
            int NumRows, 
            [In()]
            string ColumnDelimeter, 
            [In()]
            string RowDelimeter, 
            [In()]
            string NullExpr);
        [BrowsableAttribute(false)]
        string DataMember { get; [param: In()]
        set; }
        [return: TOleEnum()]
        uint CompareBookmarks(
            TOleVarData Bookmark1, 
            TOleVarData Bookmark2);
        _Recordset Clone(
            [TOleEnum()]
            uint LockType);
        void Resync(
            [TOleEnum()]
            uint AffectRecords, 
            [TOleEnum()]
            uint ResyncValues);
        void Seek(
            [OleVariant()]
            object KeyValues, 
            [TOleEnum()]
            uint SeekOption);
        [BrowsableAttribute(false)]
        string Index { get; [param: In()]
        set; }
    }
    /// <summary>
    /// A delegate of any of these types handed to native code must stay referenced in managed code
    /// for as long as native code may call it, or the garbage collector may collect it.
    /// </summary>
    public delegate void pfCHANGECallBack(int iClientData);
    public delegate ushort pfDSCalcField(int iClientData, IntPtr pRecBuf);
    /// <summary>
    /// The filter's result comes back as LongBool rather than bool.
    /// </summary>
    public delegate LongBool pfDSFilter(int iClientData, IntPtr pRecBuf);
    public delegate int pfDSReconcile(int iClientData, int iRslt, [DSAttr()]
    byte iAction, int iResponse, int iErrCode, string pErrMessage, string pErrContext, IntPtr pRecUpd, IntPtr pRecOrg, IntPtr pRecConflict);
    /// <summary>
    /// The _MD form has the same leading arguments as pfDSReconcile, with iErrResponse in place of
    /// iResponse, plus iLevels and the pointer piFieldIDs.
    /// </summary>
    public delegate int pfDSReconcile_MD(int iClientData, int iRslt, [DSAttr()]
    byte iAction, int iErrResponse, int iErrCode, string pErrMessage, string pErrContext, IntPtr pRecUpd, IntPtr pRecOrg, IntPtr pRecConflict, int iLevels, IntPtr piFieldIDs);
    /// <summary>
    /// pfFLDComp receives the two values to compare as pointers and returns an int.
    /// </summary>
    public delegate int pfFLDComp(int iClientData, IntPtr pVal1, IntPtr pVal2);
}
