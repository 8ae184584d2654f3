/*
 * Declares managed interop interfaces and has no behaviour of its own. Two IUnknown-based
 * interfaces, a cursor and a packet writer, return raw ushort status codes. A dual interface
 * creates an object from two strings. A wrapper contract covers an isc_ client API. Further
 * contracts cover event notification, SQL monitoring, provider support and XML schema nodes.
 * Buffers, records, keys and handles cross as nint pointers whose memory the caller owns for each
 * call; for the ComImport interfaces, member order is the native vtable layout, so calls are bound
 * by position, not by name.
 */
using System.Runtime.InteropServices;

namespace Elrevia.Vcl
{
    using Elrevia.Delphi;

#pragma warning disable 1591

    // GUID: {9E8D2FA4-591C-11D0-BF52-0020AF32BD64}
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.GuidAttribute("9E8D2FA4-591C-11D0-BF52-0020AF32BD64")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSCursor
    {
        /// <summary>
        /// Every member is PreserveSig, so the native ushort comes back unchanged instead of
        /// becoming an exception, and callers must test it themselves. Because the interface is
        /// IUnknown-based and ComImport, adding, removing or reordering members shifts every later
        /// vtable slot and sends calls to the wrong native method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        ushort InitCursor(Elrevia.Vcl.IDSBase DataSet);
        /// <summary>
        /// The other cursor is passed as a COM interface reference, so the runtime hands the native
        /// side its interface pointer, not a managed object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        ushort CloneCursor(Elrevia.Vcl.IDSCursor Cursor);
        /// <summary>
        /// ref passes the address of the caller's DSProps, which the native side fills in place, so
        /// the struct layout must match the native one field for field.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        ushort GetCursorProps(ref Elrevia.Vcl.DSProps p1);
        /// <summary>
        /// IdxDesc is marshaled as the address of one caller-held DSIDXDesc.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        ushort GetIndexDescs(LongBool bCurrentOnly, ref Elrevia.Vcl.DSIDXDesc IdxDesc);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        ushort GetFieldDescs(nint p1);
        /// <summary>
        /// pRecBuf is a caller-allocated record buffer; the key, field, blob and record-editing
        /// methods below take record buffers in the same raw form.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        ushort GetCurrentRecord(nint pRecBuf);
        /// <summary>
        /// piRecs is ref, so the native side sees the caller's value and can write a different one
        /// back before returning.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        ushort GetRecordBlock(ref uint piRecs, nint pRecBuf);
        /// <summary>
        /// pBookMark, like the bookmark arguments of MoveToBookMark and CompareBookMarks, is an
        /// unmanaged buffer address owned by the caller.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        ushort GetCurrentBookMark(nint pBookMark);
        /// <summary>
        /// Sequence numbers are uint here, the same type MoveToSeqNo takes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        ushort GetSequenceNumber(ref uint iSeq);
        /// <summary>
        /// Attr is a single byte passed by reference, so the native side receives the address of
        /// exactly one byte.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        ushort GetRecordAttribute([Elrevia.Vcl.DSAttr] ref byte Attr);
        /// <summary>
        /// The count comes back as a signed int, unlike the uint sequence and record numbers
        /// elsewhere in this interface.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        ushort GetRecordCount(ref int iRecs);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        ushort MoveToBOF();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        ushort MoveToEOF();
        /// <summary>
        /// The offset is a signed int, so negative values can be passed, unlike the uint argument
        /// of MoveToSeqNo.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        ushort MoveRelative(int i);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        ushort MoveToSeqNo(uint i);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        ushort MoveToBookMark(nint pBookMark);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        ushort MoveToKey(Elrevia.Vcl.DBSearchCond SearchCond, uint iFields, uint iPartLen, nint pRecBuf);
        /// <summary>
        /// The comparison result is written to iCmp; the ushort return is the call status, separate
        /// from it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        ushort CompareBookMarks(nint pBookMark1, nint pBookMark2, ref int iCmp);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        ushort ExtractKey(nint pRecBuf, nint pKeyBuf);
        /// <summary>
        /// The key is a raw pointer described only by iFields and iPartLen; no buffer length is
        /// passed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        ushort GetRecordForKey(uint iFields, uint iPartLen, nint pKey, nint pRecBuf);
        /// <summary>
        /// The blank flag comes back through a plain int here, while GetAggregateValue reports the
        /// same kind of flag through LongBool.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        ushort GetField(nint pRecBuf, uint iFieldNo, nint pFldBuf, ref int bBlank);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        ushort PutField(nint pRecBuf, uint iFieldNo, nint pFldBuf);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        ushort GetBlobLen(nint pRecBuf, uint iFieldNo, ref uint iLength);
        /// <summary>
        /// iLength is ref here, so the native side can read the caller's value and overwrite it;
        /// offset and length are uint, so one call cannot exceed 4,294,967,295 bytes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        ushort GetBlob(nint pRecBuf, uint iFieldNo, uint iOffSet, nint pBuf, ref uint iLength);
        /// <summary>
        /// Unlike GetBlob, iLength is passed by value, so the native side only reads it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        ushort PutBlob(nint pRecBuf, uint iFieldNo, uint iOffSet, nint pBuf, uint iLength);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        ushort InitRecord(nint pRecBuf);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        ushort DeleteRecord();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        ushort ModifyRecord(nint pRecBuf);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        ushort InsertRecord(nint pRecBuf);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        ushort UndoLastChange(LongBool bFollowChange);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        ushort AddFilter(nint pcanExpr, uint iLen, ref nint hFilter);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        ushort DropFilter(nint hFilter);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        ushort SetRange(uint iFields, nint pKey1, LongBool bKey1Incl, nint pKey2, LongBool bKey2Incl);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        ushort DropRange();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        ushort SortOnFields(uint iFields, nint piFields, nint pDescending, nint pCaseInsensitive);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        ushort UseIndexOrder(nint pszName);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        ushort SetNotifyCallBack(uint iClientData, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.FunctionPtr)] Elrevia.Vcl.pfCHANGECallBack pfCallBack);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        ushort AddFilterCallBack(uint iClientData, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.FunctionPtr)] Elrevia.Vcl.pfDSFilter pfFilter, ref nint hFilter);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        ushort VerifyField(uint iFieldNo, nint pFldBuf);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        ushort GetProp(Elrevia.Vcl.CURProp eProp, nint piPropValue);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        ushort RevertRecord();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        ushort LocateWithFilter(nint pCanExpr, uint iLen);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        ushort AddAggregate(uint iFlds, uint iCanLen, nint pCanExpr, [Elrevia.Vcl.hDSAggregate] ref int hAgg);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        ushort DropAggregate([Elrevia.Vcl.hDSAggregate] int hAgg);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        ushort GetAggregateValue([Elrevia.Vcl.hDSAggregate] int hAgg, nint pValue, ref LongBool bBlank);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        ushort GetAggregateDesc([Elrevia.Vcl.hDSAggregate] int hAgg, ref Elrevia.Vcl.DSFLDDesc Desc);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        ushort MoveToNextSubGroup(uint iFields);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        ushort GetSubGroupState(uint iFields, ref Elrevia.Vcl.GROUPSTATE iSubGroupState);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        ushort LinkCursors(uint iFieldsM, nint piFieldsM, nint piFieldsD, Elrevia.Vcl.IDSCursor hCurDet);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        ushort ResyncWithMaster();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        ushort SetProp(Elrevia.Vcl.CURProp eProp, uint iPropValue);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        ushort GetRecordNumber(ref uint iRecNo);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        ushort GetRowRequestPacket(LongBool bKeysOnly, LongBool bFetchAllBlobs, LongBool bFetchAllDetails, LongBool bInclMetaData, out nint Packet);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        ushort RefreshRecord(nint Packet);
    }

