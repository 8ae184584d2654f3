using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using System.Security;


namespace Devart.Odac
{
  #region Delegate definitions

  /// <summary>
  /// Each native entry point has two delegate types with the same signature: a readable name and
  /// one named after the native function. .NET does not treat delegate types as interchangeable, so
  /// an instance of one cannot be assigned to the other without wrapping it. The int result is the
  /// OCI status code, where zero means success.
  /// </summary>
  public delegate int SessionPoolDestroyDelegate(IntPtr spoolhp, IntPtr errhp, uint mode);
  public delegate int _OCISessionPoolDestroy(IntPtr spoolhp, IntPtr errhp, uint mode);

  public delegate int SessionReleaseDelegate(IntPtr svchp, IntPtr errhp, IntPtr tag, uint tag_len, uint mode);
  public delegate int _OCISessionRelease(IntPtr svchp, IntPtr errhp, IntPtr tag, uint tag_len, uint mode);

  /// <summary>
  /// For DML, iters is how many rows of the bind arrays to run, and rowoff is the zero-based first
  /// row.
  /// </summary>
  public delegate int StmtExecuteDelegate(IntPtr svchp, IntPtr stmtp, IntPtr errhp, uint iters, uint rowoff, IntPtr snap_in, IntPtr snap_out, uint mode);
  public delegate int _OCIStmtExecute(IntPtr svchp, IntPtr stmtp, IntPtr errhp, uint iters, uint rowoff, IntPtr snap_in, IntPtr snap_out, uint mode);

  /// <summary>
  /// scrollOffset is signed because a relative scroll can move backwards.
  /// </summary>
  public delegate int StmtFetch2Delegate(IntPtr stmtp, IntPtr errhp, uint nrows, ushort orientation, int scrollOffset, uint mode);
  public delegate int _OCIStmtFetch2(IntPtr stmtp, IntPtr errhp, uint nrows, ushort orientation, int scrollOffset, uint mode);

  public delegate int StmtFetchDelegate(IntPtr stmtp, IntPtr errhp, uint nrows, ushort orientation, uint mode);
  public delegate int _OCIStmtFetch(IntPtr stmtp, IntPtr errhp, uint nrows, ushort orientation, uint mode);

  /// <summary>
  /// Only the handle comes back by ref. The other outputs are raw pointers, so the caller must pass
  /// writable memory of the native size for each one.
  /// </summary>
  public delegate int StmtGetPieceInfoDelegate(IntPtr stmtp, IntPtr errhp, ref IntPtr hndlpp, IntPtr htypep, IntPtr in_outp, IntPtr iterp, IntPtr idxp, IntPtr piecep);
  public delegate int _OCIStmtGetPieceInfo(IntPtr stmtp, IntPtr errhp, ref IntPtr hndlpp, IntPtr htypep, IntPtr in_outp, IntPtr iterp, IntPtr idxp, IntPtr piecep);

  /// <summary>
  /// The statement handle comes back through stmtp and is not allocated by the caller. A handle
  /// from this call is given back with StmtRelease, and key/key_len carry the statement-cache tag.
  /// </summary>
  public delegate int StmtPrepare2Delegate(IntPtr svchp, ref IntPtr stmtp, IntPtr errhp, IntPtr stmt, uint stmt_len, IntPtr key, uint key_len, uint language, uint mode);
  public delegate int _OCIStmtPrepare2(IntPtr svchp, ref IntPtr stmtp, IntPtr errhp, IntPtr stmt, uint stmt_len, IntPtr key, uint key_len, uint language, uint mode);

  /// <summary>
  /// This form needs a statement handle the caller has already allocated.
  /// </summary>
  public delegate int StmtPrepareDelegate(IntPtr stmtp, IntPtr errhp, IntPtr stmt, uint stmt_len, uint language, uint mode);
  public delegate int _OCIStmtPrepare(IntPtr stmtp, IntPtr errhp, IntPtr stmt, uint stmt_len, uint language, uint mode);

  /// <summary>
  /// key/key_len tag the statement for the cache when it is released.
  /// </summary>
  public delegate int StmtReleaseDelegate(IntPtr stmtp, IntPtr errhp, IntPtr key, uint key_len, uint mode);
  public delegate int _OCIStmtRelease(IntPtr stmtp, IntPtr errhp, IntPtr key, uint key_len, uint mode);

  /// <summary>
  /// piece is a single byte, matching the native ub1 piece flag.
  /// </summary>
  public delegate int StmtSetPieceInfoDelegate(IntPtr hndlp, uint htype, IntPtr errhp, IntPtr bufp, IntPtr alenp, byte piece, IntPtr indp, IntPtr rcodep);
  public delegate int _OCIStmtSetPieceInfo(IntPtr hndlp, uint htype, IntPtr errhp, IntPtr bufp, IntPtr alenp, byte piece, IntPtr indp, IntPtr rcodep);

