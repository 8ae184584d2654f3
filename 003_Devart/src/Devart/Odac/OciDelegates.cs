/*
 * Declares managed delegate types whose parameter lists match native OCI entry points, so that a
 * native function address can be wrapped in a callable delegate, for example through
 * Marshal.GetDelegateForFunctionPointer, and invoked with marshalled arguments. Nearly every entry
 * is a pair: an underscored _OCI name and a plainer name with the same parameters. The two are
 * distinct types, so a delegate of one cannot be assigned to the other without being rewrapped.
 * Handles, descriptors, locators and buffers cross as IntPtr, and values the native side writes
 * back use ref parameters. Every delegate returns int, and nothing here checks that value or
 * throws, so each caller must interpret it.
 */
using System;
using Elrevia.Delphi;


namespace Devart.Odac
{
	/// <summary>
	/// Has no underscored partner. A single method with this three-handle shape can also construct
	/// CacheUnmark, CacheUnpin and their underscored forms, because delegate construction only
	/// needs a compatible signature, not a shared type.
	/// </summary>
	public delegate int ServiceHandlesCallback(IntPtr env, IntPtr err, IntPtr svc);

	public delegate int _OCICacheRefresh(IntPtr env, IntPtr err, IntPtr svc, int option, IntPtr context, TGetRefreshRef get, ref IntPtr @ref);

	public delegate int CacheRefresh(IntPtr env, IntPtr err, IntPtr svc, int option, IntPtr context, RefreshRefGetter get, ref IntPtr @ref);

	public delegate int _OCICacheUnmark(IntPtr env, IntPtr err, IntPtr svc);

	public delegate int CacheUnmark(IntPtr env, IntPtr err, IntPtr svc);

	public delegate int _OCICacheUnpin(IntPtr env, IntPtr err, IntPtr svc);

	public delegate int CacheUnpin(IntPtr env, IntPtr err, IntPtr svc);

	/// <summary>
	/// All five outputs arrive through ref int, so the caller supplies five int variables and reads
	/// them after the call. No handle is involved, so this can be invoked before any environment
	/// exists.
	/// </summary>
	public delegate int _OCIClientVersion(ref int major_version, ref int minor_version, ref int update_num, ref int patch_num, ref int port_update_num);

	public delegate int ClientVersion(ref int major_version, ref int minor_version, ref int update_num, ref int patch_num, ref int port_update_num);

	/// <summary>
	/// elem and elemind are separate raw addresses, one for the element value and one for its
	/// indicator. Both must point at memory that stays valid and unmoved for the whole call,
	/// because the marshaller passes the numbers through unchanged.
	/// </summary>
	public delegate int _OCICollAppend(IntPtr env, IntPtr err, IntPtr elem, IntPtr elemind, IntPtr coll);

	public delegate int CollectionAppend(IntPtr env, IntPtr err, IntPtr elem, IntPtr elemind, IntPtr coll);

	public delegate int _OCICollAssign(IntPtr env, IntPtr err, IntPtr rhs, IntPtr lhs);

	public delegate int CollectionAssign(IntPtr env, IntPtr err, IntPtr rhs, IntPtr lhs);

	/// <summary>
	/// index is a plain int passed straight through. No bounds check happens in the delegate, so
	/// any range rule is whatever the native function enforces.
	/// </summary>
	public delegate int _OCICollAssignElem(IntPtr env, IntPtr err, int index, IntPtr elem, IntPtr elemind, IntPtr coll);

	public delegate int CollectionAssignElement(IntPtr env, IntPtr err, int index, IntPtr elem, IntPtr elemind, IntPtr coll);

	/// <summary>
	/// exists, elem and elemind are ref, so the caller passes variables for the native side to
	/// fill: an int flag, plus two addresses through which the element and its indicator are read
	/// afterwards.
	/// </summary>
	public delegate int _OCICollGetElem(IntPtr env, IntPtr err, IntPtr coll, int index, ref int exists, ref IntPtr elem, ref IntPtr elemind);

	public delegate int CollectionGetElement(IntPtr env, IntPtr err, IntPtr coll, int index, ref int exists, ref IntPtr elem, ref IntPtr elemind);

	/// <summary>
	/// There is no error handle and no output parameter, so any result this call produces can only
	/// come back through the int return value.
	/// </summary>
	public delegate int _OCICollMax(IntPtr env, IntPtr coll);

	public delegate int CollectionMax(IntPtr env, IntPtr coll);

	/// <summary>
	/// size comes back through ref int, leaving the int return free for the call's status.
	/// </summary>
	public delegate int _OCICollSize(IntPtr env, IntPtr err, IntPtr coll, ref int size);

	public delegate int CollectionSize(IntPtr env, IntPtr err, IntPtr coll, ref int size);

	/// <summary>
	/// trim_num is a signed int passed unchanged. Trimming by zero or by more elements than exist
	/// is left to the native function to accept or reject.
	/// </summary>
	public delegate int _OCICollTrim(IntPtr env, IntPtr err, int trim_num, IntPtr coll);

	public delegate int CollectionTrim(IntPtr env, IntPtr err, int trim_num, IntPtr coll);

	/// <summary>
	/// The error handle comes first here, unlike most of the object and collection delegates, which
	/// begin with the environment handle.
	/// </summary>
	public delegate int _OCIDOMFree(IntPtr errhp, IntPtr domdoc);

	public delegate int DomDocumentFree(IntPtr errhp, IntPtr domdoc);

	/// <summary>
	/// Takes only an error handle, with no environment. from and todate are addresses of native
	/// date storage that the caller must already have allocated.
	/// </summary>
	public delegate int _OCIDateAssign(IntPtr err, IntPtr from, IntPtr todate);

	public delegate int DateAssign(IntPtr err, IntPtr from, IntPtr todate);

	/// <summary>
	/// The three lengths have different widths: d_str_length and lang_length are uint, but
	/// fmt_length is a byte, so a format can describe at most 255 bytes. For example, in unchecked
	/// code a 300-byte format cast to byte becomes 44 (300 − 256), which describes only the first
	/// 44 bytes.
	/// </summary>
	public delegate int _OCIDateFromText(IntPtr err, IntPtr date_str, uint d_str_length, IntPtr fmt, byte fmt_length, IntPtr lang_name, uint lang_length, IntPtr date);

	public delegate int DateFromText(IntPtr err, IntPtr date_str, uint d_str_length, IntPtr fmt, byte fmt_length, IntPtr lang_name, uint lang_length, IntPtr date);

	/// <summary>
	/// Outputs are bare IntPtr values, not ref parameters, so the caller must provide addresses of
	/// storage of the correct width. DateTimeGetDate below receives the same parts through typed
	/// ref short and ref byte instead.
	/// </summary>
	public delegate int _OCIDateGetDate(IntPtr date, IntPtr year, IntPtr month, IntPtr day);

	public delegate int DateGetDate(IntPtr date, IntPtr year, IntPtr month, IntPtr day);

	public delegate int _OCIDateGetTime(IntPtr date, IntPtr hour, IntPtr min, IntPtr sec);

	public delegate int DateGetTime(IntPtr date, IntPtr hour, IntPtr min, IntPtr sec);