    // GUID: {9E8D2FA6-591C-11D0-BF52-0020AF32BD64}
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.GuidAttribute("9E8D2FA6-591C-11D0-BF52-0020AF32BD64")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSWriter
    {
        /// <summary>
        /// The same PreserveSig and vtable-order rules as IDSCursor apply. Columns is a ushort, so
        /// at most 65,535 columns can be declared.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        ushort Init_Sequential(uint Version, ushort Columns);
        /// <summary>
        /// FieldDesc is passed by ref, so the native side receives the address of the caller's
        /// TDSDataPacketFldDesc.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        ushort Init(uint Version, ushort Columns, ref Elrevia.Vcl.TDSDataPacketFldDesc FieldDesc);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        ushort AddAttribute(Elrevia.Vcl.TPcktAttrArea AttrArea, nint Attr, uint AttrType, uint Len, nint Value);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        ushort GetDataPacket(ref nint SA);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        ushort GetSize(ref uint DataPacketSize);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        ushort PutField(Elrevia.Vcl.TPcktFldStatus FldStatus, uint Len, nint Src);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        ushort AddColumnDesc(ref Elrevia.Vcl.TDSDataPacketFldDesc FldDes);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        ushort Reset();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        ushort GetColumnCount(ref uint Count);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        ushort GetColumnDescs(nint FieldDes);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        ushort GetErrorString(ushort iErrCode, nint pString);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        ushort EndOfNestedRows();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        ushort SetXMLMode(int iMode);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        uint GetXMLMode();
    }