  public delegate int StringAllocSizeDelegate(IntPtr env, IntPtr err, IntPtr vs, IntPtr allocsize);
  public delegate int _OCIStringAllocSize(IntPtr env, IntPtr err, IntPtr vs, IntPtr allocsize);

  public delegate int StringAssignDelegate(IntPtr env, IntPtr err, IntPtr rhs, IntPtr lhs);
  public delegate int _OCIStringAssign(IntPtr env, IntPtr err, IntPtr rhs, IntPtr lhs);

  public delegate int StringAssignTextDelegate(IntPtr env, IntPtr err, IntPtr rhs, uint rhs_len, IntPtr lhs);
  public delegate int _OCIStringAssignText(IntPtr env, IntPtr err, IntPtr rhs, uint rhs_len, IntPtr lhs);

  /// <summary>
  /// This returns a pointer rather than a status code, so failures cannot be read from the result.
  /// </summary>
  public delegate IntPtr StringPtrDelegate(IntPtr env, IntPtr vs);
  public delegate IntPtr _OCIStringPtr(IntPtr env, IntPtr vs);

  public delegate int StringResizeDelegate(IntPtr env, IntPtr err, uint new_size, IntPtr str);
  public delegate int _OCIStringResize(IntPtr env, IntPtr err, uint new_size, IntPtr str);

  /// <summary>
  /// This returns the size directly, not a status code.
  /// </summary>
  public delegate uint StringSizeDelegate(IntPtr env, IntPtr vs);
  public delegate uint _OCIStringSize(IntPtr env, IntPtr vs);

  public delegate int SubscriptionDisableDelegate(IntPtr subscrhp, IntPtr errhp, uint mode);
  public delegate int _OCISubscriptionDisable(IntPtr subscrhp, IntPtr errhp, uint mode);

  public delegate int SubscriptionEnableDelegate(IntPtr subscrhp, IntPtr errhp, uint mode);
  public delegate int _OCISubscriptionEnable(IntPtr subscrhp, IntPtr errhp, uint mode);
  
  /// <summary>
  /// count is the number of subscription handles that subscrhpp refers to.
  /// </summary>
  public delegate int SubscriptionRegisterDelegate(IntPtr svchp, ref IntPtr subscrhpp, ushort count, IntPtr errhp, uint mode);
  public delegate int _OCISubscriptionRegister(IntPtr svchp, ref IntPtr subscrhpp, ushort count, IntPtr errhp, uint mode);

  public delegate int SubscriptionUnRegisterDelegate(IntPtr svchp, IntPtr subscrhp, IntPtr errhp, uint mode);
  public delegate int _OCISubscriptionUnRegister(IntPtr svchp, IntPtr subscrhp, IntPtr errhp, uint mode);

  public delegate int SvcCtxToLdaDelegate(IntPtr srvhp, IntPtr errhp, IntPtr ldap);
  public delegate int _OCISvcCtxToLda(IntPtr srvhp, IntPtr errhp, IntPtr ldap);

  /// <summary>
  /// Collection indexes are signed 32-bit values, as the native API uses.
  /// </summary>
  public delegate int TableDeleteDelegate(IntPtr env, IntPtr err, int index, IntPtr tbl);
  public delegate int _OCITableDelete(IntPtr env, IntPtr err, int index, IntPtr tbl);

  public delegate int TableExistsDelegate(IntPtr env, IntPtr err, IntPtr tbl, int index, IntPtr exists);
  public delegate int _OCITableExists(IntPtr env, IntPtr err, IntPtr tbl, int index, IntPtr exists);

  public delegate int TableFirstDelegate(IntPtr env, IntPtr err, IntPtr tbl, IntPtr index);
  public delegate int _OCITableFirst(IntPtr env, IntPtr err, IntPtr tbl, IntPtr index);

  public delegate int TableLastDelegate(IntPtr env, IntPtr err, IntPtr tbl, IntPtr index);
  public delegate int _OCITableLast(IntPtr env, IntPtr err, IntPtr tbl, IntPtr index);

  /// <summary>
  /// Next returns its outputs by ref, while Prev below takes raw pointers that the caller must
  /// point at int-sized memory.
  /// </summary>
  public delegate int TableNextDelegate(IntPtr env, IntPtr err, int index, IntPtr tbl, ref int next_index, ref int exists);
  public delegate int _OCITableNext(IntPtr env, IntPtr err, int index, IntPtr tbl, ref int next_index, ref int exists);

  public delegate int TablePrevDelegate(IntPtr env, IntPtr err, int index, IntPtr tbl, IntPtr prev_index, IntPtr exists);
  public delegate int _OCITablePrev(IntPtr env, IntPtr err, int index, IntPtr tbl, IntPtr prev_index, IntPtr exists);