	/// <summary>
	/// year is a short, so only −32768 through 32767 can be expressed. month and day are bytes that
	/// accept 0–255, with no calendar validation in the delegate.
	/// </summary>
	public delegate int _OCIDateSetDate(IntPtr date, short year, byte month, byte day);

	public delegate int DateSetDate(IntPtr date, short year, byte month, byte day);

	public delegate int _OCIDateSetTime(IntPtr date, byte hour, byte min, byte sec);

	public delegate int DateSetTime(IntPtr date, byte hour, byte min, byte sec);

	public delegate int _OCIDateTimeAssign(IntPtr hndl, IntPtr err, IntPtr src, IntPtr dst);

	public delegate int DateTimeAssign(IntPtr hndl, IntPtr err, IntPtr src, IntPtr dst);

	/// <summary>
	/// valid is written back as a uint, separate from the int status. Both must be inspected: a
	/// successful status says only that the check ran.
	/// </summary>
	public delegate int _OCIDateTimeCheck(IntPtr hndl, IntPtr err, IntPtr date, ref uint valid);

	public delegate int DateTimeCheck(IntPtr hndl, IntPtr err, IntPtr date, ref uint valid);

	/// <summary>
	/// result receives the comparison outcome through ref int, so the returned int remains the
	/// call's status, not the ordering.
	/// </summary>
	public delegate int _OCIDateTimeCompare(IntPtr hndl, IntPtr err, IntPtr date1, IntPtr date2, ref int result);

	public delegate int DateTimeCompare(IntPtr hndl, IntPtr err, IntPtr date1, IntPtr date2, ref int result);

	/// <summary>
	/// The time-zone text travels as an address plus an int length rather than a string. The caller
	/// therefore copies it into unmanaged memory and passes its byte count; fsec is an unsigned
	/// fractional-seconds count.
	/// </summary>
	public delegate int _OCIDateTimeConstruct(IntPtr hndl, IntPtr err, IntPtr datetime, short year, byte month, byte day, byte hour, byte min, byte sec, uint fsec, IntPtr timezone, int timezone_length);

	public delegate int DateTimeConstruct(IntPtr hndl, IntPtr err, IntPtr datetime, short year, byte month, byte day, byte hour, byte min, byte sec, uint fsec, IntPtr timezone, int timezone_length);

	/// <summary>
	/// The string and language lengths are int here, while DateFromText above declares the matching
	/// lengths as uint. Callers sharing code between the two must convert to the width each
	/// signature expects; fmt_length is still a byte.
	/// </summary>
	public delegate int _OCIDateTimeFromText(IntPtr hndl, IntPtr err, IntPtr date_str, int d_str_length, IntPtr fmt, byte fmt_length, IntPtr lang_name, int lang_length, IntPtr date);

	public delegate int DateTimeFromText(IntPtr hndl, IntPtr err, IntPtr date_str, int d_str_length, IntPtr fmt, byte fmt_length, IntPtr lang_name, int lang_length, IntPtr date);

	public delegate int _OCIDateTimeGetDate(IntPtr hndl, IntPtr err, IntPtr date, ref short year, ref byte month, ref byte day);

	public delegate int DateTimeGetDate(IntPtr hndl, IntPtr err, IntPtr date, ref short year, ref byte month, ref byte day);

	/// <summary>
	/// The four time parts come back through typed ref parameters, so the marshaller handles the
	/// copy-back. fsec needs a uint variable, not an int.
	/// </summary>
	public delegate int _OCIDateTimeGetTime(IntPtr hndl, IntPtr err, IntPtr datetime, ref byte hour, ref byte minute, ref byte sec, ref uint fsec);

	public delegate int DateTimeGetTime(IntPtr hndl, IntPtr err, IntPtr datetime, ref byte hour, ref byte minute, ref byte sec, ref uint fsec);

	/// <summary>
	/// buflen goes in by reference, so the native side can replace the capacity the caller passed
	/// with a different length. The caller reads buflen again after the call instead of assuming
	/// the buffer was filled.
	/// </summary>
	public delegate int _OCIDateTimeGetTimeZoneName(IntPtr hndl, IntPtr err, IntPtr datetime, IntPtr buf, ref uint buflen);

	public delegate int DateTimeGetTimeZoneName(IntPtr hndl, IntPtr err, IntPtr datetime, IntPtr buf, ref uint buflen);

	/// <summary>
	/// hour and minute are sbyte because offsets can be negative. For example, −5 and −30 both fit
	/// in the −128..127 range.
	/// </summary>
	public delegate int _OCIDateTimeGetTimeZoneOffset(IntPtr hndl, IntPtr err, IntPtr datetime, ref sbyte hour, ref sbyte minute);

	public delegate int DateTimeGetTimeZoneOffset(IntPtr hndl, IntPtr err, IntPtr datetime, ref sbyte hour, ref sbyte minute);

	/// <summary>
	/// buf_size is ref uint, so the caller passes the capacity of buf and reads back the value the
	/// native side leaves there. fsprec is a byte fractional-second precision.
	/// </summary>
	public delegate int _OCIDateTimeToText(IntPtr hndl, IntPtr err, IntPtr date, IntPtr fmt, byte fmt_length, byte fsprec, IntPtr lang_name, int lang_length, ref uint buf_size, IntPtr buf);

	public delegate int DateTimeToText(IntPtr hndl, IntPtr err, IntPtr date, IntPtr fmt, byte fmt_length, byte fsprec, IntPtr lang_name, int lang_length, ref uint buf_size, IntPtr buf);

	/// <summary>
	/// Unlike DateTimeToText, buf_size here is a bare IntPtr. The caller must place the length in
	/// memory it owns and pass that address, then read the same location after the call.
	/// </summary>
	public delegate int _OCIDateToText(IntPtr err, IntPtr date, IntPtr fmt, byte fmt_length, IntPtr lang_name, uint lang_length, IntPtr buf_size, IntPtr buf);

	public delegate int DateToText(IntPtr err, IntPtr date, IntPtr fmt, byte fmt_length, IntPtr lang_name, uint lang_length, IntPtr buf_size, IntPtr buf);

	/// <summary>
	/// The four skip values are byte strides between consecutive rows. For example, with each
	/// fetched row stored in a 24-byte record, passing 24 for each skip moves from one row's field
	/// to the same field in the next record.
	/// </summary>
	public delegate int _OCIDefineArrayOfStruct(IntPtr defnp, IntPtr errhp, uint pvskip, uint indskip, uint rlskip, uint rcskip);

	public delegate int DefineArrayOfStruct(IntPtr defnp, IntPtr errhp, uint pvskip, uint indskip, uint rlskip, uint rcskip);

	/// <summary>
	/// defnpp is ref so the native side can hand back a define handle. valuep, indp, rlenp and
	/// rcodep are raw addresses, so the memory behind them must stay pinned or unmanaged for as
	/// long as the native side may write into it.
	/// </summary>
	public delegate int _OCIDefineByPos(IntPtr stmtp, ref IntPtr defnpp, IntPtr errhp, uint position, IntPtr valuep, int value_sz, ushort dty, IntPtr indp, IntPtr rlenp, IntPtr rcodep, uint mode);