    // GUID: {BD96C556-65A3-11D0-983A-00C04FC29E34}
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.GuidAttribute("BD96C556-65A3-11D0-983A-00C04FC29E34")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IDataspace
	{
	   /// <summary>
	   /// The interface is dual, so it is reachable through both its vtable and IDispatch. Without
	   /// PreserveSig, failing HRESULTs surface as exceptions, and the declared return maps to the
	   /// native retval. The [In] strings are sent one way only.
	   /// </summary>
	   [return: OleVariant]
	   object CreateObject([System.Runtime.InteropServices.In] string bstrProgid, [System.Runtime.InteropServices.In] string bstrConnection);
	   /// <summary>
	   /// BrowsableAttribute(false) keeps this property out of designer property grids; its get and
	   /// set are separate COM accessors, placed in declaration order.
	   /// </summary>
	   [System.ComponentModel.BrowsableAttribute(false)]
	   int InternetTimeout
	   {
		  get;
		  set;
	   }
	}

    // GUID: {1D267E8A-B3CE-4673-8D54-3DDAD0B7906B}
    [System.Runtime.InteropServices.GuidAttribute("1D267E8A-B3CE-4673-8D54-3DDAD0B7906B")]
    public interface IGDSLibrary
    {
        /// <summary>
        /// The interface is not ComImport, so an implementing class supplies every member. The isc_
        /// members mirror a native client API and pass nearly every handle, descriptor and buffer
        /// as nint, leaving allocation, lifetime and layout to the caller.
        /// </summary>
        void LoadIBLibrary();
        /// <summary>
        /// TryIBLoad reports its outcome as a bool, whereas LoadIBLibrary and CheckIBLoaded return
        /// nothing.
        /// </summary>
        bool TryIBLoad();
        void CheckIBLoaded();
        /// <summary>
        /// The version comes back as Elrevia.Delphi.Currency, a different shape from
        /// isc_get_client_version, which writes into a buffer, and from the separate major and
        /// minor int calls.
        /// </summary>
        Elrevia.Delphi.Currency GetIBClientVersion();
        /// <summary>
        /// Name and parameter-buffer lengths are shorts, so neither can describe more than 32,767
        /// bytes; db_handle is a pointer to the handle, not the handle value.
        /// </summary>
        int isc_attach_database(nint status_vector, short db_name_length, nint db_name, nint db_handle, short parm_buffer_length, nint parm_buffer);
        int isc_array_gen_sdl2(nint status_vector, nint isc_array_desc, nint isc_arg3, nint isc_arg4, nint isc_arg5);
        /// <summary>
        /// Every plain and 2-suffixed pair in this interface has identical parameter lists, so the
        /// signature alone does not tell them apart. slice_length is an int here, while the
        /// put_slice pair passes it as nint.
        /// </summary>
        int isc_array_get_slice(nint status_vector, nint db_handle, nint trans_handle, nint array_id, nint descriptor, nint dest_array, int slice_length);
        int isc_array_get_slice2(nint status_vector, nint db_handle, nint trans_handle, nint array_id, nint descriptor, nint dest_array, int slice_length);
        int isc_array_lookup_bounds(nint status_vector, nint db_handle, nint trans_handle, nint table_name, nint column_name, nint descriptor);
        int isc_array_lookup_bounds2(nint status_vector, nint db_handle, nint trans_handle, nint table_name, nint column_name, nint descriptor);
        int isc_array_lookup_desc(nint status_vector, nint db_handle, nint trans_handle, nint table_name, nint column_name, nint descriptor);
        int isc_array_lookup_desc2(nint status_vector, nint db_handle, nint trans_handle, nint table_name, nint column_name, nint descriptor);
        int isc_array_set_desc(nint status_vector, nint table_name, nint column_name, nint sql_dtype, nint sql_length, nint sql_dimensions, nint descriptor);
        int isc_array_set_desc2(nint status_vector, nint table_name, nint column_name, nint sql_dtype, nint sql_length, nint sql_dimensions, nint descriptor);
        int isc_array_put_slice(nint status_vector, nint db_handle, nint trans_handle, nint array_id, nint descriptor, nint source_array, nint slice_length);
        int isc_array_put_slice2(nint status_vector, nint db_handle, nint trans_handle, nint array_id, nint descriptor, nint source_array, nint slice_length);
        /// <summary>
        /// This call and its 2 variant return void and take no status vector, so their signatures
        /// have no error path.
        /// </summary>
        void isc_blob_default_desc(nint descriptor, nint table_name, nint column_name);
        void isc_blob_default_desc2(nint descriptor, nint table_name, nint column_name);
        /// <summary>
        /// bpb_buffer_length is a ushort value, while bpb_length is passed as a pointer.
        /// </summary>
        int isc_blob_gen_bpb(nint status_vector, nint to_descriptor, nint from_descriptor, ushort bpb_buffer_length, nint bpb_buffer, nint bpb_length);
        int isc_blob_gen_bpb2(nint status_vector, nint to_descriptor, nint from_descriptor, ushort bpb_buffer_length, nint bpb_buffer, nint bpb_length);
        /// <summary>
        /// The item list and result buffer are each described by a short length, so each is capped
        /// at 32,767 bytes; database_info and transaction_info have the same shape.
        /// </summary>
        int isc_blob_info(nint status_vector, nint blob_handle, short item_list_buffer_length, nint item_list_buffer, short result_buffer_length, nint result_buffer);
        int isc_blob_lookup_desc(nint status_vector, nint db_handle, nint trans_handle, nint table_name, nint column_name, nint descriptor, nint global);
        int isc_blob_lookup_desc2(nint status_vector, nint db_handle, nint trans_handle, nint table_name, nint column_name, nint descriptor, nint global);
        /// <summary>
        /// subtype, charset and segment_size are all passed as shorts by value.
        /// </summary>
        int isc_blob_set_desc(nint status_vector, nint table_name, nint column_name, short subtype, short charset, short segment_size, nint descriptor);
        int isc_blob_set_desc2(nint status_vector, nint table_name, nint column_name, short subtype, short charset, short segment_size, nint descriptor);
        int isc_cancel_blob(nint status_vector, nint blob_handle);
        int isc_cancel_events(nint status_vector, nint db_handle, nint event_id);
        int isc_close_blob(nint status_vector, nint blob_handle);
        int isc_commit_retaining(nint status_vector, nint tran_handle);
        int isc_commit_transaction(nint status_vector, nint tran_handle);
        int isc_create_blob2(nint status_vector, nint db_handle, nint tran_handle, nint blob_handle, nint blob_id, short bpb_length, nint bpb_address);
        int isc_database_info(nint status_vector, nint db_handle, short item_list_buffer_length, nint item_list_buffer, short result_buffer_length, nint result_buffer);
        /// <summary>
        /// The date and time coders take the time structure by ref, so the marshaler passes the
        /// caller's struct address.
        /// </summary>
        void isc_decode_date(nint ib_date, ref Elrevia.Vcl.TCTimeStructure tm_date);
        void isc_decode_sql_date(nint ib_date, ref Elrevia.Vcl.TCTimeStructure tm_date);
        void isc_decode_sql_time(nint ib_time, ref Elrevia.Vcl.TCTimeStructure tm_date);
        /// <summary>
        /// The timestamp pair takes the time structure as a raw nint instead of by ref, so for
        /// these two the caller must pin or allocate the structure itself.
        /// </summary>
        void isc_decode_timestamp(nint ib_timestamp, nint tm_date);
        int isc_detach_database(nint status_vector, nint db_handle);
        int isc_drop_database(nint status_vector, nint db_handle);
        int isc_dsql_alloc_statement2(nint status_vector, nint db_handle, nint stmt_handle);
        /// <summary>
        /// dialect is a ushort passed to each describe, execute, fetch and prepare call, and xsqlda
        /// is a raw descriptor pointer.
        /// </summary>
        int isc_dsql_describe(nint status_vector, nint stmt_handle, ushort dialect, nint xsqlda);
        int isc_dsql_describe_bind(nint status_vector, nint stmt_handle, ushort dialect, nint xsqlda);
        int isc_dsql_execute(nint status_vector, nint tran_handle, nint stmt_handle, ushort dialect, nint xsqlda);
        /// <summary>
        /// execute2 takes separate input and output descriptors, where isc_dsql_execute takes one.
        /// </summary>
        int isc_dsql_execute2(nint status_vector, nint tran_handle, nint stmt_handle, ushort dialect, nint in_xsqlda, nint out_xsqlda);
        /// <summary>
        /// The statement length is a ushort, so text passed this way is capped at 65,535 bytes;
        /// isc_dsql_prepare has the same limit.
        /// </summary>
        int isc_dsql_execute_immediate(nint status_vector, nint db_handle, nint tran_handle, ushort length, nint statement, ushort dialect, nint xsqlda);
        int isc_dsql_fetch(nint status_vector, nint stmt_handle, ushort dialect, nint xsqlda);
        int isc_dsql_free_statement(nint status_vector, nint stmt_handle, ushort options);
        int isc_dsql_prepare(nint status_vector, nint tran_handle, nint stmt_handle, ushort length, nint statement, ushort dialect, nint xsqlda);
        int isc_dsql_set_cursor_name(nint status_vector, nint stmt_handle, nint cursor_name, ushort _type);
        int isc_dsql_sql_info(nint status_vector, nint stmt_handle, short item_length, nint items, short buffer_length, nint buffer);
        void isc_encode_date(ref Elrevia.Vcl.TCTimeStructure tm_date, nint ib_date);
        void isc_encode_sql_date(ref Elrevia.Vcl.TCTimeStructure tm_date, nint ib_date);
        void isc_encode_sql_time(ref Elrevia.Vcl.TCTimeStructure tm_date, nint ib_time);
        void isc_encode_timestamp(nint tm_date, nint ib_timestamp);
        /// <summary>
        /// params turns the trailing pointers into an array, so a call can list them inline, e.g.
        /// isc_event_block(buf, res, 2, a, b); the count travels separately in id_count.
        /// </summary>
        int isc_event_block(nint event_buffer, nint result_buffer, ushort id_count, params nint[] event_list);
        void isc_event_counts(nint status_vector, short buffer_length, nint event_buffer, nint result_buffer);
        int isc_free(nint isc_arg1);
        /// <summary>
        /// seg_buffer_length is a ushort, so one segment read is capped at 65,535 bytes;
        /// actual_seg_length is passed as a pointer.
        /// </summary>
        int isc_get_segment(nint status_vector, nint blob_handle, nint actual_seg_length, ushort seg_buffer_length, nint seg_buffer);
        int isc_interprete(nint buffer, nint status_vector);
        int isc_open_blob2(nint status_vector, nint db_handle, nint tran_handle, nint blob_handle, nint blob_id, short bpb_length, nint bpb_buffer);
        int isc_prepare_transaction2(nint status_vector, nint tran_handle, short msg_length, nint msg);
        int isc_put_segment(nint status_vector, nint blob_handle, ushort seg_buffer_len, nint seg_buffer);
        /// <summary>
        /// The callback is passed as a delegate of type TISC_CALLBACK, and event_function_arg
        /// travels beside it as a raw pointer.
        /// </summary>
        int isc_que_events(nint status_vector, nint db_handle, nint event_id, short length, nint event_buffer, Elrevia.Vcl.TISC_CALLBACK event_function, nint event_function_arg);
        int isc_release_savepoint(nint status_vector, nint tran_handle, nint tran_name);
        int isc_rollback_retaining(nint status_vector, nint tran_handle);
        /// <summary>
        /// Only the rollback form of the savepoint calls takes an extra Option value.
        /// </summary>
        int isc_rollback_savepoint(nint status_vector, nint tran_handle, nint tran_name, ushort Option);
        int isc_rollback_transaction(nint status_vector, nint tran_handle);
        /// <summary>
        /// db_handle_count is a short, and the handle vector is passed as one raw pointer.
        /// </summary>
        int isc_start_multiple(nint status_vector, nint tran_handle, short db_handle_count, nint teb_vector_address);
        int isc_start_savepoint(nint status_vector, nint tran_handle, nint tran_name);
        int isc_sqlcode(nint status_vector);
        /// <summary>
        /// buffer_length is a short, so the message buffer is described as at most 32,767 bytes.
        /// </summary>
        void isc_sql_interprete(short sqlcode, nint buffer, short buffer_length);
        /// <summary>
        /// length gives how many bytes of buffer the call reads into the returned int.
        /// </summary>
        int isc_vax_integer(nint buffer, short length);
        int isc_add_user(nint status_vector, nint user_sec_data);
        int isc_delete_user(nint status_vector, nint user_sec_data);
        int isc_modify_user(nint status_vector, nint user_sec_data);
        int isc_prepare_transaction(nint status_vector, nint tran_handle);
        int BLOB_put(char isc_arg1, nint isc_arg2);
        int BLOB_get(nint isc_arg1);
        int isc_service_attach(nint status_vector, ushort isc_arg2, nint isc_arg3, nint service_handle, ushort isc_arg5, nint isc_arg6);
        int isc_service_detach(nint status_vector, nint service_handle);
        int isc_service_query(nint status_vector, nint service_handle, nint recv_handle, ushort isc_arg4, nint isc_arg5, ushort isc_arg6, nint isc_arg7, ushort isc_arg8, nint isc_arg9);
        int isc_service_start(nint status_vector, nint service_handle, nint recv_handle, ushort isc_arg4, nint isc_arg5);
        void isc_get_client_version(nint buffer);
        int isc_get_client_major_version();
        int isc_get_client_minor_version();
        int isc_transaction_info(nint status_vector, nint tran_handle, short item_list_buffer_length, nint item_list_buffer, short result_buffer_length, nint result_buffer);
    }