  /// <summary>
  /// size is written back through the ref argument.
  /// </summary>
  public delegate int TableSizeDelegate(IntPtr env, IntPtr err, IntPtr tbl, ref int size);
  public delegate int _OCITableSize(IntPtr env, IntPtr err, IntPtr tbl, ref int size);

  public delegate int TransCommitDelegate(IntPtr svchp, IntPtr errhp, uint flags);
  public delegate int _OCITransCommit(IntPtr svchp, IntPtr errhp, uint flags);

  public delegate int TransDetachDelegate(IntPtr svchp, IntPtr errhp, uint flags);
  public delegate int _OCITransDetach(IntPtr svchp, IntPtr errhp, uint flags);

  public delegate int TransForgetDelegate(IntPtr svchp, IntPtr errhp, uint flags);
  public delegate int _OCITransForget(IntPtr svchp, IntPtr errhp, uint flags);

  public delegate int TransPrepareDelegate(IntPtr svchp, IntPtr errhp, uint flags);
  public delegate int _OCITransPrepare(IntPtr svchp, IntPtr errhp, uint flags);

  public delegate int TransRollbackDelegate(IntPtr svchp, IntPtr errhp, uint flags);
  public delegate int _OCITransRollback(IntPtr svchp, IntPtr errhp, uint flags);

  /// <summary>
  /// timeout is a 16-bit count of seconds passed to the native call.
  /// </summary>
  public delegate int TransStartDelegate(IntPtr svchp, IntPtr errhp, ushort timeout, uint flags);
  public delegate int _OCITransStart(IntPtr svchp, IntPtr errhp, ushort timeout, uint flags);

  /// <summary>
  /// Each name is passed as a pointer plus a byte length. The type descriptor comes back through
  /// tdo and stays pinned for pin_duration.
  /// </summary>
  public delegate int TypeByNameDelegate(IntPtr env, IntPtr err, IntPtr svc, IntPtr schema_name, uint s_length, IntPtr type_name,
    uint t_length, IntPtr version_name, uint v_length, ushort pin_duration, int get_option,
    ref IntPtr tdo);
  public delegate int _OCITypeByName(IntPtr env, IntPtr err, IntPtr svc, IntPtr schema_name, uint s_length, IntPtr type_name,
    uint t_length, IntPtr version_name, uint v_length, ushort pin_duration, int get_option,
    ref IntPtr tdo);

  /// <summary>
  /// Unlike TypeByName, tdo is a plain pointer here, so the caller passes the address of a
  /// pointer-sized slot.
  /// </summary>
  public delegate int TypeByRefDelegate(IntPtr env, IntPtr err, IntPtr type_ref, ushort pin_duration, int get_option, IntPtr tdo);
  public delegate int _OCITypeByRef(IntPtr env, IntPtr err, IntPtr type_ref, ushort pin_duration, int get_option, IntPtr tdo);

  /// <summary>
  /// The new instance comes back through retInstance; ind is the value indicator for the source.
  /// </summary>
  public delegate int XmlTypeCreateFromSrcDelegate(IntPtr svchp, IntPtr errhp, ushort dur, byte src_type, IntPtr src_ptr, int ind, ref IntPtr retInstance);
  public delegate int _OCIXMLTypeCreateFromSrc(IntPtr svchp, IntPtr errhp, ushort dur, byte src_type, IntPtr src_ptr, int ind, ref IntPtr retInstance);

  /// <summary>
  /// Strings in these delegates use the default delegate marshalling, which is ANSI. Each length
  /// must count bytes of that form, and under a multibyte code page it can exceed String.Length.
  /// </summary>
  public delegate int XmlTypeExistsDelegate(IntPtr errhp, IntPtr doc, string xpathexpr,
    uint xpathexpr_Len, string nsmap, uint nsmap_Len, ref uint retval);
  public delegate int _OCIXMLTypeExists(IntPtr errhp, IntPtr doc, string xpathexpr, uint xpathexpr_Len, string nsmap, uint nsmap_Len, ref uint retval);

  public delegate int XmlTypeExtractDelegate(IntPtr errhp, IntPtr doc, ushort dur, string xpathexpr,
    uint xpathexpr_Len, string nsmap, uint nsmap_Len, ref IntPtr retDoc);
  public delegate int _OCIXMLTypeExtract(IntPtr errhp, IntPtr doc, ushort dur, string xpathexpr, uint xpathexpr_Len, string nsmap, uint nsmap_Len,
    ref IntPtr retDoc);

  public delegate int XmlTypeGetDomDelegate(IntPtr errhp, IntPtr doc, ushort dur, ref IntPtr retDom);
  public delegate int _OCIXMLTypeGetDOM(IntPtr errhp, IntPtr doc, ushort dur, ref IntPtr retDom);

  public delegate int XmlTypeGetFromDomDelegate(IntPtr errhp, IntPtr domdoc, ref IntPtr retXMLType);
  public delegate int _OCIXMLTypeGetFromDOM(IntPtr errhp, IntPtr domdoc, ref IntPtr retXMLType);