	public delegate int DefineByPosition(IntPtr stmtp, ref IntPtr defnpp, IntPtr errhp, uint position, IntPtr valuep, int value_sz, ushort dty, IntPtr indp, IntPtr rlenp, IntPtr rcodep, uint mode);

	/// <summary>
	/// ocbfp is a raw callback address. If it was obtained from a managed delegate, that delegate
	/// must be kept reachable for as long as native code may call it, or the pointer can become
	/// invalid after garbage collection.
	/// </summary>
	public delegate int _OCIDefineDynamic(IntPtr defnp, IntPtr errhp, IntPtr octxp, IntPtr ocbfp);

	public delegate int DefineDynamic(IntPtr defnp, IntPtr errhp, IntPtr octxp, IntPtr ocbfp);

	public delegate int _OCIDefineObject(IntPtr defnp, IntPtr errhp, IntPtr otype, IntPtr pgvpp, IntPtr pvszsp, IntPtr indpp, IntPtr indszp);

	public delegate int DefineObject(IntPtr defnp, IntPtr errhp, IntPtr otype, IntPtr pgvpp, IntPtr pvszsp, IntPtr indpp, IntPtr indszp);

	/// <summary>
	/// The object is identified by an address plus a uint length, and objptr_typ says how that
	/// address is to be read. All three byte selectors pass through unchecked.
	/// </summary>
	public delegate int _OCIDescribeAny(IntPtr svchp, IntPtr errhp, IntPtr objptr, uint objnm_len, byte objptr_typ, byte info_level, byte objtyp, IntPtr dschp);

	public delegate int DescribeAny(IntPtr svchp, IntPtr errhp, IntPtr objptr, uint objnm_len, byte objptr_typ, byte info_level, byte objtyp, IntPtr dschp);

	/// <summary>
	/// descpp is ref so the newly allocated descriptor address lands in the caller's variable. The
	/// dtype passed here is the value DescriptorFree needs later for the same descriptor.
	/// </summary>
	public delegate int _OCIDescriptorAlloc(IntPtr parenth, ref IntPtr descpp, uint dtype, uint xtramem_sz, IntPtr usrmempp);

	public delegate int DescriptorAlloc(IntPtr parenth, ref IntPtr descpp, uint dtype, uint xtramem_sz, IntPtr usrmempp);

	public delegate int _OCIDescriptorFree(IntPtr descp, uint dtype);

	public delegate int DescriptorFree(IntPtr descp, uint dtype);

	/// <summary>
	/// DirPathAbort and DirPathFinish both take only the context and error handles. The direct-path
	/// stream and column-array delegates below all operate on handles tied to the context passed
	/// here.
	/// </summary>
	public delegate int _OCIDirPathAbort(IntPtr dpctx, IntPtr errhp);

	public delegate int DirPathAbort(IntPtr dpctx, IntPtr errhp);

	/// <summary>
	/// cvalpp and clenp are ref, so they return an address and length describing the stored column
	/// value. cflgp is a bare address the caller must back with storage for the flag byte.
	/// </summary>
	public delegate int _OCIDirPathColArrayEntryGet(IntPtr dpca, IntPtr errhp, uint rownum, ushort colIdx, ref IntPtr cvalpp, ref uint clenp, IntPtr cflgp);

	public delegate int DirPathColArrayEntryGet(IntPtr dpca, IntPtr errhp, uint rownum, ushort colIdx, ref IntPtr cvalpp, ref uint clenp, IntPtr cflgp);

	/// <summary>
	/// The value is given by address and uint length without being copied by the marshaller. The
	/// memory at cvalp must therefore remain valid until the row has been converted to a stream.
	/// </summary>
	public delegate int _OCIDirPathColArrayEntrySet(IntPtr dpca, IntPtr errhp, uint rownum, ushort colIdx, IntPtr cvalp, uint clen, byte cflg);

	public delegate int DirPathColArrayEntrySet(IntPtr dpca, IntPtr errhp, uint rownum, ushort colIdx, IntPtr cvalp, uint clen, byte cflg);

	public delegate int _OCIDirPathColArrayReset(IntPtr dpca, IntPtr errhp);

	public delegate int DirPathColArrayReset(IntPtr dpca, IntPtr errhp);

	/// <summary>
	/// Returns, through ref IntPtr, the addresses of the per-row value and length arrays rather
	/// than single values. The flag array address is again a bare IntPtr.
	/// </summary>
	public delegate int _OCIDirPathColArrayRowGet(IntPtr dpca, IntPtr errhp, uint rownum, ref IntPtr cvalppp, ref IntPtr clenpp, IntPtr cflgpp);

	public delegate int DirPathColArrayRowGet(IntPtr dpca, IntPtr errhp, uint rownum, ref IntPtr cvalppp, ref IntPtr clenpp, IntPtr cflgpp);

	/// <summary>
	/// rowcnt and rowoff select a block of rows from the column array. For example, rowcnt 100 with
	/// rowoff 0 covers rows 0 through 99; a second call with rowoff 100 continues from row 100.
	/// </summary>
	public delegate int _OCIDirPathColArrayToStream(IntPtr dpca, IntPtr dpctx, IntPtr dpstr, IntPtr errhp, uint rowcnt, uint rowoff);

	public delegate int DirPathColArrayToStream(IntPtr dpca, IntPtr dpctx, IntPtr dpstr, IntPtr errhp, uint rowcnt, uint rowoff);

	public delegate int _OCIDirPathFinish(IntPtr dpctx, IntPtr errhp);

	public delegate int DirPathFinish(IntPtr dpctx, IntPtr errhp);

	public delegate int _OCIDirPathLoadStream(IntPtr dpctx, IntPtr dpstr, IntPtr errhp);

	public delegate int DirPathLoadStream(IntPtr dpctx, IntPtr dpstr, IntPtr errhp);

	public delegate int _OCIDirPathPrepare(IntPtr dpctx, IntPtr svchp, IntPtr errhp);

	public delegate int DirPathPrepare(IntPtr dpctx, IntPtr svchp, IntPtr errhp);

	public delegate int _OCIDirPathStreamReset(IntPtr dpstr, IntPtr errhp);

	public delegate int DirPathStreamReset(IntPtr dpstr, IntPtr errhp);

	/// <summary>
	/// envhpp receives the new environment handle. malocfp, ralocfp and mfreefp are raw function
	/// addresses, so any of them built from managed delegates must outlive every native call that
	/// might invoke them.
	/// </summary>
	public delegate int _OCIEnvCreate(ref IntPtr envhpp, uint mode, IntPtr ctxp, IntPtr malocfp, IntPtr ralocfp, IntPtr mfreefp, uint xtramemsz, IntPtr usrmempp);

	public delegate int EnvCreate(ref IntPtr envhpp, uint mode, IntPtr ctxp, IntPtr malocfp, IntPtr ralocfp, IntPtr mfreefp, uint xtramemsz, IntPtr usrmempp);

	/// <summary>
	/// Also writes the environment handle through ref, but it has no memory-callback parameters,
	/// unlike EnvCreate.
	/// </summary>
	public delegate int _OCIEnvInit(ref IntPtr envhpp, uint mode, uint xtramemsz, IntPtr usrmempp);

	public delegate int EnvInit(ref IntPtr envhpp, uint mode, uint xtramemsz, IntPtr usrmempp);