    // GUID: {9427DE09-46F7-4E1D-8B92-C1F88B47BF6D}
    [System.Runtime.InteropServices.GuidAttribute("9427DE09-46F7-4E1D-8B92-C1F88B47BF6D")]
    public interface IIBEventNotifier
	{
	   /// <summary>
	   /// RegisterEvents and UnRegisterEvents form a pair, and GetAutoRegister reports a bool
	   /// alongside them.
	   /// </summary>
	   void RegisterEvents();
	   void UnRegisterEvents();
	   bool GetAutoRegister();
	}

    // GUID: {CF65434C-9B75-4298-BA7E-E6B85B3C769D}
    [System.Runtime.InteropServices.GuidAttribute("CF65434C-9B75-4298-BA7E-E6B85B3C769D")]
    public interface IIBSQLMonitorHook
	{
	   /// <summary>
	   /// Messages arrive as managed strings through two separate calls, and GetMonitorCount
	   /// returns an int count.
	   /// </summary>
	   void SendMisc(string Msg);
	   void SendError(string Msg);
	   int GetMonitorCount();
	}

    // GUID: {7AF8F684-0660-47B5-A1B3-E168D2ACB908}
    [System.Runtime.InteropServices.GuidAttribute("7AF8F684-0660-47B5-A1B3-E168D2ACB908")]
    public interface IProviderSupport
	{
	   /// <summary>
	   /// PSStartTransaction, PSEndTransaction and PSInTransaction work together; the bool passed
	   /// to PSEndTransaction selects commit or not.
	   /// </summary>
	   void PSEndTransaction(bool Commit);
	   void PSExecute();
	   /// <summary>
	   /// ResultSet is ref object, so the implementation can read what the caller passed and
	   /// replace it; the int return is separate from that result.
	   /// </summary>
	   int PSExecuteStatement([System.Runtime.InteropServices.In] string ASQL, Elrevia.Vcl.TParams AParams, ref object ResultSet);
	   void PSGetAttributes(Elrevia.Vcl.TList List);
	   Elrevia.Vcl.TIndexDef PSGetDefaultOrder();
	   string PSGetKeyFields();
	   Elrevia.Vcl.TParams PSGetParams();
	   string PSGetQuoteChar();
	   string PSGetTableName();
	   /// <summary>
	   /// The previous EUpdateError is passed in beside the new exception, and an EUpdateError is
	   /// returned.
	   /// </summary>
	   Elrevia.Vcl.EUpdateError PSGetUpdateException(System.Exception E, Elrevia.Vcl.EUpdateError Prev);
	   bool PSInTransaction();
	   bool PSIsSQLBased();
	   bool PSIsSQLSupported();
	   void PSReset();
	   void PSSetParams(Elrevia.Vcl.TParams AParams);
	   void PSSetCommandText([System.Runtime.InteropServices.In] string CommandText);
	   void PSStartTransaction();
	}