  /// <summary>
  /// The schema URL and root element come back as pointer-and-length pairs, so read exactly the
  /// returned Len bytes.
  /// </summary>
  public delegate int XmlTypeGetSchemaDelegate(IntPtr errhp, IntPtr doc, ref IntPtr schemadoc, ref IntPtr schemaURL, ref uint schemaURL_Len, ref IntPtr rootelem, ref uint rootelem_Len);
  public delegate int _OCIXMLTypeGetSchema(IntPtr errhp, IntPtr doc, ref IntPtr schemadoc, ref IntPtr schemaURL, ref uint schemaURL_Len, ref IntPtr rootelem, ref uint rootelem_Len);

  /// <summary>
  /// retval is written as a flag, and nonzero means true.
  /// </summary>
  public delegate int XmlTypeIsSchemaBasedDelegate(IntPtr errhp, IntPtr doc, ref uint retval);
  public delegate int _OCIXMLTypeIsSchemaBased(IntPtr errhp, IntPtr doc, ref uint retval);

  public delegate int XmlTypeNewDelegate(IntPtr svchp, IntPtr errhp, ushort dur, string elname, uint elname_Len, string schemaURL, uint schemaURL_Len, ref IntPtr retInstance);
  public delegate int _OCIXMLTypeNew(IntPtr svchp, IntPtr errhp, ushort dur, string elname, uint elname_Len, string schemaURL, uint schemaURL_Len,
    ref IntPtr retInstance);

  public delegate int XmlTypeTransformDelegate(IntPtr errhp, ushort dur, IntPtr doc, IntPtr xsldoc, ref IntPtr retDoc);
  public delegate int _OCIXMLTypeTransform(IntPtr errhp, ushort dur, IntPtr doc, IntPtr xsldoc, ref IntPtr retDoc);

  public delegate int XmlTypeValidateDelegate(IntPtr errhp, IntPtr doc, string schemaURL, uint schemaURL_Len, ref uint retval);
  public delegate int _OCIXMLTypeValidate(IntPtr errhp, IntPtr doc, string schemaURL, uint schemaURL_Len, ref uint retval);

  /// <summary>
  /// The enlistment context returned in pCtxt pairs with MtsEnlCtxRel.
  /// </summary>
  public delegate int MtsEnlCtxGetDelegate(string lpUName, string lpPsswd, string lpDbnam, IntPtr pOCISvc, IntPtr errhp,
    uint dwFlags, ref IntPtr pCtxt);
  public delegate int _OraMTSEnlCtxGet(string lpUName, string lpPsswd, string lpDbnam, IntPtr pOCISvc, IntPtr errhp,
    uint dwFlags, ref IntPtr pCtxt);

  public delegate int MtsEnlCtxRelDelegate(IntPtr pCtxt);
  public delegate int _OraMTSEnlCtxRel(IntPtr pCtxt);

  public delegate int MtsJoinTxnDelegate(IntPtr svchp, Devart.Dac.ICRTransactionSC lpTrans);
  public delegate int _OraMTSJoinTxn(IntPtr svchp, Devart.Dac.ICRTransactionSC lpTrans);

  public delegate int MtsSvcEnlistDelegate(IntPtr OCISvc, IntPtr OCIErr, Devart.Dac.ICRTransactionSC lpTrans, int dwFlags);
  public delegate int _OraMTSSvcEnlist(IntPtr OCISvc, IntPtr OCIErr, Devart.Dac.ICRTransactionSC lpTrans, int dwFlags);

  /// <summary>
  /// This returns both a service handle and an environment handle; the service handle pairs with
  /// MtsSvcRel.
  /// </summary>
  public delegate int MtsSvcGetDelegate(string lpUName, string lpPsswd, string lpDbnam, ref IntPtr pOCISvc, ref IntPtr pOCIEnv, uint ConFlg);
  public delegate int _OraMTSSvcGet(string lpUName, string lpPsswd, string lpDbnam, ref IntPtr pOCISvc, ref IntPtr pOCIEnv, uint ConFlg);

  public delegate int MtsSvcRelDelegate(IntPtr OCISvc);
  public delegate int _OraMTSSvcRel(IntPtr OCISvc);

  /// <summary>
  /// The calls from here down are the older cursor and logon-data-area interface. The skip
  /// parameters are byte strides between elements, which lets arrays of records be bound directly.
  /// For example, with 16-byte records holding the value at offset 0, pv_skip is 16.
  /// </summary>
  public delegate int BindPsDelegate(IntPtr cursor, //  OCI cursor number
    byte opcode, //  operation code
    [MarshalAs(UnmanagedType.LPStr)] string sqlvar, //  name of variable
    int sqlvl, //  its length
    IntPtr pvctx, //  variable value of ponter to value
    int progvl, //  item value
    int ftype, //  f90 internal data type number
    int scale, //  scale
    IntPtr indp, //  address of indicator
    IntPtr alen, //  address of actual len
    IntPtr arcode, //  address of return code array
    int pv_skip, //  skip parameter for progv (in bytes)
    int ind_skip, //  skip parameter for indicator (in bytes)
    int alen_skip, //  skip parameter for alenp (in bytes)
    int rc_skip, //  skip parameter for rcodep (in bytes)
    uint maxsiz, //  max buf size(in)/current buf size(ou
    IntPtr cursiz, //  ptr. to store curr size during dynam
    IntPtr fmt, //  format string
    int fmtl, //  l(fmt)
    int fmtt
  ); //  format type