	/// <summary>
	/// bufp must point at caller-allocated memory of at least bufsiz bytes. errcodep comes back
	/// through ref int, and recordno selects which queued error record is read.
	/// </summary>
	public delegate int _OCIErrorGet(IntPtr hndlp, uint recordno, IntPtr sqlstate, ref int errcodep, IntPtr bufp, uint bufsiz, uint htype);

	public delegate int ErrorGet(IntPtr hndlp, uint recordno, IntPtr sqlstate, ref int errcodep, IntPtr bufp, uint bufsiz, uint htype);

	public delegate int _OCIExtProcAllocCallMemory(IntPtr with_context, uint amount);

	public delegate int ExtProcAllocCallMemory(IntPtr with_context, uint amount);

	/// <summary>
	/// All three handles come back through ref IntPtr, so one call fills environment, service and
	/// error handles from the single context pointer.
	/// </summary>
	public delegate int _OCIExtProcGetEnv(IntPtr with_context, ref IntPtr envh, ref IntPtr svch, ref IntPtr errh);

	public delegate int ExtProcGetEnv(IntPtr with_context, ref IntPtr envh, ref IntPtr svch, ref IntPtr errh);

	/// <summary>
	/// errmsg is a managed string. Without a CharSet setting, delegate marshalling converts it to a
	/// null-terminated ANSI buffer, while msglen is passed separately as given by the caller.
	/// </summary>
	public delegate int _OCIExtProcRaiseExcpWithMsg(IntPtr with_context, int errnum, string errmsg, int msglen);

	public delegate int ExtProcRaiseExceptionWithMessage(IntPtr with_context, int errnum, string errmsg, int msglen);

	/// <summary>
	/// hndlpp receives the new handle. The htype used here must be passed to HandleFree when the
	/// same handle is released, since that delegate takes both the handle and its type.
	/// </summary>
	public delegate int _OCIHandleAlloc(IntPtr parenth, ref IntPtr hndlpp, uint htype, uint xtramem_sz, IntPtr usrmempp);

	public delegate int HandleAlloc(IntPtr parenth, ref IntPtr hndlpp, uint htype, uint xtramem_sz, IntPtr usrmempp);

	public delegate int _OCIHandleFree(IntPtr hndlp, uint htype);

	public delegate int HandleFree(IntPtr hndlp, uint htype);

	/// <summary>
	/// Takes the same three raw allocation-callback addresses as EnvCreate, with the same lifetime
	/// rule for any managed delegates behind them.
	/// </summary>
	public delegate int _OCIInitialize(uint mode, IntPtr ctxp, IntPtr malocfp, IntPtr ralocfp, IntPtr mfreefp);

	public delegate int Initialize2(uint mode, IntPtr ctxp, IntPtr malocfp, IntPtr ralocfp, IntPtr mfreefp);

	public delegate int _OCIIntervalAssign(IntPtr hndl, IntPtr err, IntPtr ininter, IntPtr outinter);

	public delegate int IntervalAssign(IntPtr hndl, IntPtr err, IntPtr ininter, IntPtr outinter);

	/// <summary>
	/// valid is returned as a uint separately from the status, as with DateTimeCheck.
	/// </summary>
	public delegate int _OCIIntervalCheck(IntPtr hndl, IntPtr err, IntPtr interval, ref uint valid);

	public delegate int IntervalCheck(IntPtr hndl, IntPtr err, IntPtr interval, ref uint valid);

	public delegate int _OCIIntervalCompare(IntPtr hndl, IntPtr err, IntPtr inter1, IntPtr inter2, ref int result);

	public delegate int IntervalCompare(IntPtr hndl, IntPtr err, IntPtr inter1, IntPtr inter2, ref int result);

	public delegate int _OCIIntervalFromNumber(IntPtr hndl, IntPtr err, IntPtr interval, IntPtr number);

	public delegate int IntervalFromNumber(IntPtr hndl, IntPtr err, IntPtr interval, IntPtr number);

	/// <summary>
	/// The interval text is an address plus an int length, so the caller marshals it to unmanaged
	/// memory first.
	/// </summary>
	public delegate int _OCIIntervalFromText(IntPtr hndl, IntPtr err, IntPtr inpstr, int str_len, IntPtr result);

	public delegate int IntervalFromText(IntPtr hndl, IntPtr err, IntPtr inpstr, int str_len, IntPtr result);

	/// <summary>
	/// Five ref int variables receive the day-to-second parts, and the interval address comes last.
	/// Each must be a separate variable, because the marshaller copies each one back.
	/// </summary>
	public delegate int _OCIIntervalGetDaySecond(IntPtr hndl, IntPtr err, ref int dy, ref int hr, ref int mm, ref int ss, ref int fsec, IntPtr result);

	public delegate int IntervalGetDaySecond(IntPtr hndl, IntPtr err, ref int dy, ref int hr, ref int mm, ref int ss, ref int fsec, IntPtr result);

	public delegate int _OCIIntervalGetYearMonth(IntPtr hndl, IntPtr err, ref int yr, ref int mnth, IntPtr result);

	public delegate int IntervalGetYearMonth(IntPtr hndl, IntPtr err, ref int yr, ref int mnth, IntPtr result);

	/// <summary>
	/// The same five parts are passed by value as ints, and the address of the interval follows as
	/// the last argument.
	/// </summary>
	public delegate int _OCIIntervalSetDaySecond(IntPtr hndl, IntPtr err, int dy, int hr, int mm, int ss, int fsec, IntPtr result);

	public delegate int IntervalSetDaySecond(IntPtr hndl, IntPtr err, int dy, int hr, int mm, int ss, int fsec, IntPtr result);

	public delegate int _OCIIntervalSetYearMonth(IntPtr hndl, IntPtr err, int yr, int mnth, IntPtr result);

	public delegate int IntervalSetYearMonth(IntPtr hndl, IntPtr err, int yr, int mnth, IntPtr result);

	/// <summary>
	/// The buffer capacity goes in as uint buflen, and the written length comes back in a separate
	/// ref uint resultlen, so the capacity argument itself is never overwritten.
	/// </summary>
	public delegate int _OCIIntervalToText(IntPtr hndl, IntPtr err, IntPtr inter, byte lfprec, byte fsprec, IntPtr buffer, uint buflen, ref uint resultlen);

	public delegate int IntervalToText(IntPtr hndl, IntPtr err, IntPtr inter, byte lfprec, byte fsprec, IntPtr buffer, uint buflen, ref uint resultlen);

	/// <summary>
	/// svchpp is ref so a service context address is written into the caller's variable.
	/// </summary>
	public delegate int _OCILdaToSvcCtx(ref IntPtr svchpp, IntPtr errhp, IntPtr ldap);

	public delegate int LdaToSvcCtx(ref IntPtr svchpp, IntPtr errhp, IntPtr ldap);

	public delegate int _OCILobAppend(IntPtr svchp, IntPtr errhp, IntPtr dst_locp, IntPtr src_locp);

	public delegate int LobAppend(IntPtr svchp, IntPtr errhp, IntPtr dst_locp, IntPtr src_locp);