    // GUID: {7EDFC120-4C43-11D4-83DA-00C04F60B2DD}
    [System.Runtime.InteropServices.GuidAttribute("7EDFC120-4C43-11D4-83DA-00C04F60B2DD")]
    public partial interface IXMLAnnotatedItem : IXMLSchemaNode, IXMLNode
	{
	   /// <summary>
	   /// AppInfo and Documentation have getters only, so callers change their contents through the
	   /// returned collection objects, not by assignment; both are hidden from designers.
	   /// </summary>
	   [System.ComponentModel.BrowsableAttribute(false)]
	   Elrevia.Vcl.IXMLAppInfoCollection AppInfo 
	   {
		  get;
	   }
	   [System.ComponentModel.BrowsableAttribute(false)]
	   Elrevia.Vcl.IXMLDocumentationCollection Documentation 
	   {
		  get;
	   }
	   bool HasAnnotation();
	   /// <summary>
	   /// DefaultParameterValue(true) records true as the default for OnlyIfEmpty in the metadata.
	   /// </summary>
	   void RemoveAnnotation([System.Runtime.InteropServices.DefaultParameterValue(true)] bool OnlyIfEmpty);
	}

    // GUID: {F3A9316D-4AF3-4CD7-8C5B-DBFEF236A8DA}
    [System.Runtime.InteropServices.GuidAttribute("F3A9316D-4AF3-4CD7-8C5B-DBFEF236A8DA")]
    public partial interface IXMLAnnotation : IXMLSchemaNode, IXMLNode
	{
	   /// <summary>
	   /// This is the same getter-only pair as IXMLAnnotatedItem; HasAppInfo and HasDocumentation
	   /// give bool checks beside them.
	   /// </summary>
	   [System.ComponentModel.BrowsableAttribute(false)]
	   Elrevia.Vcl.IXMLAppInfoCollection AppInfo 
	   {
		  get;
	   }
	   [System.ComponentModel.BrowsableAttribute(false)]
	   Elrevia.Vcl.IXMLDocumentationCollection Documentation 
	   {
		  get;
	   }
	   bool HasAppInfo();
	   bool HasDocumentation();
	}