  public delegate int _obindps(IntPtr cursor, //  OCI cursor number
    byte opcode, //  operation code
    [MarshalAs(UnmanagedType.LPStr)] string sqlvar, //  name of variable
    int sqlvl, //  its length
    IntPtr pvctx, //  variable value of ponter to value
    int progvl, //  item value
    int ftype, //  f90 internal data type number
    int scale, //  scale
    IntPtr indp, //  address of indicator
    IntPtr alen, //  address of actual len
    IntPtr arcode, //  address of return code array
    int pv_skip, //  skip parameter for progv (in bytes)
    int ind_skip, //  skip parameter for indicator (in bytes)
    int alen_skip, //  skip parameter for alenp (in bytes)
    int rc_skip, //  skip parameter for rcodep (in bytes)
    uint maxsiz, //  max buf size(in)/current buf size(ou
    IntPtr cursiz, //  ptr. to store curr size during dynam
    IntPtr fmt, //  format string
    int fmtl, //  l(fmt)
    int fmtt
  ); //  format type

  /// <summary>
  /// Unlike obindps there are no skip parameters, so the value, indicator and length arrays must be
  /// packed contiguously.
  /// </summary>
  public delegate int BindRaDelegate(IntPtr cursor, //  OCI cursor number
    [MarshalAs(UnmanagedType.LPStr)] string sqlvar, //  name of variable
    int sqlvl, //  its length
    IntPtr progv, //  item value
    int progvl, //  item length
    int ftype, //  f90 internal data type number
    int scale, //  scale
    IntPtr indp, //  address of f90 indicator
    IntPtr alen, //  address of actual len
    IntPtr arcode, //  address of return code array
    uint maxsiz, //  max buf size(in)/current buf size(ou
    IntPtr cursiz, //  ptr. to store curr size during dynam
    IntPtr fmt, //  format string
    int fmtl, //  l(fmt)
    int fmtt
  ); //  format type

  public delegate int _obndra(IntPtr cursor, //  OCI cursor number
    [MarshalAs(UnmanagedType.LPStr)] string sqlvar, //  name of variable
    int sqlvl, //  its length
    IntPtr progv, //  item value
    int progvl, //  item length
    int ftype, //  f90 internal data type number
    int scale, //  scale
    IntPtr indp, //  address of f90 indicator
    IntPtr alen, //  address of actual len
    IntPtr arcode, //  address of return code array
    uint maxsiz, //  max buf size(in)/current buf size(ou
    IntPtr cursiz, //  ptr. to store curr size during dynam
    IntPtr fmt, //  format string
    int fmtl, //  l(fmt)
    int fmtt
  ); //  format type

  /// <summary>
  /// This binds by placeholder number instead of by name. Unlike the other binds, fmt is marshalled
  /// as an ANSI string.
  /// </summary>
  public delegate int BindRnDelegate(IntPtr cursor, //  OCI cursor number
    int sqlvn, //  its value number
    IntPtr progv, //  item value
    int progvl, //  item length
    int ftype, //  f90 internal data type number
    int scale, //  scale
    IntPtr indp, //  address of f90 indicator
    [MarshalAs(UnmanagedType.LPStr)] string fmt, //  format string
    int fmtl, //  l(fmt)
    int fmtt
  ); //  format type

  public delegate int _obndrn(IntPtr cursor, //  OCI cursor number
    int sqlvn, //  its value number
    IntPtr progv, //  item value
    int progvl, //  item length
    int ftype, //  f90 internal data type number
    int scale, //  scale
    IntPtr indp, //  address of f90 indicator
    [MarshalAs(UnmanagedType.LPStr)] string fmt, //  format string
    int fmtl, //  l(fmt)
    int fmtt
  ); //  format type

  /// <summary>
  /// This binds by name with no array or return-code arguments.
  /// </summary>
  public delegate int BindRvDelegate(IntPtr cursor, //  OCI cursor number
    [MarshalAs(UnmanagedType.LPStr)] string sqlvar, //  name of variable
    int sqlvl, //  its length
    IntPtr progv, //  item value
    int progvl, //  item length
    int ftype, //  f90 internal data type number
    int scale, //  scale
    IntPtr indp, //  address of f90 indicator
    IntPtr fmt, //  format string
    int fmtl, //  l(fmt)
    int fmtt
  ); //  format type