	/// <summary>
	/// dst_locpp is ref, so the destination locator address held by the caller's variable may be
	/// replaced by the native side.
	/// </summary>
	public delegate int _OCILobAssign(IntPtr envhp, IntPtr errhp, IntPtr src_locp, ref IntPtr dst_locpp);

	public delegate int LobAssign(IntPtr envhp, IntPtr errhp, IntPtr src_locp, ref IntPtr dst_locpp);

	public delegate int _OCILobCharSetForm(IntPtr envhp, IntPtr errhp, IntPtr locp, ref byte csfrm);

	public delegate int LobCharSetForm(IntPtr envhp, IntPtr errhp, IntPtr locp, ref byte csfrm);

	/// <summary>
	/// csid is a bare address here, while LobCreateTemporary passes csid by value as ushort. The
	/// caller must provide storage of that width for the native side to write into.
	/// </summary>
	public delegate int _OCILobCharSetId(IntPtr envhp, IntPtr errhp, IntPtr locp, IntPtr csid);

	public delegate int LobCharSetId(IntPtr envhp, IntPtr errhp, IntPtr locp, IntPtr csid);

	public delegate int _OCILobClose(IntPtr svchp, IntPtr errhp, IntPtr locp);

	public delegate int LobClose(IntPtr svchp, IntPtr errhp, IntPtr locp);

	/// <summary>
	/// Amount and both offsets are uint, so this delegate cannot express positions beyond
	/// uint.MaxValue (4,294,967,295).
	/// </summary>
	public delegate int _OCILobCopy(IntPtr svchp, IntPtr errhp, IntPtr dst_locp, IntPtr src_locp, uint amount, uint dst_offset, uint src_offset);

	public delegate int LobCopy(IntPtr svchp, IntPtr errhp, IntPtr dst_locp, IntPtr src_locp, uint amount, uint dst_offset, uint src_offset);

	/// <summary>
	/// cache is an int flag and duration a ushort. csid, csfrm and lobtype are narrow values passed
	/// through unchecked.
	/// </summary>
	public delegate int _OCILobCreateTemporary(IntPtr svchp, IntPtr errhp, IntPtr locp, ushort csid, byte csfrm, byte lobtype, int cache, ushort duration);

	public delegate int LobCreateTemporary(IntPtr svchp, IntPtr errhp, IntPtr locp, ushort csid, byte csfrm, byte lobtype, int cache, ushort duration);

	public delegate int _OCILobDisableBuffering(IntPtr svchp, IntPtr errhp, IntPtr locp);

	public delegate int LobDisableBuffering(IntPtr svchp, IntPtr errhp, IntPtr locp);

	public delegate int _OCILobEnableBuffering(IntPtr svchp, IntPtr errhp, IntPtr locp);

	public delegate int LobEnableBuffering(IntPtr svchp, IntPtr errhp, IntPtr locp);

	/// <summary>
	/// amount is a bare address, not a value, so the caller must place the amount in memory it owns
	/// and can read back the same location afterwards.
	/// </summary>
	public delegate int _OCILobErase(IntPtr svchp, IntPtr errhp, IntPtr locp, IntPtr amount, uint offset);

	public delegate int LobErase(IntPtr svchp, IntPtr errhp, IntPtr locp, IntPtr amount, uint offset);

	public delegate int _OCILobFileClose(IntPtr svchp, IntPtr errhp, IntPtr filep);

	public delegate int LobFileClose(IntPtr svchp, IntPtr errhp, IntPtr filep);

	public delegate int _OCILobFileExists(IntPtr svchp, IntPtr errhp, IntPtr filep, ref int flag);

	public delegate int LobFileExists(IntPtr svchp, IntPtr errhp, IntPtr filep, ref int flag);

	/// <summary>
	/// Both length outputs are bare addresses. The caller supplies storage for each length beside
	/// the two name buffers.
	/// </summary>
	public delegate int _OCILobFileGetName(IntPtr envhp, IntPtr errhp, IntPtr filep, IntPtr dir_alias, IntPtr d_length, IntPtr filename, IntPtr f_length);

	public delegate int LobFileGetName(IntPtr envhp, IntPtr errhp, IntPtr filep, IntPtr dir_alias, IntPtr d_length, IntPtr filename, IntPtr f_length);

	public delegate int _OCILobFileIsOpen(IntPtr svchp, IntPtr errhp, IntPtr filep, ref int flag);

	public delegate int LobFileIsOpen(IntPtr svchp, IntPtr errhp, IntPtr filep, ref int flag);

	public delegate int _OCILobFileOpen(IntPtr svchp, IntPtr errhp, IntPtr filep, byte mode);

	public delegate int LobFileOpen(IntPtr svchp, IntPtr errhp, IntPtr filep, byte mode);

	/// <summary>
	/// Name lengths are ushort, capping each at 65,535 bytes. filepp is a bare address, so the
	/// caller supplies where the file locator address lives.
	/// </summary>
	public delegate int _OCILobFileSetName(IntPtr envhp, IntPtr errhp, IntPtr filepp, IntPtr dir_alias, ushort d_length, IntPtr filename, ushort f_length);

	public delegate int LobFileSetName(IntPtr envhp, IntPtr errhp, IntPtr filepp, IntPtr dir_alias, ushort d_length, IntPtr filename, ushort f_length);

	public delegate int _OCILobFlushBuffer(IntPtr svchp, IntPtr errhp, IntPtr locp, uint flag);

	public delegate int LobFlushBuffer(IntPtr svchp, IntPtr errhp, IntPtr locp, uint flag);

	public delegate int _OCILobFreeTemporary(IntPtr svchp, IntPtr errhp, IntPtr locp);

	public delegate int LobFreeTemporary(IntPtr svchp, IntPtr errhp, IntPtr locp);

	/// <summary>
	/// lenp comes back through ref uint, limited to uint.MaxValue like the other uint-sized lob
	/// calls.
	/// </summary>
	public delegate int _OCILobGetLength(IntPtr svchp, IntPtr errhp, IntPtr locp, ref uint lenp);

	public delegate int LobGetLength(IntPtr svchp, IntPtr errhp, IntPtr locp, ref uint lenp);

	/// <summary>
	/// is_equal is a bare address, not a ref, so the caller must back it with storage of the width
	/// the native side writes.
	/// </summary>
	public delegate int _OCILobIsEqual(IntPtr envhp, IntPtr x, IntPtr y, IntPtr is_equal);

	public delegate int LobIsEqual(IntPtr envhp, IntPtr x, IntPtr y, IntPtr is_equal);

	/// <summary>
	/// The flag is passed as ref LongBool, so the caller declares a LongBool variable and reads it
	/// after the call.
	/// </summary>
	public delegate int _OCILobIsOpen(IntPtr svchp, IntPtr errhp, IntPtr locp, ref LongBool flag);

	public delegate int LobIsOpen(IntPtr svchp, IntPtr errhp, IntPtr locp, ref LongBool flag);

	public delegate int _OCILobIsTemporary(IntPtr envhp, IntPtr errhp, IntPtr locp, ref LongBool is_temporary);

	public delegate int LobIsTemporary(IntPtr envhp, IntPtr errhp, IntPtr locp, ref LongBool is_temporary);