    // GUID: {C6414FE7-A7AD-495B-9302-2E65537FE0A1}
    [System.Runtime.InteropServices.GuidAttribute("C6414FE7-A7AD-495B-9302-2E65537FE0A1")]
    public interface IXMLAnnotationItems : IXMLNodeCollection, IXMLNode
	{
	   /// <summary>
	   /// Add takes no arguments and Insert takes only a position, so each returns the
	   /// IXMLAnnotation that the caller then fills in.
	   /// </summary>
	   Elrevia.Vcl.IXMLAnnotation Add();
	   Elrevia.Vcl.IXMLAnnotation GetItem(int Index);
	   Elrevia.Vcl.IXMLAnnotation Insert(int Index);
	}

    // GUID: {FE7435C8-806F-441F-9195-A23F777D1954}
    [System.Runtime.InteropServices.GuidAttribute("FE7435C8-806F-441F-9195-A23F777D1954")]
    public partial interface IXMLAppInfo : IXMLSchemaNode, IXMLNode
	{
	   /// <summary>
	   /// Source is typed as object, and both accessors carry the Variant marker, so any value a
	   /// Variant can hold may be passed.
	   /// </summary>
	   [System.ComponentModel.BrowsableAttribute(false)]
	   object Source 
	   {
		  [return: Variant]
		  get;
		  [param: System.Runtime.InteropServices.In]
		  [param: Variant]
		  set;
	   }
	}