  public delegate int _obndrv(IntPtr cursor, //  OCI cursor number
    [MarshalAs(UnmanagedType.LPStr)] string sqlvar, //  name of variable
    int sqlvl, //  its length
    IntPtr progv, //  item value
    int progvl, //  item length
    int ftype, //  f90 internal data type number
    int scale, //  scale
    IntPtr indp, //  address of f90 indicator
    IntPtr fmt, //  format string
    int fmtl, //  l(fmt)
    int fmtt
  ); //  format type

  /// <summary>
  /// This interrupts the call that is running on the given logon data area.
  /// </summary>
  public delegate int BreakDelegate(IntPtr lda);
  public delegate int _obreak(IntPtr lda);

  public delegate int CancelDelegate(IntPtr cursor);
  public delegate int _ocan(IntPtr cursor);

  public delegate int CloseDelegate(IntPtr cursor);
  public delegate int _oclose(IntPtr cursor);

  /// <summary>
  /// AutoCommitOff, Commit and AutoCommitOn all act on the whole logon data area, not on one
  /// cursor.
  /// </summary>
  public delegate int AutoCommitOffDelegate(IntPtr lda);
  public delegate int _ocof(IntPtr lda);

  public delegate int CommitDelegate(IntPtr lda);
  public delegate int _ocom(IntPtr lda);

  public delegate int AutoCommitOnDelegate(IntPtr lda);
  public delegate int _ocon(IntPtr lda);

  /// <summary>
  /// Positions count from 1 in select-list order.
  /// </summary>
  public delegate int DefineDelegate(IntPtr cursor, //  cursor(aka stream) number
    int pos, //  relative position
    IntPtr buf, //  pointer to buffer
    int bufl, //  its length
    int ftype, //  f90 internal type number
    int scale, //  scale
    IntPtr indp, //  address of indicator
    IntPtr fmt, //  format string
    int fmtl, //  its length
    int fmtt, //  format type
    IntPtr rlen, //  length of value fetched
    IntPtr rcode
  ); //  return code of column fetched

  public delegate int _odefin(IntPtr cursor, //  cursor(aka stream) number
    int pos, //  relative position
    IntPtr buf, //  pointer to buffer
    int bufl, //  its length
    int ftype, //  f90 internal type number
    int scale, //  scale
    IntPtr indp, //  address of indicator
    IntPtr fmt, //  format string
    int fmtl, //  its length
    int fmtt, //  format type
    IntPtr rlen, //  length of value fetched
    IntPtr rcode
  ); //  return code of column fetched 

  /// <summary>
  /// This has the same fields as odefin, plus the four strides that allow fetching into arrays of
  /// records.
  /// </summary>
  public delegate int DefinePsDelegate(IntPtr cursor, //  OCI cursor number
    byte opcode, //  operation code(bind is always 32)
    int pos, //  relative position
    IntPtr bufctx, //  pointer to buffer
    int bufl, //  its length
    int ftype, //  f90 internal data type
    int scale, //  scale
    IntPtr indp, //  address of indicator
    IntPtr fmt, //  format string
    int fmtl, //  its length
    int fmtt, //  format type
    IntPtr rlen, //  length of value fetched
    IntPtr rcode, //  return code of column fetched
    int pv_skip, //  skip parameter for progv (in bytes)
    int ind_skip, //  skip parameter for indp(in bytes)
    int alen_skip, //  skip parameter for rlen (in bytes)
    int rc_skip
  ); //  skip parameter for rcode (in bytes)

  public delegate int _odefinps(IntPtr cursor, //  OCI cursor number
    byte opcode, //  operation code(bind is always 32)
    int pos, //  relative position
    IntPtr bufctx, //  pointer to buffer
    int bufl, //  its length
    int ftype, //  f90 internal data type
    int scale, //  scale
    IntPtr indp, //  address of indicator
    IntPtr fmt, //  format string
    int fmtl, //  its length
    int fmtt, //  format type
    IntPtr rlen, //  length of value fetched
    IntPtr rcode, //  return code of column fetched
    int pv_skip, //  skip parameter for progv (in bytes)
    int ind_skip, //  skip parameter for indp(in bytes)
    int alen_skip, //  skip parameter for rlen (in bytes)
    int rc_skip
  ); //  skip parameter for rcode (in bytes)

  /// <summary>
  /// Position counts from 1. cbufl carries the buffer size in and the name length out, so reset it
  /// before each call.
  /// </summary>
  public delegate int DescribeDelegate(IntPtr cursor, //  cursor(aka stream) number
    int pos, //  relative position
    ref int dbsize, //  size in Oracle
    ref short dbtype, //  type in Oracle
    IntPtr cbuf, //  name of column
    ref int cbufl, //  and its length
    ref int dsize, //  display size (length)
    ref short prec, //  precision if NUMBER type
    ref short scale, //  scale if NUMBER type
    ref short nullok
  ); //  whether column is NULLABLE(0 if is not)