	public delegate int _OCILobLoadFromFile(IntPtr svchp, IntPtr errhp, IntPtr dst_locp, IntPtr src_locp, uint amount, uint dst_offset, uint src_offset);

	public delegate int LobLoadFromFile(IntPtr svchp, IntPtr errhp, IntPtr dst_locp, IntPtr src_locp, uint amount, uint dst_offset, uint src_offset);

	public delegate int _OCILobLocatorIsInit(IntPtr envhp, IntPtr errhp, IntPtr locp, ref int is_initialized);

	public delegate int LobLocatorIsInit(IntPtr envhp, IntPtr errhp, IntPtr locp, ref int is_initialized);

	public delegate int _OCILobOpen(IntPtr svchp, IntPtr errhp, IntPtr locp, byte mode);

	public delegate int LobOpen(IntPtr svchp, IntPtr errhp, IntPtr locp, byte mode);

	/// <summary>
	/// Amounts, offset and buffer length are long, unlike LobRead's uint. For example, an offset of
	/// 5,000,000,000 exceeds uint.MaxValue (4,294,967,295) and can be passed only through this
	/// form.
	/// </summary>
	public delegate int _OCILobRead2(IntPtr svchp, IntPtr errhp, IntPtr locp, ref long byte_amtp, ref long char_amtp, long offset, IntPtr bufp, long bufl, byte piece, IntPtr ctxp, IntPtr cbfp, ushort csid, byte csfrm);

	public delegate int LobRead2(IntPtr svchp, IntPtr errhp, IntPtr locp, ref long byte_amtp, ref long char_amtp, long offset, IntPtr bufp, long bufl, byte piece, IntPtr ctxp, IntPtr cbfp, ushort csid, byte csfrm);

	/// <summary>
	/// amtp is ref, so the amount requested goes in and the native side can write a different count
	/// back. Offsets and buffer length are limited to uint.
	/// </summary>
	public delegate int _OCILobRead(IntPtr svchp, IntPtr errhp, IntPtr locp, ref uint amtp, uint offset, IntPtr bufp, uint bufl, IntPtr ctxp, IntPtr cbfp, ushort csid, byte csfrm);

	public delegate int LobRead(IntPtr svchp, IntPtr errhp, IntPtr locp, ref uint amtp, uint offset, IntPtr bufp, uint bufl, IntPtr ctxp, IntPtr cbfp, ushort csid, byte csfrm);

	public delegate int _OCILobTrim(IntPtr svchp, IntPtr errhp, IntPtr locp, uint newlen);

	public delegate int LobTrim(IntPtr svchp, IntPtr errhp, IntPtr locp, uint newlen);

	/// <summary>
	/// Like LobRead, amtp is in/out, and piece is a byte selector passed through. cbfp is a raw
	/// callback address with the usual keep-alive rule for managed delegates.
	/// </summary>
	public delegate int _OCILobWrite(IntPtr svchp, IntPtr errhp, IntPtr locp, ref uint amtp, uint offset, IntPtr bufp, uint bufl, byte piece, IntPtr ctxp, IntPtr cbfp, ushort csid, byte csfrm);

	public delegate int LobWrite(IntPtr svchp, IntPtr errhp, IntPtr locp, ref uint amtp, uint offset, IntPtr bufp, uint bufl, byte piece, IntPtr ctxp, IntPtr cbfp, ushort csid, byte csfrm);

	public delegate int _OCINumberAssign(IntPtr err, IntPtr from, IntPtr tonum);

	public delegate int NumberAssign(IntPtr err, IntPtr from, IntPtr tonum);

	public delegate int _OCINumberCmp(IntPtr err, IntPtr number1, IntPtr number2, ref int result);

	public delegate int NumberCompare(IntPtr err, IntPtr number1, IntPtr number2, ref int result);

	/// <summary>
	/// inum is a ref long, so the native side reads from eight bytes of managed storage. An
	/// inum_length larger than eight would describe more than the variable holds.
	/// </summary>
	public delegate int _OCINumberFromInt(IntPtr err, ref long inum, uint inum_length, uint inum_s_flag, IntPtr number);

	public delegate int NumberFromInt(IntPtr err, ref long inum, uint inum_length, uint inum_s_flag, IntPtr number);

	/// <summary>
	/// rnum points at an eight-byte double, so rnum_length describes the size of that storage.
	/// </summary>
	public delegate int _OCINumberFromReal(IntPtr err, ref double rnum, uint rnum_length, IntPtr number);

	public delegate int NumberFromReal(IntPtr err, ref double rnum, uint rnum_length, IntPtr number);

	public delegate int _OCINumberFromText(IntPtr err, IntPtr str, uint str_length, IntPtr fmt, uint fmt_length, IntPtr nls_params, uint nls_p_length, IntPtr number);

	public delegate int NumberFromText(IntPtr err, IntPtr str, uint str_length, IntPtr fmt, uint fmt_length, IntPtr nls_params, uint nls_p_length, IntPtr number);

	/// <summary>
	/// The result lands in a ref long. rsl_length describes how much of that eight-byte variable
	/// the native side may fill, and rsl_flag is passed unchecked.
	/// </summary>
	public delegate int _OCINumberToInt(IntPtr err, IntPtr number, uint rsl_length, uint rsl_flag, ref long rsl);

	public delegate int NumberToInt(IntPtr err, IntPtr number, uint rsl_length, uint rsl_flag, ref long rsl);

	public delegate int _OCINumberToReal(IntPtr err, IntPtr number, uint rsl_length, ref double rsl);

	public delegate int NumberToReal(IntPtr err, IntPtr number, uint rsl_length, ref double rsl);

	/// <summary>
	/// buf_size is in/out like the date-to-text forms, and the nls parameters travel as an address
	/// and a uint length.
	/// </summary>
	public delegate int _OCINumberToText(IntPtr err, IntPtr number, IntPtr fmt, uint fmt_length, IntPtr nls_params, uint nls_p_length, ref uint buf_size, IntPtr buf);

	public delegate int NumberToText(IntPtr err, IntPtr number, IntPtr fmt, uint fmt_length, IntPtr nls_params, uint nls_p_length, ref uint buf_size, IntPtr buf);

	/// <summary>
	/// duration is a ushort and option a byte. The source and target, each with its null structure,
	/// are all raw addresses the caller must keep valid.
	/// </summary>
	public delegate int _OCIObjectCopy(IntPtr env, IntPtr err, IntPtr svc, IntPtr source, IntPtr null_source, IntPtr target, IntPtr null_target, IntPtr tdo, ushort duration, byte option);

	public delegate int ObjectCopy(IntPtr env, IntPtr err, IntPtr svc, IntPtr source, IntPtr null_source, IntPtr target, IntPtr null_target, IntPtr tdo, ushort duration, byte option);

	public delegate int _OCIObjectExists(IntPtr env, IntPtr err, IntPtr ins, ref int exist);

	public delegate int ObjectExists(IntPtr env, IntPtr err, IntPtr ins, ref int exist);

	public delegate int _OCIObjectFlush(IntPtr env, IntPtr err, IntPtr pobject);

	public delegate int ObjectFlush(IntPtr env, IntPtr err, IntPtr pobject);

	public delegate int _OCIObjectFree(IntPtr env, IntPtr err, IntPtr instance, ushort flags);