    // GUID: {6C5C9808-FE59-4A7E-A38A-A17F710C0BE7}
    [System.Runtime.InteropServices.GuidAttribute("6C5C9808-FE59-4A7E-A38A-A17F710C0BE7")]
    public partial interface IXMLAppInfoCollection : IXMLNodeCollection, IXMLNode
	{
	   Elrevia.Vcl.IXMLAppInfo Add();
	   Elrevia.Vcl.IXMLAppInfo Insert(int Index);
	    /// <summary>
	    /// IndexerName sets the indexer's metadata name to Items, so languages without indexers see
	    /// a property named Items, not the default Item.
	    /// </summary>
	    [System.Runtime.CompilerServices.IndexerName("Items"), System.ComponentModel.BrowsableAttribute(false)]
		Elrevia.Vcl.IXMLAppInfo this[int Index]	{ get; }
	}

    // GUID: {7EDFC125-4C43-11D4-83DA-00C04F60B2DD}
    [System.Runtime.InteropServices.GuidAttribute("7EDFC125-4C43-11D4-83DA-00C04F60B2DD")]
    public interface IXMLAttributeDef : IXMLTypedSchemaItem, IXMLSchemaItem, IXMLSchemaNode, IXMLNode, IXMLAnnotatedItem, IXMLSchemaRefItem
	{
	   /// <summary>
	   /// Ref is typed as the same interface, so one attribute definition can point at another.
	   /// </summary>
	   [System.ComponentModel.BrowsableAttribute(false)]
	   Elrevia.Vcl.IXMLAttributeDef Ref 
	   {
		  get;
		  [param: System.Runtime.InteropServices.In]
		  set;
	   }
	   /// <summary>
	   /// Use, Default and Fixed are object-typed with identical Variant accessor markers; the
	   /// interface itself puts no restriction on the values assigned.
	   /// </summary>
	   [System.ComponentModel.BrowsableAttribute(false)]
	   object Use 
	   {
		  [return: Variant]
		  get;
		  [param: System.Runtime.InteropServices.In]
		  [param: Variant]
		  set;
	   }
	   [System.ComponentModel.BrowsableAttribute(false)]
	   object Default 
	   {
		  [return: Variant]
		  get;
		  [param: System.Runtime.InteropServices.In]
		  [param: Variant]
		  set;
	   }
	   [System.ComponentModel.BrowsableAttribute(false)]
	   object Fixed 
	   {
		  [return: Variant]
		  get;
		  [param: System.Runtime.InteropServices.In]
		  [param: Variant]
		  set;
	   }
	}