  public delegate int _odescr(IntPtr cursor, //  cursor(aka stream) number
    int pos, //  relative position
    ref int dbsize, //  size in Oracle
    ref short dbtype, //  type in Oracle
    IntPtr cbuf, //  name of column
    ref int cbufl, //  and its length
    ref int dsize, //  display size (length)
    ref short prec, //  precision if NUMBER type
    ref short scale, //  scale if NUMBER type
    ref short nullok
  ); //  whether column is NULLABLE(0 if is not)

  /// <summary>
  /// On input arrsiz is the capacity of each output array, and on return it is the number of
  /// entries filled. Every IntPtr array must hold at least arrsiz elements of its native type.
  /// </summary>
  public delegate int DescribeProcDelegate(IntPtr lda, string objnam, uint onlen, IntPtr rsv1, uint rsv1ln, IntPtr rsv2, uint rsv2ln,
    IntPtr ovrld, IntPtr pos, IntPtr level, IntPtr argnam, IntPtr arnlen, IntPtr dtype, IntPtr defsup,
    IntPtr mode, IntPtr dtsiz, IntPtr prec, IntPtr scale, IntPtr radix, IntPtr spare, ref uint arrsiz);
  public delegate int _odessp(IntPtr lda, string objnam, uint onlen, IntPtr rsv1, uint rsv1ln, IntPtr rsv2, uint rsv2ln,
    IntPtr ovrld, IntPtr pos, IntPtr level, IntPtr argnam, IntPtr arnlen, IntPtr dtype, IntPtr defsup,
    IntPtr mode, IntPtr dtsiz, IntPtr prec, IntPtr scale, IntPtr radix, IntPtr spare, ref uint arrsiz);

  /// <summary>
  /// bufsiz limits how much of the message is written into buf.
  /// </summary>
  public delegate int ErrorHandlerDelegate(IntPtr lda,    // logon data area
    short rcode,  // internal error code 
    IntPtr buf,  // user space buffer
    int bufsiz  // length of user buffer, bytes
  ); // length of msg, bytes 
  public delegate int _oerhms(IntPtr lda,    // logon data area
    short rcode,  // internal error code 
    IntPtr buf,  // user space buffer
    int bufsiz  // length of user buffer, bytes
  ); // length of msg, bytes 

  public delegate int ErrorMessageDelegate(short rcode,     // error code
    [MarshalAs(UnmanagedType.LPStr)] System.Text.StringBuilder buf ); // user buffer
  public delegate int _oermsg(short                rcode,     /* error code */
                              [MarshalAs(UnmanagedType.LPStr)] System.Text.StringBuilder buf ); /* user buffer */

  public delegate int ExecuteDelegate(IntPtr cursor);
  public delegate int _oexec(IntPtr cursor);

  /// <summary>
  /// This executes and fetches up to nrows in one call. A nonzero cancel closes the cursor
  /// afterwards, and a nonzero exact makes it an error if the row count differs from nrows.
  /// </summary>
  public delegate int ExecFetchDelegate(IntPtr cursor, uint nrows, int cancel, int exact);
  public delegate int _oexfet(IntPtr cursor, uint nrows, int cancel, int exact);

  /// <summary>
  /// This runs the statement iters times, starting at row rowoff of the bind arrays.
  /// </summary>
  public delegate int ExecNDelegate(IntPtr cursor, int iters, int rowoff);
  public delegate int _oexn(IntPtr cursor, int iters, int rowoff);

  /// <summary>
  /// nrows is how many rows one call fetches into the defined arrays.
  /// </summary>
  public delegate int FetchRowsDelegate(IntPtr cursor, int nrows);
  public delegate int _ofen(IntPtr cursor, int nrows);

  public delegate int FetchDelegate(IntPtr cursor);
  public delegate int _ofetch(IntPtr cursor);

  /// <summary>
  /// To read a long value in chunks, advance offset by the byte count returned through retl on each
  /// call.
  /// </summary>
  public delegate int FetchLongDelegate(IntPtr cursor,     /* cursor number */
    int pos,      /* starting po */
    IntPtr buf,      /* char buffer to receive the long value */
    int bufl,     /* no. of bytes wanted */
    int dtype,      /* data type of the long column */
    IntPtr retl,     /* no. of bytes retreived */
    int offset  /* offset into long toread from */
  );
  public delegate int _oflng(IntPtr cursor,   /* cursor number */
    int pos,    /* starting position */
    IntPtr buf,    /* char buffer to receive the long value */
    int bufl,   /* no. of bytes wanted */
    int dtype,    /* data type of the long column */
    IntPtr retl,   /* no. of bytes retreived */
    int offset  /* offset into long toread from */
  );