	public delegate int ObjectFree(IntPtr env, IntPtr err, IntPtr instance, ushort flags);

	/// <summary>
	/// Attribute paths are given as parallel arrays: namesp with lengths sized by name_count, and
	/// indexes sized by index_count. All four outputs at the end are bare addresses the caller
	/// backs.
	/// </summary>
	public delegate int _OCIObjectGetAttr(IntPtr env, IntPtr err, IntPtr instance, IntPtr null_struct, IntPtr tdo, IntPtr namesp, IntPtr lengths, uint name_count, IntPtr indexes, uint index_count, IntPtr attr_null_status, IntPtr attr_null_structp, IntPtr attr_valuep, IntPtr attr_tdop);

	public delegate int ObjectGetAttribute(IntPtr env, IntPtr err, IntPtr instance, IntPtr null_struct, IntPtr tdo, IntPtr namesp, IntPtr lengths, uint name_count, IntPtr indexes, uint index_count, IntPtr attr_null_status, IntPtr attr_null_structp, IntPtr attr_valuep, IntPtr attr_tdop);

	public delegate int _OCIObjectGetInd(IntPtr env, IntPtr err, IntPtr instance, IntPtr null_structp);

	public delegate int ObjectGetIndicator(IntPtr env, IntPtr err, IntPtr instance, IntPtr null_structp);

	public delegate int _OCIObjectGetObjectRef(IntPtr env, IntPtr err, IntPtr pobject, IntPtr object_ref);

	public delegate int ObjectGetReference(IntPtr env, IntPtr err, IntPtr pobject, IntPtr object_ref);

	public delegate int _OCIObjectGetProperty(IntPtr env, IntPtr err, IntPtr obj, byte propertyId, IntPtr prop, IntPtr size);

	public delegate int ObjectGetProperty(IntPtr env, IntPtr err, IntPtr obj, byte propertyId, IntPtr prop, IntPtr size);

	public delegate int _OCIObjectGetTypeRef(IntPtr env, IntPtr err, IntPtr instance, IntPtr type_ref);

	public delegate int ObjectGetTypeReference(IntPtr env, IntPtr err, IntPtr instance, IntPtr type_ref);

	public delegate int _OCIObjectIsDirty(IntPtr env, IntPtr err, IntPtr ins, ref int dirty);

	public delegate int ObjectIsDirty(IntPtr env, IntPtr err, IntPtr ins, ref int dirty);

	public delegate int _OCIObjectIsLocked(IntPtr env, IntPtr err, IntPtr ins, ref int @lock);

	public delegate int ObjectIsLocked(IntPtr env, IntPtr err, IntPtr ins, ref int @lock);

	public delegate int _OCIObjectLock(IntPtr env, IntPtr err, IntPtr pobject);

	public delegate int ObjectLock(IntPtr env, IntPtr err, IntPtr pobject);

	public delegate int _OCIObjectMarkDelete(IntPtr env, IntPtr err, IntPtr instance);

	public delegate int ObjectMarkDelete(IntPtr env, IntPtr err, IntPtr instance);

	public delegate int _OCIObjectMarkDeleteByRef(IntPtr env, IntPtr err, IntPtr object_ref);

	public delegate int ObjectMarkDeleteByReference(IntPtr env, IntPtr err, IntPtr object_ref);

	public delegate int _OCIObjectMarkUpdate(IntPtr env, IntPtr err, IntPtr pobject);

	public delegate int ObjectMarkUpdate(IntPtr env, IntPtr err, IntPtr pobject);

	/// <summary>
	/// instance is ref, so the address of the new object lands in the caller's variable.
	/// </summary>
	public delegate int _OCIObjectNew(IntPtr env, IntPtr err, IntPtr svc, ushort typecode, IntPtr tdo, IntPtr table, ushort duration, int value, ref IntPtr instance);

	public delegate int ObjectNew(IntPtr env, IntPtr err, IntPtr svc, ushort typecode, IntPtr tdo, IntPtr table, ushort duration, int value, ref IntPtr instance);

	/// <summary>
	/// pobjectp is a bare address here, while ObjectPinTable below returns its object through ref
	/// IntPtr. In this case the caller must provide the pointer-sized slot itself.
	/// </summary>
	public delegate int _OCIObjectPin(IntPtr env, IntPtr err, IntPtr object_ref, IntPtr corhdl, int pin_option, ushort pin_duration, int lock_option, IntPtr pobjectp);

	public delegate int ObjectPin(IntPtr env, IntPtr err, IntPtr object_ref, IntPtr corhdl, int pin_option, ushort pin_duration, int lock_option, IntPtr pobjectp);

	public delegate int _OCIObjectPinCountReset(IntPtr env, IntPtr err, IntPtr pobject);

	public delegate int ObjectPinCountReset(IntPtr env, IntPtr err, IntPtr pobject);

	public delegate int _OCIObjectPinTable(IntPtr env, IntPtr err, IntPtr svc, IntPtr schema_name, uint s_n_length, IntPtr object_name, uint o_n_length, IntPtr not_used, ushort pin_duration, ref IntPtr pobject);

	public delegate int ObjectPinTable(IntPtr env, IntPtr err, IntPtr svc, IntPtr schema_name, uint s_n_length, IntPtr object_name, uint o_n_length, IntPtr not_used, ushort pin_duration, ref IntPtr pobject);

	public delegate int _OCIObjectRefresh(IntPtr env, IntPtr err, IntPtr pobject);

	public delegate int ObjectRefresh(IntPtr env, IntPtr err, IntPtr pobject);

	/// <summary>
	/// null_status is passed by value as a short, whereas ObjectGetAttribute returns the
	/// corresponding status only through an address.
	/// </summary>
	public delegate int _OCIObjectSetAttr(IntPtr env, IntPtr err, IntPtr instance, IntPtr null_struct, IntPtr tdo, IntPtr namesp, IntPtr lengths, uint name_count, IntPtr indexes, uint index_count, short null_status, IntPtr attr_null_struct, IntPtr attr_value);

	public delegate int ObjectSetAttribute(IntPtr env, IntPtr err, IntPtr instance, IntPtr null_struct, IntPtr tdo, IntPtr namesp, IntPtr lengths, uint name_count, IntPtr indexes, uint index_count, short null_status, IntPtr attr_null_struct, IntPtr attr_value);

	public delegate int _OCIObjectUnmark(IntPtr env, IntPtr err, IntPtr pobject);

	public delegate int ObjectUnmark(IntPtr env, IntPtr err, IntPtr pobject);

	public delegate int _OCIObjectUnmarkByRef(IntPtr env, IntPtr err, IntPtr @ref);

	public delegate int ObjectUnmarkByReference(IntPtr env, IntPtr err, IntPtr @ref);

	public delegate int _OCIObjectUnpin(IntPtr env, IntPtr err, IntPtr pobject);

	public delegate int ObjectUnpin(IntPtr env, IntPtr err, IntPtr pobject);

	public delegate int _OCIPStreamClose(IntPtr errhp, IntPtr phOCIDescriptor);

	public delegate int PStreamClose(IntPtr errhp, IntPtr phOCIDescriptor);