    // GUID: {6C15F622-846C-11D4-8E37-00C0F056BC66}
    [System.Runtime.InteropServices.GuidAttribute("6C15F622-846C-11D4-8E37-00C0F056BC66")]
    public interface IXMLAttributeDefList : IInterfaceList
	{
	    /// <summary>
	    /// IndexerName gives this indexer the metadata name AttributeDefs, and it has no setter.
	    /// </summary>
	    [System.Runtime.CompilerServices.IndexerName("AttributeDefs"), System.ComponentModel.BrowsableAttribute(false)]
		Elrevia.Vcl.IXMLAttributeDef this[[System.Runtime.InteropServices.In] int Index] { get; }
	}

    // GUID: {7EDFC131-4C43-11D4-83DA-00C04F60B2DD}
    [System.Runtime.InteropServices.GuidAttribute("7EDFC131-4C43-11D4-83DA-00C04F60B2DD")]
    public interface IXMLAttributeDefs : IXMLSchemaItems, IXMLNode, IXMLNodeCollection
	{
	    /// <summary>
	    /// IndexerName gives this indexer the metadata name Items, and it has no setter.
	    /// </summary>
	    [System.Runtime.CompilerServices.IndexerName("Items"), System.ComponentModel.BrowsableAttribute(false)]
		Elrevia.Vcl.IXMLAttributeDef this[int Index] { get; }

		/// <summary>
		/// Overloads resolve by arguments: Add("a") binds here, Add("a", "b") binds to the Name and
		/// DataType form, and a string followed by a bool can only bind to the third form.
		/// </summary>
		Elrevia.Vcl.IXMLAttributeDef Add([System.Runtime.InteropServices.In] string RefName);
		Elrevia.Vcl.IXMLAttributeDef Add([System.Runtime.InteropServices.In] string Name, [System.Runtime.InteropServices.In] string DataType);
		Elrevia.Vcl.IXMLAttributeDef Add([System.Runtime.InteropServices.In] string Name, bool LocalSimpleType, [System.Runtime.InteropServices.DefaultParameterValue("")] string BaseTypeName);
		/// <summary>
		/// Lookup is by name string and returns an IXMLAttributeDef, while Insert works by
		/// position.
		/// </summary>
		Elrevia.Vcl.IXMLAttributeDef Find([System.Runtime.InteropServices.In] string Name);
		Elrevia.Vcl.IXMLAttributeDef Insert(int Index);
	}

    // GUID: {8E5DB500-63C5-11D4-83DA-00C04F60B2DD}
    [System.Runtime.InteropServices.GuidAttribute("8E5DB500-63C5-11D4-83DA-00C04F60B2DD")]
    public interface IXMLAttributeGroup : IXMLSchemaRefItem, IXMLAnnotatedItem, IXMLNode, IXMLSchemaNode, IXMLSchemaItem
	{
	   /// <summary>
	   /// AttributeGroups nests groups inside a group, and Ref is typed as a group, so one group
	   /// can point at another.
	   /// </summary>
	   [System.ComponentModel.BrowsableAttribute(false)]
	   Elrevia.Vcl.IXMLAttributeDefs AttributeDefs 
	   {
		  get;
	   }
	   [System.ComponentModel.BrowsableAttribute(false)]
	   Elrevia.Vcl.IXMLAttributeGroups AttributeGroups 
	   {
		  get;
	   }
	   [System.ComponentModel.BrowsableAttribute(false)]
	   Elrevia.Vcl.IXMLAttributeGroup Ref 
	   {
		  get;
		  [param: System.Runtime.InteropServices.In]
		  set;
	   }
	}

#pragma warning restore 1591
}