  /// <summary>
  /// This reports which bind or define needs its next piece during piecewise transfer; SetPieceInfo
  /// then supplies that piece.
  /// </summary>
  public delegate int GetPieceInfoDelegate(IntPtr cursor,
    ref byte piecep,
    ref IntPtr ctxpp,
    ref uint iterp,
    ref uint indexp);
  public delegate int _ogetpi(IntPtr cursor,
    ref byte piecep,
    ref IntPtr ctxpp,
    ref uint iterp,
    ref uint indexp);

  public delegate int GetFieldDescriptorDelegate(IntPtr lda, IntPtr fdp);
  public delegate int _ognfd(IntPtr lda, IntPtr fdp);

  /// <summary>
  /// Each string is followed by its length. A length of -1 means the string is null-terminated.
  /// </summary>
  public delegate int LogonDelegate(IntPtr lda, IntPtr hda, string uid, int uidl, string pswd, int pswdl, string conn,
    int connl, uint mode);
  public delegate int _olog(IntPtr lda, IntPtr hda, string uid, int uidl, string pswd, int pswdl, string conn,
    int connl, uint mode);

  public delegate int LogoffDelegate(IntPtr lda);
  public delegate int _ologof(IntPtr lda);

  /// <summary>
  /// These set, clear and test non-blocking mode on the logon data area.
  /// </summary>
  public delegate int BitClearDelegate(IntPtr lda);
  public delegate int _onbclr(IntPtr lda);

  public delegate int BitSetDelegate(IntPtr lda);
  public delegate int _onbset(IntPtr lda);

  public delegate int BitTestDelegate(IntPtr lda);
  public delegate int _onbtst(IntPtr lda);

  /// <summary>
  /// arsize and the dbn/uid pair are passed straight through to the native call.
  /// </summary>
  public delegate int OpenDelegate(IntPtr cursor, IntPtr lda, IntPtr dbn, int dbnl, int arsize, IntPtr uid, int uidl);
  public delegate int _oopen(IntPtr cursor, IntPtr lda, IntPtr dbn, int dbnl, int arsize, IntPtr uid, int uidl);

  public delegate int OptionDelegate(IntPtr cursor, int rbopt, int waitopt);
  public delegate int _oopt(IntPtr cursor, int rbopt, int waitopt);

  /// <summary>
  /// A nonzero defflg defers the parse until execute. lngflg selects the language version rules.
  /// </summary>
  public delegate int ParseDelegate(IntPtr cursor, string sqlstm, int sqllen, int defflg, uint lngflg);
  public delegate int _oparse(IntPtr cursor, string sqlstm, int sqllen, int defflg, uint lngflg);

  /// <summary>
  /// This initialises the older interface, and the mode chooses threaded or single-threaded
  /// operation. It is meant to be called before the other calls in this group.
  /// </summary>
  public delegate int InitDelegate(uint mode);
  public delegate int _opinit(uint mode);

  public delegate int RollbackDelegate(IntPtr lda);
  public delegate int _orol(IntPtr lda);

  public delegate int SetPieceInfoDelegate(IntPtr cursor, byte piece, IntPtr bufp, ref uint lenp);
  public delegate int _osetpi(IntPtr cursor, byte piece, IntPtr bufp, ref uint lenp);

  /// <summary>
  /// This obtains a logon data area for a connection opened by precompiled code, chosen by name.
  /// </summary>
  public delegate void SqlLd2Delegate(IntPtr lda, string cname, IntPtr cnlen);
  public delegate void _sqlld2(IntPtr lda, string cname, IntPtr cnlen);

  public delegate void SqlLdaDelegate(IntPtr lda);
  public delegate void _sqllda(IntPtr lda);
  #endregion

  #region Enum definitions

  /// <summary>
  /// The members get implicit ordinals from 0. Each enum here matches its pair member for member,
  /// so values convert by cast, and the order must stay the same in both.
  /// </summary>
  public enum _TDPErrorAction : byte
  {
    _dpAbort,
    _dpFail,
    _dpIgnore
  }

  public enum DpErrorActionValue : byte
  {
    _dpAbort,
    _dpFail,
    _dpIgnore
  }

  public enum _TSequenceMode : byte
  {
    _smInsert,
    _smPost
  }

  public enum SequenceModeValue : byte
  {
    _smInsert,
    _smPost
  }

  public enum _TEventType : byte
  {
    _etAlert,
    _etPipe
  }

  public enum EventTypeValue : byte
  {
    _etAlert,
    _etPipe
  }

  #endregion

  #region event definitions

  /// <summary>
  /// Action is passed by ref so the handler can choose how the load continues. Col and Row locate
  /// the value that failed.
  /// </summary>
  [SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate")]
  public delegate void _TDPErrorEvent(Exception E, int Col, int Row, ref _TDPErrorAction Action);

  [SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate")]
  public delegate void DpErrorEventValueDelegate(Exception E, int Col, int Row, ref DpErrorActionValue Action);

  #endregion
}