	public delegate int _OCIPStreamFromXMLType(IntPtr errhp, IntPtr phOCIDescriptor, IntPtr pobject, int res);

	public delegate int PStreamFromXmlType(IntPtr errhp, IntPtr phOCIDescriptor, IntPtr pobject, int res);

	/// <summary>
	/// Len is a ref long, so the requested length goes in and a different count can come back. A
	/// caller reading in a loop uses the returned value, not the requested one.
	/// </summary>
	public delegate int _OCIPStreamRead(IntPtr errhp, IntPtr phOCIDescriptor, IntPtr pStr, ref long Len, int res);

	public delegate int PStreamRead(IntPtr errhp, IntPtr phOCIDescriptor, IntPtr pStr, ref long Len, int res);

	/// <summary>
	/// parmdpp receives the parameter descriptor through ref, and pos selects which one.
	/// </summary>
	public delegate int _OCIParamGet(IntPtr hndlp, uint htype, IntPtr errhp, ref IntPtr parmdpp, uint pos);

	public delegate int ParamGet(IntPtr hndlp, uint htype, IntPtr errhp, ref IntPtr parmdpp, uint pos);

	/// <summary>
	/// The new password length is an int while the user-name and old-password lengths are uint, so
	/// each must be converted to its own width.
	/// </summary>
	public delegate int _OCIPasswordChange(IntPtr svchp, IntPtr errhp, IntPtr user_name, uint usernm_len, IntPtr opasswd, uint opasswd_len, IntPtr npasswd, int npasswd_len, uint mode);

	public delegate int PasswordChange(IntPtr svchp, IntPtr errhp, IntPtr user_name, uint usernm_len, IntPtr opasswd, uint opasswd_len, IntPtr npasswd, int npasswd_len, uint mode);

	public delegate int _OCIPing(IntPtr svchp, IntPtr errhp, uint mode);

	public delegate int Ping(IntPtr svchp, IntPtr errhp, uint mode);

	public delegate int _OCIRefAssign(IntPtr env, IntPtr err, IntPtr source, ref IntPtr target);

	public delegate int RefAssign(IntPtr env, IntPtr err, IntPtr source, ref IntPtr target);

	/// <summary>
	/// Like RefIsEqual and RefIsNull that follow, there is no error handle and no output parameter,
	/// so any answer comes back only through the int return.
	/// </summary>
	public delegate int _OCIRefClear(IntPtr env, IntPtr @ref);

	public delegate int RefClear(IntPtr env, IntPtr @ref);

	public delegate int _OCIRefIsEqual(IntPtr env, IntPtr x, IntPtr y);

	public delegate int RefIsEqual(IntPtr env, IntPtr x, IntPtr y);

	public delegate int _OCIRefIsNull(IntPtr env, IntPtr @ref);

	public delegate int RefIsNull(IntPtr env, IntPtr @ref);

	/// <summary>
	/// hex_length is ref uint: the capacity of hex goes in, and the native side can write back a
	/// different length.
	/// </summary>
	public delegate int _OCIRefToHex(IntPtr env, IntPtr err, IntPtr @ref, IntPtr hex, ref uint hex_length);

	public delegate int RefToHex(IntPtr env, IntPtr err, IntPtr @ref, IntPtr hex, ref uint hex_length);

	/// <summary>
	/// The name is used as it stands. It takes a handle and an error handle, with no mode.
	/// </summary>
	public delegate int _OCIReset(IntPtr hndlp, IntPtr errhp);

	public delegate int Reset2(IntPtr hndlp, IntPtr errhp);

	/// <summary>
	/// outbflp is ref ushort, so the buffer capacity and any returned length are limited to 65,535.
	/// </summary>
	public delegate int _OCIRowidToChar(IntPtr rowidDesc, IntPtr outbfp, ref ushort outbflp, IntPtr errhp);

	public delegate int RowidToChar(IntPtr rowidDesc, IntPtr outbfp, ref ushort outbflp, IntPtr errhp);

	/// <summary>
	/// dblink_len is an int, while the lengths in the session delegates below are uint.
	/// </summary>
	public delegate int _OCIServerAttach(IntPtr srvhp, IntPtr errhp, IntPtr dblink, int dblink_len, uint mode);

	public delegate int ServerAttach(IntPtr srvhp, IntPtr errhp, IntPtr dblink, int dblink_len, uint mode);

	public delegate int _OCIServerDetach(IntPtr srvhp, IntPtr errhp, uint mode);

	public delegate int ServerDetach(IntPtr srvhp, IntPtr errhp, uint mode);

	/// <summary>
	/// hndltype is a byte here, whereas HandleAlloc and HandleFree pass handle types as uint.
	/// </summary>
	public delegate int _OCIServerVersion(IntPtr hndlp, IntPtr errhp, IntPtr bufp, uint bufsz, byte hndltype);

	public delegate int ServerVersion(IntPtr hndlp, IntPtr errhp, IntPtr bufp, uint bufsz, byte hndltype);

	public delegate int _OCISessionBegin(IntPtr svchp, IntPtr errhp, IntPtr usrhp, uint credt, uint mode);

	public delegate int SessionBegin(IntPtr svchp, IntPtr errhp, IntPtr usrhp, uint credt, uint mode);

	public delegate int _OCISessionEnd(IntPtr svchp, IntPtr errhp, IntPtr usrhp, uint mode);

	public delegate int SessionEnd(IntPtr svchp, IntPtr errhp, IntPtr usrhp, uint mode);

	/// <summary>
	/// svchp, retTagInfo, retTagInfo_len and found are all ref, so one call can fill the service
	/// context and report, through found, whether the returned session matched the tag.
	/// </summary>
	public delegate int _OCISessionGet(IntPtr envhp, IntPtr errhp, ref IntPtr svchp, IntPtr authhp, IntPtr poolName, uint poolName_len, IntPtr tagInfo, uint tagInfo_len, ref IntPtr retTagInfo, ref uint retTagInfo_len, ref LongBool found, uint mode);

	public delegate int SessionGet(IntPtr envhp, IntPtr errhp, ref IntPtr svchp, IntPtr authhp, IntPtr poolName, uint poolName_len, IntPtr tagInfo, uint tagInfo_len, ref IntPtr retTagInfo, ref uint retTagInfo_len, ref LongBool found, uint mode);

	/// <summary>
	/// poolName and poolNameLen are ref, so the native side can write a name address and its length
	/// back. The caller reads poolNameLen bytes from that returned address. sessMin, sessMax and
	/// sessIncr are unsigned counts passed through unchecked.
	/// </summary>
	public delegate int _OCISessionPoolCreate(IntPtr envhp, IntPtr errhp, IntPtr spoolhp, ref IntPtr poolName, ref uint poolNameLen, IntPtr connStr, uint connStrLen, uint sessMin, uint sessMax, uint sessIncr, IntPtr userid, uint useridLen, IntPtr password, uint passwordLen, uint mode);

	public delegate int SessionPoolCreate(IntPtr envhp, IntPtr errhp, IntPtr spoolhp, ref IntPtr poolName, ref uint poolNameLen, IntPtr connStr, uint connStrLen, uint sessMin, uint sessMax, uint sessIncr, IntPtr userid, uint useridLen, IntPtr password, uint passwordLen, uint mode);
}
