/*
 * Declares managed entry points into the native Oracle Call Interface client library (oci.dll) and
 * two companion DLLs, so the rest of the provider can call them as static C# methods. Every
 * declaration binds one exported C function with the cdecl convention and ANSI string marshaling.
 * Most return an int status that the caller must check; a few return the result value itself. Two
 * API generations sit side by side: older calls that work on raw LDA, HDA and cursor memory areas,
 * and handle-based calls on environment, error, service and statement handles, with a pair of
 * calls that converts between them. No state is kept here, so every handle, buffer and callback
 * pointer belongs to the caller, who must also keep the library's order of allocate, use and free.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using CRTypes = Devart.Dac.Units.CRTypes;
using Devart.Dac;
using Elrevia.Delphi;

namespace Devart.Odac.Units
{
/// <summary>
/// Holds only static extern declarations and has no state. Each method binds lazily: the named DLL
/// is loaded on the first call into it, and an export missing from the installed client library
/// raises EntryPointNotFoundException only when that particular method is first invoked, not when
/// the class is touched. SetLastError on every import makes Marshal.GetLastWin32Error meaningful
/// right after a call, but database errors arrive through the returned status and the error handle
/// or LDA, not through the OS error slot.
/// </summary>
public sealed class OraCallCLR
{
/// <summary>
/// Binds a named placeholder to arrays laid out as structs. The four skip values are byte strides
/// between consecutive rows of the value, indicator, length and return-code arrays. With rows
/// packed as 24-byte records, pv_skip is 24 and the value for row 3 is read at pvctx + 72. maxsiz
/// and cursiz only matter for PL/SQL table binds: capacity going in, element count through the
/// pointer. A null sqlvar marshals as a null pointer, so sqlvl must agree with it.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="obindps", CallingConvention = CallingConvention.Cdecl)]
public static extern int obindps(System.IntPtr cursor, byte opcode, [In, Optional, MarshalAs(UnmanagedType.LPStr)] string sqlvar, int sqlvl, System.IntPtr pvctx, int progvl, int ftype, int scale, System.IntPtr indp, System.IntPtr alen, System.IntPtr arcode, int pv_skip, int ind_skip, int alen_skip, int rc_skip, uint maxsiz, System.IntPtr cursiz, System.IntPtr fmt, int fmtl, int fmtt);

/// <summary>
/// Interrupts the call currently running on the connection whose LDA is given. The thread that
/// issued the call is blocked inside it, so obreak has to come from another thread, or from a
/// non-blocking connection between polls.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="obreak", CallingConvention = CallingConvention.Cdecl)]
public static extern int obreak(System.IntPtr lda);

/// <summary>
/// Cancels the pending query on the cursor and releases its fetch state; the cursor stays open and
/// can be parsed again.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="ocan", CallingConvention = CallingConvention.Cdecl)]
public static extern int ocan(System.IntPtr cursor);

/// <summary>
/// Closes the cursor inside the native library. The cursor data area itself is caller-owned memory
/// and should only be released after this call returns.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="oclose", CallingConvention = CallingConvention.Cdecl)]
public static extern int oclose(System.IntPtr cursor);

/// <summary>
/// Turns autocommit off for the connection. Together with ocon it toggles a per-connection mode,
/// and ocom and orol then end the transaction explicitly.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="ocof", CallingConvention = CallingConvention.Cdecl)]
public static extern int ocof(System.IntPtr lda);

/// <summary>
/// Commits the current transaction on the connection identified by the LDA.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="ocom", CallingConvention = CallingConvention.Cdecl)]
public static extern int ocom(System.IntPtr lda);

/// <summary>
/// Turns autocommit on, so each later statement on this LDA commits by itself.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="ocon", CallingConvention = CallingConvention.Cdecl)]
public static extern int ocon(System.IntPtr lda);

/// <summary>
/// Defines an output array for select-list column pos, counted from 1, with per-row byte strides.
/// The skip values work as in obindps. Buffers given here are written on every later fetch, so they
/// must stay at fixed addresses, either unmanaged memory or a pinned handle, until fetching ends.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="odefinps", CallingConvention = CallingConvention.Cdecl)]
public static extern int odefinps(System.IntPtr cursor, byte opcode, int pos, System.IntPtr bufctx, int bufl, int ftype, int scale, System.IntPtr indp, System.IntPtr fmt, int fmtl, int fmtt, System.IntPtr rlen, System.IntPtr rcode, int pv_skip, int ind_skip, int alen_skip, int rc_skip);

/// <summary>
/// Describes the arguments of a stored procedure named by objnam. The IntPtr outputs are parallel
/// arrays of arrsiz entries each. arrsiz is in/out: the array capacity going in, the number of
/// entries filled coming back. With 100-entry arrays and a procedure of 3 arguments, 100 goes in
/// and 3 comes out. onlen is the byte length of the ANSI name.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="odessp", CallingConvention = CallingConvention.Cdecl)]
public static extern int odessp(System.IntPtr lda, string objnam, uint onlen, System.IntPtr rsv1, uint rsv1ln, System.IntPtr rsv2, uint rsv2ln, System.IntPtr ovrld, System.IntPtr pos, System.IntPtr level, System.IntPtr argnam, System.IntPtr arnlen, System.IntPtr dtype, System.IntPtr defsup, System.IntPtr mode, System.IntPtr dtsiz, System.IntPtr prec, System.IntPtr scale, System.IntPtr radix, System.IntPtr spare, ref uint arrsiz);

/// <summary>
/// Describes one select-list column of a parsed cursor, writing size, type, precision, scale and
/// nullability through the refs. cbufl is in/out: the capacity of cbuf on entry, the length of the
/// column name written there on return. Walking the columns means passing pos = 1, 2, ... and
/// stopping at the first nonzero status, which marks the position past the last column.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="odescr", CallingConvention = CallingConvention.Cdecl)]
public static extern int odescr(System.IntPtr cursor, int pos, ref int dbsize, ref short dbtype, System.IntPtr cbuf, ref int cbufl, ref int dsize, ref short prec, ref short scale, ref short nullok);

/// <summary>
/// Copies the message text for return code rcode into buf, writing at most bufsiz bytes, so the
/// buffer never needs to be larger than the size passed.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="oerhms", CallingConvention = CallingConvention.Cdecl)]
public static extern int oerhms(System.IntPtr lda, short rcode, System.IntPtr buf, int bufsiz);

/// <summary>
/// Takes no buffer size, so the StringBuilder's Capacity must already cover the longest message
/// before the call. The marshaler hands native code a buffer of that capacity and copies the ANSI
/// text back into the builder afterwards.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="oermsg", CallingConvention = CallingConvention.Cdecl)]
public static extern int oermsg(short rcode, [MarshalAs(UnmanagedType.LPStr)] System.Text.StringBuilder buf);

/// <summary>
/// Executes the statement already parsed into the cursor, once, using whatever bind variables are
/// attached at that moment.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="oexec", CallingConvention = CallingConvention.Cdecl)]
public static extern int oexec(System.IntPtr cursor);

/// <summary>
/// Executes the cursor and fetches up to nrows rows into the defined arrays in one call, saving a
/// separate ofen round trip. The cancel and exact flags are passed through as ints.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="oexfet", CallingConvention = CallingConvention.Cdecl)]
public static extern int oexfet(System.IntPtr cursor, uint nrows, int cancel, int exact);

/// <summary>
/// Executes the cursor iters times over the bound arrays, starting at array index rowoff. With
/// iters 10 and rowoff 0, elements 0 to 9 are sent; with rowoff 5, elements 5 to 14, so the bound
/// arrays must hold at least rowoff + iters entries.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="oexn", CallingConvention = CallingConvention.Cdecl)]
public static extern int oexn(System.IntPtr cursor, int iters, int rowoff);

/// <summary>
/// Fetches up to nrows rows into the arrays defined on the cursor; the last batch may hold fewer
/// rows than asked for.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="ofen", CallingConvention = CallingConvention.Cdecl)]
public static extern int ofen(System.IntPtr cursor, int nrows);

/// <summary>
/// Fetches one row into the buffers defined on the cursor.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="ofetch", CallingConvention = CallingConvention.Cdecl)]
public static extern int ofetch(System.IntPtr cursor);

/// <summary>
/// Reads part of a LONG or LONG RAW column at position pos, starting offset bytes into the value.
/// retl receives the number of bytes placed in buf. A whole value is read by repeating the call
/// with offset advanced by that count: with bufl 4096, offsets 0, 4096, 8192 and so on, until fewer
/// than bufl bytes come back.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="oflng", CallingConvention = CallingConvention.Cdecl)]
public static extern int oflng(System.IntPtr cursor, int pos, System.IntPtr buf, int bufl, int dtype, System.IntPtr retl, int offset);

/// <summary>
/// After a call reports that more data is needed, tells which piece is wanted and for which bind or
/// define. All four results come back through the refs, with ctxpp holding the context pointer
/// supplied at bind time.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="ogetpi", CallingConvention = CallingConvention.Cdecl)]
public static extern int ogetpi(System.IntPtr cursor, ref byte piecep, ref System.IntPtr ctxpp, ref uint iterp, ref uint indexp);

/// <summary>
/// Sets the cursor's rollback and wait options; both are plain int flags passed through unchanged.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="oopt", CallingConvention = CallingConvention.Cdecl)]
public static extern int oopt(System.IntPtr cursor, int rbopt, int waitopt);

/// <summary>
/// Process-wide initialisation for the older call set. mode selects the threading behaviour, so it
/// belongs before any olog on any thread.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="opinit", CallingConvention = CallingConvention.Cdecl)]
public static extern int opinit(uint mode);

/// <summary>
/// Logs on and fills the caller-allocated LDA and HDA areas, which must stay at fixed addresses for
/// the whole life of the connection. Null strings marshal as null pointers. Each length is the byte
/// count of the ANSI form, which equals string.Length only in a single-byte code page.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="olog", CallingConvention = CallingConvention.Cdecl)]
public static extern int olog(System.IntPtr lda, System.IntPtr hda, [In, Optional, MarshalAs(UnmanagedType.LPStr)] string uid, int uidl, [In, Optional, MarshalAs(UnmanagedType.LPStr)] string pswd, int pswdl, [In, Optional, MarshalAs(UnmanagedType.LPStr)] string conn, int connl, uint mode);

/// <summary>
/// Logs off the connection in the LDA; cursors opened on it must be closed before.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="ologof", CallingConvention = CallingConvention.Cdecl)]
public static extern int ologof(System.IntPtr lda);

/// <summary>
/// Opens a cursor on the logged-on LDA, filling the caller-allocated cursor area. dbn and uid are
/// pointer/length pairs passed through unchanged.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="oopen", CallingConvention = CallingConvention.Cdecl)]
public static extern int oopen(System.IntPtr cursor, System.IntPtr lda, System.IntPtr dbn, int dbnl, int arsize, System.IntPtr uid, int uidl);

/// <summary>
/// Parses sqlstm into the cursor. A nonzero defflg defers the parse until execute, saving a round
/// trip but also delaying parse errors to execute time. lngflg selects language behaviour, and
/// sqllen is the ANSI byte length.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="oparse", CallingConvention = CallingConvention.Cdecl)]
public static extern int oparse(System.IntPtr cursor, [In, Optional, MarshalAs(UnmanagedType.LPStr)] string sqlstm, int sqllen, int defflg, uint lngflg);

/// <summary>
/// Rolls back the current transaction on the connection identified by the LDA.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="orol", CallingConvention = CallingConvention.Cdecl)]
public static extern int orol(System.IntPtr lda);

/// <summary>
/// Supplies the next piece of a piecewise bind or define. lenp is in/out: the bytes offered on
/// entry and the bytes actually taken or written on return.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="osetpi", CallingConvention = CallingConvention.Cdecl)]
public static extern int osetpi(System.IntPtr cursor, byte piece, System.IntPtr bufp, ref uint lenp);

/// <summary>
/// Obtains the LDA for a connection made by precompiled embedded-SQL code. Returning void, it
/// reports failure only through the LDA contents. cname names the connection, and cnlen points at
/// its length.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="sqlld2", CallingConvention = CallingConvention.Cdecl)]
public static extern void sqlld2(System.IntPtr lda, [Optional, MarshalAs(UnmanagedType.LPStr)] string cname, System.IntPtr cnlen);

/// <summary>
/// Same as sqlld2 for the default embedded-SQL connection, which needs no name.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="sqllda", CallingConvention = CallingConvention.Cdecl)]
public static extern void sqllda(System.IntPtr lda);

/// <summary>
/// Switches the connection to non-blocking mode. From then on, calls can return a still-executing
/// status and must be reissued with identical arguments until they finish.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="onbset", CallingConvention = CallingConvention.Cdecl)]
public static extern int onbset(System.IntPtr lda);

/// <summary>
/// Reports through its status whether the connection is currently non-blocking.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="onbtst", CallingConvention = CallingConvention.Cdecl)]
public static extern int onbtst(System.IntPtr lda);

/// <summary>
/// Restores blocking mode on the connection.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="onbclr", CallingConvention = CallingConvention.Cdecl)]
public static extern int onbclr(System.IntPtr lda);

/// <summary>
/// Writes the connection's native file descriptor to the memory fdp points at.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="ognfd", CallingConvention = CallingConvention.Cdecl)]
public static extern int ognfd(System.IntPtr lda, System.IntPtr fdp);

/// <summary>
/// Binds a named placeholder to an array. alen and arcode point at per-element length and
/// return-code arrays, so each element can carry its own length. maxsiz is the array capacity, and
/// cursiz points at the number of elements actually used.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="obndra", CallingConvention = CallingConvention.Cdecl)]
public static extern int obndra(System.IntPtr cursor, [In, Optional, MarshalAs(UnmanagedType.LPStr)] string sqlvar, int sqlvl, System.IntPtr progv, int progvl, int ftype, int scale, System.IntPtr indp, System.IntPtr alen, System.IntPtr arcode, uint maxsiz, System.IntPtr cursiz, System.IntPtr fmt, int fmtl, int fmtt);

/// <summary>
/// Binds by placeholder number instead of name: sqlvn 2 targets :2. fmt is marshaled as an ANSI
/// string, null becomes a null pointer, and fmtl must match its byte length.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="obndrn", CallingConvention = CallingConvention.Cdecl)]
public static extern int obndrn(System.IntPtr cursor, int sqlvn, System.IntPtr progv, int progvl, int ftype, int scale, System.IntPtr indp, [Optional, MarshalAs(UnmanagedType.LPStr)] string fmt, int fmtl, int fmtt);

/// <summary>
/// Binds a single scalar value to a named placeholder. progv must remain valid until the statement
/// stops executing, because the value is read at execute time, not at bind time.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="obndrv", CallingConvention = CallingConvention.Cdecl)]
public static extern int obndrv(System.IntPtr cursor, [In, Optional, MarshalAs(UnmanagedType.LPStr)] string sqlvar, int sqlvl, System.IntPtr progv, int progvl, int ftype, int scale, System.IntPtr indp, System.IntPtr fmt, int fmtl, int fmtt);

/// <summary>
/// Defines the output buffer for select-list column pos, counted from 1. rlen and rcode receive the
/// returned length and column return code on every fetch, so all three buffers must stay at fixed
/// addresses until fetching ends.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="odefin", CallingConvention = CallingConvention.Cdecl)]
public static extern int odefin(System.IntPtr cursor, int pos, System.IntPtr buf, int bufl, int ftype, int scale, System.IntPtr indp, System.IntPtr fmt, int fmtl, int fmtt, System.IntPtr rlen, System.IntPtr rcode);

/// <summary>
/// Shares the OCIAttrGet export with OCIAttrGet2 and differs only in marshaling: here the result
/// slot is a raw pointer, for pointer, handle and text attributes of any width. For text, the slot
/// receives a pointer to the text and sizep its length. sizep may be IntPtr.Zero when the length is
/// not wanted.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCIAttrGet", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCIAttrGet1(IntPtr trgthndlp, uint trghndltyp, IntPtr attributep, IntPtr sizep, uint attrtype, IntPtr errhp);

/// <summary>
/// Passes the result slot as a reference to one int, convenient for 4-byte attributes. The native
/// side writes the attribute's full width at that address, so this overload fits only attributes of
/// four bytes.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCIAttrGet", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCIAttrGet2(IntPtr trgthndlp, uint trghndltyp, ref int attributep, IntPtr sizep, uint attrtype, IntPtr errhp);

/// <summary>
/// Sets an attribute from a raw pointer. For text attributes, the pointer addresses the bytes and
/// size is their byte count. For handle-valued attributes, the handle itself is passed as the
/// pointer.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCIAttrSet", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCIAttrSet1(IntPtr trgthndlp, uint trghndltyp, IntPtr attributep, uint size, uint attrtype, IntPtr errhp);

/// <summary>
/// Sets a 4-byte attribute directly from an int, passed by reference; size describes the width of
/// that value.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCIAttrSet", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCIAttrSet2(IntPtr trgthndlp, uint trghndltyp, ref int attributep, uint size, uint attrtype, IntPtr errhp);

/// <summary>
/// Declares byte strides between rows for a bind that already exists, so bound arrays can be
/// interleaved inside records. A stride of 0 means the separate arrays are tightly packed.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCIBindArrayOfStruct", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCIBindArrayOfStruct(IntPtr bindp, IntPtr errhp, uint pvskip, uint indskip, uint alskip, uint rcskip);

/// <summary>
/// Binds by placeholder name, taking the name as raw bytes with a byte length so the caller
/// controls its encoding. bindpp receives the bind handle through the ref. Value, indicator, length
/// and return-code buffers must stay at fixed addresses until execution ends. maxarr_len and
/// curelep matter only for PL/SQL array binds.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCIBindByName", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCIBindByName(IntPtr stmtp, ref IntPtr bindpp, IntPtr errhp, IntPtr placeholder, int placeh_len, IntPtr valuep, int value_sz, UInt16 dty, IntPtr indp, IntPtr alenp, IntPtr rcodep, uint maxarr_len, IntPtr curelep, uint mode);

/// <summary>
/// Same as OCIBindByName but selects the placeholder by 1-based position, so position 1 is the
/// first placeholder in statement text order.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCIBindByPos", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCIBindByPos(IntPtr stmtp, ref IntPtr bindpp, IntPtr errhp, uint position, IntPtr valuep, int value_sz, UInt16 dty, IntPtr indp, IntPtr alenp, IntPtr rcodep, uint maxarr_len, IntPtr curelep, uint mode);

/// <summary>
/// Registers callback pointers that supply input and receive output at execute time. They must come
/// from Marshal.GetFunctionPointerForDelegate, and the delegates must stay referenced until
/// execution ends, or the collector can free the thunk native code is about to call.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCIBindDynamic", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCIBindDynamic(IntPtr bindp, IntPtr errhp, IntPtr ictxp, IntPtr icbfp, IntPtr octxp, IntPtr ocbfp);

/// <summary>
/// Attaches object-type information to an existing bind. otype is the type descriptor, and pgvpp
/// and indpp point at pointers to the object instance and its null structure.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCIBindObject", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCIBindObject(IntPtr bindp, IntPtr errhp, [MarshalAs(UnmanagedType.SysInt), In] IntPtr otype, IntPtr pgvpp, IntPtr pvszsp, IntPtr indpp, IntPtr indszp);

/// <summary>
/// Requests that the call running on the given service or server handle be aborted. In non-blocking
/// mode it is followed by OCIReset to bring the connection back in step.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCIBreak", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCIBreak(IntPtr hndlp, IntPtr errhp);

/// <summary>
/// Per-row byte strides for a define, the define-side counterpart of OCIBindArrayOfStruct.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCIDefineArrayOfStruct", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCIDefineArrayOfStruct(IntPtr defnp, IntPtr errhp, uint pvskip, uint indskip, uint rlskip, uint rcskip);

/// <summary>
/// Defines the output buffer for a 1-based select-list position and writes the new define handle
/// through defnpp. rlenp and rcodep receive per-row length and code, and all buffers must stay
/// fixed until the last fetch.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCIDefineByPos", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCIDefineByPos(IntPtr stmtp, ref IntPtr defnpp, IntPtr errhp, uint position, IntPtr valuep, int value_sz, UInt16 dty, IntPtr indp, IntPtr rlenp, IntPtr rcodep, uint mode);

/// <summary>
/// Registers an output callback for a define; the same keep-alive rule as OCIBindDynamic applies to
/// its function pointer.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCIDefineDynamic", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCIDefineDynamic(IntPtr defnp, IntPtr errhp, IntPtr octxp, IntPtr ocbfp);

/// <summary>
/// Attaches object-type information to a define so fetched rows materialise as object instances,
/// pointer-to-pointer as in OCIBindObject.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCIDefineObject", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCIDefineObject(IntPtr defnp, IntPtr errhp, [MarshalAs(UnmanagedType.SysInt), In] IntPtr otype, IntPtr pgvpp, IntPtr pvszsp, IntPtr indpp, IntPtr indszp);

/// <summary>
/// Describes a schema object by name or by reference; objptr_typ says which form objptr holds. The
/// describe handle dschp is allocated beforehand, and its results are read afterwards through
/// OCIAttrGet and OCIParamGet.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCIDescribeAny", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCIDescribeAny(IntPtr svchp, IntPtr errhp, IntPtr objptr, uint objnm_len, byte objptr_typ, byte info_level, byte objtyp, IntPtr dschp);

/// <summary>
/// Allocates a descriptor of type dtype under parent handle parenth and writes it through descpp.
/// It must later be released with OCIDescriptorFree using the same dtype.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCIDescriptorAlloc", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCIDescriptorAlloc(IntPtr parenth, ref IntPtr descpp, uint dtype, uint xtramem_sz, IntPtr usrmempp);

/// <summary>
/// Frees a descriptor. dtype must match the value used at allocation.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCIDescriptorFree", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCIDescriptorFree(IntPtr descp, uint dtype);

/// <summary>
/// Creates an environment handle after OCIInitialize has run, writing it through envhpp;
/// OCIEnvCreate does both steps in one call.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCIEnvInit", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCIEnvInit(ref IntPtr envhpp, uint mode, uint xtramemsz, IntPtr usrmempp);

/// <summary>
/// Reads one diagnostic record from an error or environment handle; htype says which. recordno
/// counts from 1, so collecting every message means calling with 1, 2, ... until the status stops
/// being success. The code arrives in errcodep, and at most bufsiz bytes of text land in bufp.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCIErrorGet", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCIErrorGet(IntPtr hndlp, uint recordno, IntPtr sqlstate, ref int errcodep, IntPtr bufp, uint bufsiz, uint htype);

/// <summary>
/// Allocates a handle of type htype under a parent, usually the environment, and writes it through
/// hndlpp. Freeing the parent frees its children too, so child handles must not be freed
/// afterwards.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCIHandleAlloc", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCIHandleAlloc(IntPtr parenth, ref IntPtr hndlpp, uint htype, uint xtramem_sz, IntPtr usrmempp);

/// <summary>
/// Frees a handle; htype must match its allocated type.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCIHandleFree", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCIHandleFree(IntPtr hndlp, uint htype);

/// <summary>
/// Process-wide initialisation for the handle-based calls, required before OCIEnvInit. Passing
/// IntPtr.Zero for the three allocator callbacks keeps the library's own memory functions.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCIInitialize", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCIInitialize(uint mode, IntPtr ctxp, IntPtr malocfp, IntPtr ralocfp, IntPtr mfreefp);

/// <summary>
/// Builds a service context for a connection made through the older LDA calls and writes it through
/// svchpp, so handle-based calls can run on that connection.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCILdaToSvcCtx", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCILdaToSvcCtx(ref IntPtr svchpp, IntPtr errhp, IntPtr ldap);

/// <summary>
/// Fetches the parameter descriptor at 1-based position pos from a statement or describe handle.
/// For a statement with four columns, positions 1 to 4 are valid.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCIParamGet", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCIParamGet(IntPtr hndlp, uint htype, IntPtr errhp, ref IntPtr parmdpp, uint pos);

/// <summary>
/// Changes a user's password on a service context. The names and passwords are raw byte pointers
/// with explicit byte lengths rather than marshaled strings.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCIPasswordChange", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCIPasswordChange(IntPtr svchp, IntPtr errhp, [MarshalAs(UnmanagedType.SysInt), In] IntPtr user_name, uint usernm_len, [MarshalAs(UnmanagedType.SysInt), In] IntPtr opasswd, uint opasswd_len, [MarshalAs(UnmanagedType.SysInt), In] IntPtr npasswd, int npasswd_len, uint mode);

/// <summary>
/// Resets the connection after an interrupted non-blocking call, bringing client and server back in
/// step before the next call.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCIReset", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCIReset(IntPtr hndlp, IntPtr errhp);

/// <summary>
/// Attaches the server handle to the database named by dblink, a byte pointer with byte length.
/// This only opens the network path; a session still has to begin.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCIServerAttach", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCIServerAttach(IntPtr srvhp, IntPtr errhp, IntPtr dblink, int dblink_len, uint mode);

/// <summary>
/// Detaches the server handle; sessions on it should already have ended.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCIServerDetach", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCIServerDetach(IntPtr srvhp, IntPtr errhp, uint mode);

/// <summary>
/// Writes the server version banner into bufp, at most bufsz bytes. hndltype tells whether hndlp is
/// a server or a service context handle.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCIServerVersion", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCIServerVersion(IntPtr hndlp, IntPtr errhp, IntPtr bufp, uint bufsz, byte hndltype);

/// <summary>
/// Starts a user session on the service context. The session handle usrhp must already carry the
/// credentials set through OCIAttrSet, and credt chooses how they are checked.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCISessionBegin", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCISessionBegin(IntPtr svchp, IntPtr errhp, IntPtr usrhp, uint credt, uint mode);

/// <summary>
/// Ends the session started with OCISessionBegin on the same service and session handles.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCISessionEnd", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCISessionEnd(IntPtr svchp, IntPtr errhp, IntPtr usrhp, uint mode);

/// <summary>
/// Takes a session from a pool or creates a stand-alone one, writing the service context through
/// svchp. found reports through the ref whether a session matching tagInfo was returned, and
/// retTagInfo and its length describe the tag actually received.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCISessionGet", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCISessionGet(IntPtr envhp, IntPtr errhp, ref IntPtr svchp, IntPtr authhp, IntPtr poolName, uint poolName_len, IntPtr tagInfo, uint tagInfo_len, ref IntPtr retTagInfo, ref uint retTagInfo_len, ref LongBool found, uint mode);

/// <summary>
/// Returns a session obtained from OCISessionGet; tag and mode decide how it is kept for reuse.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCISessionRelease", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCISessionRelease(IntPtr svchp, IntPtr errhp, IntPtr tag, uint tag_len, uint mode);

/// <summary>
/// Creates a session pool and writes its generated name and length back through poolName and
/// poolNameLen; that name is what OCISessionGet later receives. With sessMin 2, sessMax 10 and
/// sessIncr 2, the pool opens 2 sessions and grows 2 at a time up to 10.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCISessionPoolCreate", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCISessionPoolCreate(IntPtr envhp, IntPtr errhp, IntPtr spoolhp, ref IntPtr poolName, ref uint poolNameLen, IntPtr connStr, uint connStrLen, uint sessMin, uint sessMax, uint sessIncr, IntPtr userid, uint useridLen, IntPtr password, uint passwordLen, uint mode);

/// <summary>
/// Destroys the pool; sessions taken from it must be released before this call.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCISessionPoolDestroy", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCISessionPoolDestroy(IntPtr spoolhp, IntPtr errhp, uint mode);

/// <summary>
/// Starts or resumes a transaction on the service context. timeout is a 16-bit count of seconds,
/// marshaled as U2.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCITransStart", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCITransStart(IntPtr svchp, IntPtr errhp, [MarshalAs(UnmanagedType.U2), In] ushort timeout, uint flags);

/// <summary>
/// Rolls back the current transaction on the service context.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCITransRollback", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCITransRollback(IntPtr svchp, IntPtr errhp, uint flags);

/// <summary>
/// Commits the current transaction; flags select one-phase or two-phase handling.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCITransCommit", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCITransCommit(IntPtr svchp, IntPtr errhp, uint flags);

/// <summary>
/// Detaches the current global transaction from the service context so it can be resumed later.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCITransDetach", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCITransDetach(IntPtr svchp, IntPtr errhp, uint flags);

/// <summary>
/// First phase of a two-phase commit: prepares the transaction so a later OCITransCommit can finish
/// it.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCITransPrepare", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCITransPrepare(IntPtr svchp, IntPtr errhp, uint flags);

/// <summary>
/// Tells the server to forget a heuristically completed global transaction.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCITransForget", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCITransForget(IntPtr svchp, IntPtr errhp, uint flags);

/// <summary>
/// Executes the prepared statement on the service context. For a query, iters 0 just executes and
/// leaves rows for later fetch calls. For DML, iters is the number of bound array rows to process
/// starting at rowoff: iters 50 with rowoff 100 sends rows 100 to 149. snap_in and snap_out may be
/// IntPtr.Zero.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCIStmtExecute", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCIStmtExecute(IntPtr svchp, IntPtr stmtp, IntPtr errhp, uint iters, uint rowoff, IntPtr snap_in, IntPtr snap_out, uint mode);

/// <summary>
/// Fetches up to nrows rows into the define buffers. A status meaning no data marks the end, though
/// the final batch may already hold rows.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCIStmtFetch", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCIStmtFetch(IntPtr stmtp, IntPtr errhp, uint nrows, [MarshalAs(UnmanagedType.U2), In] ushort orientation, uint mode);

/// <summary>
/// After a need-data status, tells which bind or define wants the next piece and whether it is
/// input or output. The handle comes back through hndlpp, and the rest are written through
/// pointers.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCIStmtGetPieceInfo", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCIStmtGetPieceInfo(IntPtr stmtp, IntPtr errhp, ref IntPtr hndlpp, IntPtr htypep, IntPtr in_outp, IntPtr iterp, IntPtr idxp, IntPtr piecep);

/// <summary>
/// Prepares statement text given as bytes with a byte length on a statement handle allocated
/// earlier; the caller chooses the encoding of those bytes.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCIStmtPrepare", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCIStmtPrepare(IntPtr stmtp, IntPtr errhp, IntPtr stmt, uint stmt_len, uint language, uint mode);

/// <summary>
/// Prepares a statement through the statement cache, allocating the handle and writing it through
/// stmtp. key can look up a previously tagged statement. A handle obtained here must be returned
/// with OCIStmtRelease, not freed as an ordinary handle.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCIStmtPrepare2", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCIStmtPrepare2(IntPtr svchp, ref IntPtr stmtp, IntPtr errhp, IntPtr stmt, uint stmt_len, IntPtr key, uint key_len, uint language, uint mode);

/// <summary>
/// Returns a statement from OCIStmtPrepare2 to the cache, optionally tagging it with key so a later
/// prepare can find it.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCIStmtRelease", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCIStmtRelease(IntPtr stmtp, IntPtr errhp, IntPtr key, uint key_len, uint mode);

/// <summary>
/// Answers OCIStmtGetPieceInfo: gives the buffer, length pointer and piece kind for the bind or
/// define named by hndlp and htype.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCIStmtSetPieceInfo", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCIStmtSetPieceInfo(IntPtr hndlp, uint htype, IntPtr errhp, [MarshalAs(UnmanagedType.SysInt), In] IntPtr bufp, IntPtr alenp, byte piece, [MarshalAs(UnmanagedType.SysInt), In] IntPtr indp, IntPtr rcodep);

/// <summary>
/// Writes an LDA for a handle-based connection into the caller's ldap buffer, the reverse of
/// OCILdaToSvcCtx, so older calls can run on it.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCISvcCtxToLda", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCISvcCtxToLda(IntPtr srvhp, IntPtr errhp, IntPtr ldap);

/// <summary>
/// Appends the whole source LOB to the end of the destination LOB.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCILobAppend", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCILobAppend(IntPtr svchp, IntPtr errhp, IntPtr dst_locp, IntPtr src_locp);

/// <summary>
/// Copies a LOB locator into the locator that dst_locpp addresses, which may receive a newly
/// allocated locator.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCILobAssign", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCILobAssign(IntPtr envhp, IntPtr errhp, [MarshalAs(UnmanagedType.SysInt), In] IntPtr src_locp, ref IntPtr dst_locpp);

/// <summary>
/// Reports the character set form of a LOB locator through the ref byte.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCILobCharSetForm", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCILobCharSetForm(IntPtr envhp, IntPtr errhp, [MarshalAs(UnmanagedType.SysInt), In] IntPtr locp, ref byte csfrm);

/// <summary>
/// Writes the character set id of a LOB locator into the memory csid points at.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCILobCharSetId", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCILobCharSetId(IntPtr envhp, IntPtr errhp, [MarshalAs(UnmanagedType.SysInt), In] IntPtr locp, IntPtr csid);

/// <summary>
/// Copies amount units from the source LOB to the destination. Both offsets count from 1, so
/// copying the first 100 units sets src_offset and dst_offset to 1.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCILobCopy", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCILobCopy(IntPtr svchp, IntPtr errhp, IntPtr dst_locp, IntPtr src_locp, uint amount, uint dst_offset, uint src_offset);

/// <summary>
/// Opens a LOB in the given mode so several later operations share one open and close.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCILobOpen", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCILobOpen(IntPtr svchp, IntPtr errhp, IntPtr locp, byte mode);

/// <summary>
/// Closes a LOB opened with OCILobOpen.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCILobClose", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCILobClose(IntPtr svchp, IntPtr errhp, IntPtr locp);

/// <summary>
/// Writes through the ref whether the LOB is currently open.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCILobIsOpen", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCILobIsOpen(IntPtr svchp, IntPtr errhp, IntPtr locp, ref LongBool flag);

/// <summary>
/// Creates a temporary LOB in an already allocated locator. csid and csfrm set its character set,
/// lobtype its kind, cache whether it is cached, and duration how long it lives. It has to be freed
/// with OCILobFreeTemporary.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCILobCreateTemporary", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCILobCreateTemporary(IntPtr svchp, IntPtr errhp, IntPtr locp, ushort csid, byte csfrm, byte lobtype, int cache, [MarshalAs(UnmanagedType.U2), In] ushort duration);

/// <summary>
/// Frees a temporary LOB created with OCILobCreateTemporary.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCILobFreeTemporary", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCILobFreeTemporary(IntPtr svchp, IntPtr errhp, IntPtr locp);

/// <summary>
/// Writes through the ref whether the locator refers to a temporary LOB.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCILobIsTemporary", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCILobIsTemporary(IntPtr envhp, IntPtr errhp, IntPtr locp, ref LongBool is_temporary);

/// <summary>
/// Turns off client-side buffering for the LOB.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCILobDisableBuffering", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCILobDisableBuffering(IntPtr svchp, IntPtr errhp, IntPtr locp);

/// <summary>
/// Turns on client-side buffering, so writes collect locally until OCILobFlushBuffer.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCILobEnableBuffering", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCILobEnableBuffering(IntPtr svchp, IntPtr errhp, IntPtr locp);

/// <summary>
/// Erases part of a LOB from a 1-based offset. amount points at a count that goes in as the amount
/// requested and comes back as the amount actually erased.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCILobErase", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCILobErase(IntPtr svchp, IntPtr errhp, IntPtr locp, IntPtr amount, uint offset);

/// <summary>
/// Closes a file LOB opened with OCILobFileOpen.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCILobFileClose", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCILobFileClose(IntPtr svchp, IntPtr errhp, IntPtr filep);

/// <summary>
/// Writes through the ref whether the file behind the file locator exists.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCILobFileExists", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCILobFileExists(IntPtr svchp, IntPtr errhp, IntPtr filep, ref int flag);

/// <summary>
/// Writes a file LOB's directory alias and file name into caller buffers; both lengths are in/out
/// pointers, capacity in and length out.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCILobFileGetName", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCILobFileGetName(IntPtr envhp, IntPtr errhp, [MarshalAs(UnmanagedType.SysInt), In] IntPtr filep, IntPtr dir_alias, IntPtr d_length, IntPtr filename, IntPtr f_length);

/// <summary>
/// Writes through the ref whether the file LOB is open.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCILobFileIsOpen", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCILobFileIsOpen(IntPtr svchp, IntPtr errhp, IntPtr filep, ref int flag);

/// <summary>
/// Opens a file LOB, typically before reading it or loading from it.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCILobFileOpen", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCILobFileOpen(IntPtr svchp, IntPtr errhp, IntPtr filep, byte mode);

/// <summary>
/// Points a file locator at a directory alias and file name. filepp is the address of the locator
/// pointer, and both lengths are 16-bit byte counts.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCILobFileSetName", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCILobFileSetName(IntPtr envhp, IntPtr errhp, IntPtr filepp, [MarshalAs(UnmanagedType.SysInt), In] IntPtr dir_alias, [MarshalAs(UnmanagedType.U2), In] ushort d_length, [MarshalAs(UnmanagedType.SysInt), In] IntPtr filename, [MarshalAs(UnmanagedType.U2), In] ushort f_length);

/// <summary>
/// Flushes buffered writes for a LOB with buffering on; flag is passed through unchanged.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCILobFlushBuffer", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCILobFlushBuffer(IntPtr svchp, IntPtr errhp, IntPtr locp, uint flag);

/// <summary>
/// Writes the LOB length through lenp, in characters for character LOBs and in bytes for binary and
/// file LOBs.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCILobGetLength", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCILobGetLength(IntPtr svchp, IntPtr errhp, IntPtr locp, ref uint lenp);

/// <summary>
/// Writes into is_equal whether two locators refer to the same LOB.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCILobIsEqual", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCILobIsEqual(IntPtr envhp, [MarshalAs(UnmanagedType.SysInt), In] IntPtr x, [MarshalAs(UnmanagedType.SysInt), In] IntPtr y, IntPtr is_equal);

/// <summary>
/// Loads amount bytes from a file LOB into an internal LOB. Offsets count from 1, as in OCILobCopy.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCILobLoadFromFile", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCILobLoadFromFile(IntPtr svchp, IntPtr errhp, IntPtr dst_locp, IntPtr src_locp, uint amount, uint dst_offset, uint src_offset);

/// <summary>
/// Writes through the ref whether the locator has been initialised.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCILobLocatorIsInit", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCILobLocatorIsInit(IntPtr envhp, IntPtr errhp, [MarshalAs(UnmanagedType.SysInt), In] IntPtr locp, ref int is_initialized);

/// <summary>
/// Reads from a LOB at a 1-based offset into bufp. amtp is in/out: the amount wanted going in, the
/// amount read coming back. Reading in 4000-unit chunks, the first call uses offset 1 and the next
/// uses 1 plus the amount just returned. Being 32-bit, it cannot address positions beyond the uint
/// range.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCILobRead", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCILobRead(IntPtr svchp, IntPtr errhp, IntPtr locp, ref uint amtp, uint offset, IntPtr bufp, uint bufl, IntPtr ctxp, IntPtr cbfp, [MarshalAs(UnmanagedType.U2), In] ushort csid, byte csfrm);

/// <summary>
/// 64-bit counterpart of OCILobRead. byte_amtp and char_amtp are both in/out, and which of them
/// drives the read depends on whether the LOB holds bytes or characters; piece allows streaming the
/// read in parts.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCILobRead2", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCILobRead2(IntPtr svchp, IntPtr errhp, IntPtr locp, ref long byte_amtp, ref long char_amtp, long offset, IntPtr bufp, long bufl, byte piece, IntPtr ctxp, IntPtr cbfp, [MarshalAs(UnmanagedType.U2), In] ushort csid, byte csfrm);

/// <summary>
/// Cuts the LOB down to newlen units; the length cannot grow this way.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCILobTrim", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCILobTrim(IntPtr svchp, IntPtr errhp, IntPtr locp, uint newlen);

/// <summary>
/// Writes to a LOB at a 1-based offset from bufp. amtp is in/out like OCILobRead. piece lets a long
/// value be sent as a first, next and last piece, all with the same offset.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCILobWrite", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCILobWrite(IntPtr svchp, IntPtr errhp, IntPtr locp, ref uint amtp, uint offset, IntPtr bufp, uint bufl, byte piece, IntPtr ctxp, IntPtr cbfp, [MarshalAs(UnmanagedType.U2), In] ushort csid, byte csfrm);

[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCICacheFlush", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCICacheFlush(IntPtr env, IntPtr err, [MarshalAs(UnmanagedType.SysInt), In] IntPtr svc, IntPtr context, FlushRefGetter get, ref IntPtr @ref);

/// <summary>
/// Frees every object in the object cache for the given service context.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCICacheFree", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCICacheFree(IntPtr env, IntPtr err, [MarshalAs(UnmanagedType.SysInt), In] IntPtr svc);

/// <summary>
/// Refreshes cached objects. option chooses the refresh behaviour, and the get delegate has the
/// same call-duration lifetime as in OCICacheFlush.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCICacheRefresh", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCICacheRefresh(IntPtr env, IntPtr err, [MarshalAs(UnmanagedType.SysInt), In] IntPtr svc, int option, IntPtr context, RefreshRefGetter get, ref IntPtr @ref);

/// <summary>
/// Clears the dirty marks on every object in the cache without flushing them.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCICacheUnmark", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCICacheUnmark(IntPtr env, IntPtr err, [MarshalAs(UnmanagedType.SysInt), In] IntPtr svc);

/// <summary>
/// Unpins every object in the cache for the given service context.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCICacheUnpin", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCICacheUnpin(IntPtr env, IntPtr err, [MarshalAs(UnmanagedType.SysInt), In] IntPtr svc);

/// <summary>
/// Copies an object instance and its null structure into a target instance of the same type tdo.
/// duration sets the target's lifetime, and option is passed through.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCIObjectCopy", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCIObjectCopy(IntPtr env, IntPtr err, [MarshalAs(UnmanagedType.SysInt), In] IntPtr svc, IntPtr source, IntPtr null_source, IntPtr target, IntPtr null_target, IntPtr tdo, [MarshalAs(UnmanagedType.U2), In] ushort duration, byte option);

/// <summary>
/// Writes through the ref whether the object instance exists.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCIObjectExists", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCIObjectExists(IntPtr env, IntPtr err, IntPtr ins, ref int exist);

/// <summary>
/// Writes one dirty object's changes from the cache to the server.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCIObjectFlush", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCIObjectFlush(IntPtr env, IntPtr err, IntPtr pobject);

/// <summary>
/// Frees an object instance; flags choose how dependent memory is handled.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCIObjectFree", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCIObjectFree(IntPtr env, IntPtr err, IntPtr instance, [MarshalAs(UnmanagedType.U2), In] ushort flags);

/// <summary>
/// Reads an attribute of an object instance, located by a list of name pointers with byte lengths
/// and name_count entries. Null status, null structure, value pointer and attribute type are
/// written through the last four pointers.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCIObjectGetAttr", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCIObjectGetAttr(IntPtr env, IntPtr err, IntPtr instance, IntPtr null_struct, IntPtr tdo, IntPtr namesp, [MarshalAs(UnmanagedType.SysInt), In] IntPtr lengths, [MarshalAs(UnmanagedType.U4), In] uint name_count, [MarshalAs(UnmanagedType.SysInt), In] IntPtr indexes, [MarshalAs(UnmanagedType.U4), In] uint index_count, IntPtr attr_null_status, IntPtr attr_null_structp, IntPtr attr_valuep, IntPtr attr_tdop);

/// <summary>
/// Writes the address of the object's null indicator structure through null_structp.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCIObjectGetInd", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCIObjectGetInd(IntPtr env, IntPtr err, IntPtr instance, IntPtr null_structp);

/// <summary>
/// Writes a reference to the object into the caller-allocated object_ref.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCIObjectGetObjectRef", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCIObjectGetObjectRef(IntPtr env, IntPtr err, IntPtr pobject, IntPtr object_ref);

/// <summary>
/// Reads object property propertyId into prop; size says how much room is there.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCIObjectGetProperty", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCIObjectGetProperty(IntPtr env, IntPtr err, [MarshalAs(UnmanagedType.SysInt), In] IntPtr obj, byte propertyId, IntPtr prop, IntPtr size);

/// <summary>
/// Writes a reference to the object's type into type_ref.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCIObjectGetTypeRef", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCIObjectGetTypeRef(IntPtr env, IntPtr err, IntPtr instance, IntPtr type_ref);

/// <summary>
/// Writes through the ref whether the object has unsaved changes.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCIObjectIsDirty", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCIObjectIsDirty(IntPtr env, IntPtr err, IntPtr ins, ref int dirty);

/// <summary>
/// Writes through the ref whether the object is locked.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCIObjectIsLocked", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCIObjectIsLocked(IntPtr env, IntPtr err, IntPtr ins, ref int @lock);

/// <summary>
/// Locks the object on the server.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCIObjectLock", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCIObjectLock(IntPtr env, IntPtr err, IntPtr pobject);

/// <summary>
/// Marks the instance for deletion; the delete reaches the server on the next flush.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCIObjectMarkDelete", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCIObjectMarkDelete(IntPtr env, IntPtr err, IntPtr instance);

/// <summary>
/// Marks for deletion the object that object_ref points to, without pinning it first.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCIObjectMarkDeleteByRef", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCIObjectMarkDeleteByRef(IntPtr env, IntPtr err, IntPtr object_ref);

/// <summary>
/// Marks the object as updated so the next flush sends it.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCIObjectMarkUpdate", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCIObjectMarkUpdate(IntPtr env, IntPtr err, IntPtr pobject);

/// <summary>
/// Creates a new instance of the type given by typecode and tdo, with the lifetime set by duration,
/// and writes it through instance; table selects where a persistent object is stored.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCIObjectNew", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCIObjectNew(IntPtr env, IntPtr err, [MarshalAs(UnmanagedType.SysInt), In] IntPtr svc, [MarshalAs(UnmanagedType.U2), In] ushort typecode, IntPtr tdo, IntPtr table, [MarshalAs(UnmanagedType.U2), In] ushort duration, int value, ref IntPtr instance);

/// <summary>
/// Pins the object that object_ref points to in the cache and writes its address through pobjectp;
/// it must later be unpinned.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCIObjectPin", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCIObjectPin(IntPtr env, IntPtr err, IntPtr object_ref, IntPtr corhdl, int pin_option, [MarshalAs(UnmanagedType.U2), In] ushort pin_duration, int lock_option, IntPtr pobjectp);

/// <summary>
/// Drops every pin on the object at once, however many pins were taken.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCIObjectPinCountReset", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCIObjectPinCountReset(IntPtr env, IntPtr err, IntPtr pobject);

/// <summary>
/// Pins a table by schema and name, both byte pointers with byte lengths, and writes it through
/// pobject.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCIObjectPinTable", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCIObjectPinTable(IntPtr env, IntPtr err, [MarshalAs(UnmanagedType.SysInt), In] IntPtr svc, [MarshalAs(UnmanagedType.SysInt), In] IntPtr schema_name, uint s_n_length, [MarshalAs(UnmanagedType.SysInt), In] IntPtr object_name, uint o_n_length, IntPtr not_used, [MarshalAs(UnmanagedType.U2), In] ushort pin_duration, ref IntPtr pobject);

/// <summary>
/// Reloads the object from the server, discarding unsaved changes in the cache.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCIObjectRefresh", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCIObjectRefresh(IntPtr env, IntPtr err, IntPtr pobject);

/// <summary>
/// Sets an attribute located the same way as in OCIObjectGetAttr. null_status, a 16-bit indicator,
/// decides whether attr_value is applied or the attribute is marked null.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCIObjectSetAttr", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCIObjectSetAttr(IntPtr env, IntPtr err, IntPtr instance, IntPtr null_struct, IntPtr tdo, IntPtr namesp, [MarshalAs(UnmanagedType.SysInt), In] IntPtr lengths, [MarshalAs(UnmanagedType.U4), In] uint name_count, [MarshalAs(UnmanagedType.SysInt), In] IntPtr indexes, [MarshalAs(UnmanagedType.U4), In] uint index_count, [MarshalAs(UnmanagedType.I2), In] short null_status, [MarshalAs(UnmanagedType.SysInt), In] IntPtr attr_null_struct, [MarshalAs(UnmanagedType.SysInt), In] IntPtr attr_value);

/// <summary>
/// Clears the object's dirty marks so a flush skips it.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCIObjectUnmark", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCIObjectUnmark(IntPtr env, IntPtr err, IntPtr pobject);

[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCIObjectUnmarkByRef", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCIObjectUnmarkByRef(IntPtr env, IntPtr err, IntPtr @ref);

/// <summary>
/// Drops one pin on the object, the counterpart of OCIObjectPin.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCIObjectUnpin", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCIObjectUnpin(IntPtr env, IntPtr err, IntPtr pobject);

/// <summary>
/// Looks up a type by schema and name, both raw bytes with byte lengths, and writes its descriptor
/// through tdo. The pin duration sets how long the descriptor stays pinned.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCITypeByName", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCITypeByName(IntPtr env, IntPtr err, [MarshalAs(UnmanagedType.SysInt), In] IntPtr svc, [MarshalAs(UnmanagedType.SysInt), In] IntPtr schema_name, uint s_length, [MarshalAs(UnmanagedType.SysInt), In] IntPtr type_name, uint t_length, IntPtr version_name, uint v_length, [MarshalAs(UnmanagedType.U2), In] ushort pin_duration, int get_option, ref IntPtr tdo);

/// <summary>
/// Looks up a type from a type reference and writes its descriptor into the memory tdo points at.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCITypeByRef", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCITypeByRef(IntPtr env, IntPtr err, [MarshalAs(UnmanagedType.SysInt), In] IntPtr type_ref, [MarshalAs(UnmanagedType.U2), In] ushort pin_duration, int get_option, IntPtr tdo);

/// <summary>
/// Appends an element and its null indicator to the end of a collection, growing it by one.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCICollAppend", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCICollAppend(IntPtr env, IntPtr err, [MarshalAs(UnmanagedType.SysInt), In] IntPtr elem, [MarshalAs(UnmanagedType.SysInt), In] IntPtr elemind, IntPtr coll);

/// <summary>
/// Copies one whole collection into another.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCICollAssign", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCICollAssign(IntPtr env, IntPtr err, [MarshalAs(UnmanagedType.SysInt), In] IntPtr rhs, IntPtr lhs);

/// <summary>
/// Replaces the element at 0-based index with elem and its indicator.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCICollAssignElem", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCICollAssignElem(IntPtr env, IntPtr err, int index, [MarshalAs(UnmanagedType.SysInt), In] IntPtr elem, [MarshalAs(UnmanagedType.SysInt), In] IntPtr elemind, IntPtr coll);

/// <summary>
/// Looks up the element at 0-based index. exists says whether that slot is filled, and elem and
/// elemind receive pointers into the collection, not copies.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCICollGetElem", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCICollGetElem(IntPtr env, IntPtr err, [MarshalAs(UnmanagedType.SysInt), In] IntPtr coll, int index, ref int exists, ref IntPtr elem, ref IntPtr elemind);

/// <summary>
/// Returns the collection's maximum size directly as the result instead of a status.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCICollMax", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCICollMax(IntPtr env, [MarshalAs(UnmanagedType.SysInt), In] IntPtr coll);

/// <summary>
/// Writes the current element count through the ref.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCICollSize", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCICollSize(IntPtr env, IntPtr err, [MarshalAs(UnmanagedType.SysInt), In] IntPtr coll, ref int size);

/// <summary>
/// Removes trim_num elements from the end of the collection.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCICollTrim", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCICollTrim(IntPtr env, IntPtr err, int trim_num, IntPtr coll);

/// <summary>
/// Copies one date structure into another; both pointers address caller memory holding the
/// structure.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCIDateAssign", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCIDateAssign(IntPtr err, [MarshalAs(UnmanagedType.SysInt), In] IntPtr from, IntPtr todate);

/// <summary>
/// Parses text into a date using format and language strings, all byte pointers with byte lengths.
/// fmt_length is a single byte, so formats are limited to 255 bytes.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCIDateFromText", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCIDateFromText(IntPtr err, IntPtr date_str, uint d_str_length, [MarshalAs(UnmanagedType.SysInt), In] IntPtr fmt, byte fmt_length, [MarshalAs(UnmanagedType.SysInt), In] IntPtr lang_name, uint lang_length, IntPtr date);

/// <summary>
/// Extracts year, month and day from a date; the three pointers must address a short and two bytes.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCIDateGetDate", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCIDateGetDate([MarshalAs(UnmanagedType.SysInt), In] IntPtr date, IntPtr year, IntPtr month, IntPtr day);

/// <summary>
/// Extracts hour, minute and second from a date into three byte-sized locations.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCIDateGetTime", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCIDateGetTime([MarshalAs(UnmanagedType.SysInt), In] IntPtr date, IntPtr hour, IntPtr min, IntPtr sec);

/// <summary>
/// Writes year, month and day into a date structure in place, leaving its time part unchanged.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCIDateSetDate", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCIDateSetDate(IntPtr date, short year, byte month, byte day);

/// <summary>
/// Writes hour, minute and second into a date structure in place, leaving its date part unchanged.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCIDateSetTime", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCIDateSetTime(IntPtr date, byte hour, byte min, byte sec);

/// <summary>
/// Formats a date as text. buf_size points at the buffer capacity going in and the length written
/// coming back.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCIDateToText", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCIDateToText(IntPtr err, [MarshalAs(UnmanagedType.SysInt), In] IntPtr date, [MarshalAs(UnmanagedType.SysInt), In] IntPtr fmt, byte fmt_length, [MarshalAs(UnmanagedType.SysInt), In] IntPtr lang_name, uint lang_length, IntPtr buf_size, IntPtr buf);

/// <summary>
/// Copies one number structure into another; each points at a 22-byte number buffer.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCINumberAssign", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCINumberAssign(IntPtr err, [MarshalAs(UnmanagedType.SysInt), In] IntPtr from, IntPtr tonum);

/// <summary>
/// Compares two numbers and writes the sign of the comparison through result: negative if number1
/// is smaller, zero if equal, positive if larger.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCINumberCmp", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCINumberCmp(IntPtr err, [MarshalAs(UnmanagedType.SysInt), In] IntPtr number1, [MarshalAs(UnmanagedType.SysInt), In] IntPtr number2, ref int result);

/// <summary>
/// Converts an integer to a number. Because inum is a long passed by reference, inum_length must be
/// 8 so the native side reads exactly the 8 bytes of the long; inum_s_flag says whether they are
/// signed.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCINumberFromInt", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCINumberFromInt(IntPtr err, [In] ref long inum, uint inum_length, uint inum_s_flag, IntPtr number);

/// <summary>
/// Converts a double to a number; rnum_length must be 8, the width of the double passed by
/// reference.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCINumberFromReal", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCINumberFromReal(IntPtr err, [In] ref double rnum, uint rnum_length, IntPtr number);

/// <summary>
/// Parses text into a number using a format and optional language parameters, all byte pointers
/// with byte lengths.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCINumberFromText", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCINumberFromText(IntPtr err, [MarshalAs(UnmanagedType.SysInt), In] IntPtr str, uint str_length, [MarshalAs(UnmanagedType.SysInt), In] IntPtr fmt, uint fmt_length, [MarshalAs(UnmanagedType.SysInt), In] IntPtr nls_params, uint nls_p_length, IntPtr number);

/// <summary>
/// Converts a number to an integer written into a long by reference, so rsl_length must be 8;
/// rsl_flag chooses signed or unsigned.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCINumberToInt", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCINumberToInt(IntPtr err, IntPtr number, uint rsl_length, uint rsl_flag, ref long rsl);

/// <summary>
/// Converts a number to a double written by reference; rsl_length must be 8.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCINumberToReal", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCINumberToReal(IntPtr err, [MarshalAs(UnmanagedType.SysInt), In] IntPtr number, uint rsl_length, ref double rsl);

/// <summary>
/// Formats a number as text. buf_size is in/out: the buffer capacity going in, the text length
/// coming back.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCINumberToText", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCINumberToText(IntPtr err, IntPtr number, [MarshalAs(UnmanagedType.SysInt), In] IntPtr fmt, uint fmt_length, [MarshalAs(UnmanagedType.SysInt), In] IntPtr nls_params, uint nls_p_length, ref uint buf_size, IntPtr buf);

/// <summary>
/// Copies a reference into the one target addresses, possibly allocating the target.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCIRefAssign", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCIRefAssign(IntPtr env, IntPtr err, [MarshalAs(UnmanagedType.SysInt), In] IntPtr source, ref IntPtr target);

/// <summary>
/// Clears a reference so it no longer points at an object.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCIRefClear", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCIRefClear(IntPtr env, IntPtr @ref);

/// <summary>
/// Returns the comparison result itself, nonzero when both references point to the same object,
/// rather than a status.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCIRefIsEqual", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCIRefIsEqual(IntPtr env, [MarshalAs(UnmanagedType.SysInt), In] IntPtr x, [MarshalAs(UnmanagedType.SysInt), In] IntPtr y);

/// <summary>
/// Returns nonzero when the reference is null; the result is a truth value, not a status.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCIRefIsNull", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCIRefIsNull(IntPtr env, [MarshalAs(UnmanagedType.SysInt), In] IntPtr @ref);

/// <summary>
/// Converts a reference to hex text. hex_length is in/out: the capacity going in, the length coming
/// back.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCIRefToHex", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCIRefToHex(IntPtr env, IntPtr err, [MarshalAs(UnmanagedType.SysInt), In] IntPtr @ref, IntPtr hex, ref uint hex_length);

/// <summary>
/// Writes the allocated size of a variable-length string into allocsize, which can exceed its
/// current length.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCIStringAllocSize", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCIStringAllocSize(IntPtr env, IntPtr err, [MarshalAs(UnmanagedType.SysInt), In] IntPtr vs, IntPtr allocsize);

/// <summary>
/// Copies one variable-length string into the string lhs addresses, resizing it as needed.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCIStringAssign", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCIStringAssign(IntPtr env, IntPtr err, [MarshalAs(UnmanagedType.SysInt), In] IntPtr rhs, IntPtr lhs);

/// <summary>
/// Assigns raw text of rhs_len bytes to the string lhs addresses.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCIStringAssignText", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCIStringAssignText(IntPtr env, IntPtr err, [MarshalAs(UnmanagedType.SysInt), In] IntPtr rhs, uint rhs_len, IntPtr lhs);

/// <summary>
/// Returns a pointer to the string's text itself, not a status; the pointer is only valid while
/// that string is alive and unchanged.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCIStringPtr", CallingConvention = CallingConvention.Cdecl)]
public static extern IntPtr OCIStringPtr(IntPtr env, [MarshalAs(UnmanagedType.SysInt), In] IntPtr vs);

/// <summary>
/// Resizes the string lhs addresses to new_size bytes; a size of 0 releases its memory.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCIStringResize", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCIStringResize(IntPtr env, IntPtr err, uint new_size, IntPtr str);

/// <summary>
/// Returns the string's size in bytes directly as the result.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCIStringSize", CallingConvention = CallingConvention.Cdecl)]
public static extern uint OCIStringSize(IntPtr env, [MarshalAs(UnmanagedType.SysInt), In] IntPtr vs);

/// <summary>
/// Deletes the element at index from an index-by or nested table, leaving a gap so later indexes do
/// not shift.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCITableDelete", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCITableDelete(IntPtr env, IntPtr err, int index, IntPtr tbl);

/// <summary>
/// Writes into exists whether an element is present at index.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCITableExists", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCITableExists(IntPtr env, IntPtr err, [MarshalAs(UnmanagedType.SysInt), In] IntPtr tbl, int index, IntPtr exists);

/// <summary>
/// Writes the first existing index into the memory index points at.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCITableFirst", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCITableFirst(IntPtr env, IntPtr err, [MarshalAs(UnmanagedType.SysInt), In] IntPtr tbl, IntPtr index);

/// <summary>
/// Writes the last existing index into the memory index points at.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCITableLast", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCITableLast(IntPtr env, IntPtr err, [MarshalAs(UnmanagedType.SysInt), In] IntPtr tbl, IntPtr index);

/// <summary>
/// Steps to the next existing index after index, writing it through next_index and writing through
/// exists whether one was found, so gaps from OCITableDelete are skipped.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCITableNext", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCITableNext(IntPtr env, IntPtr err, int index, [MarshalAs(UnmanagedType.SysInt), In] IntPtr tbl, ref int next_index, ref int exists);

/// <summary>
/// Steps backwards like OCITableNext, but writes its results through raw pointers instead of refs.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCITablePrev", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCITablePrev(IntPtr env, IntPtr err, int index, [MarshalAs(UnmanagedType.SysInt), In] IntPtr tbl, IntPtr prev_index, IntPtr exists);

/// <summary>
/// Writes the table's element count through the ref; deleted elements are not counted.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCITableSize", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCITableSize(IntPtr env, IntPtr err, [MarshalAs(UnmanagedType.SysInt), In] IntPtr tbl, ref int size);


/// <summary>
/// Creates an environment in one step, combining OCIInitialize and OCIEnvInit. Passing IntPtr.Zero
/// for the context and the three memory callbacks keeps the library's own allocator, and xtramemsz
/// reserves extra user memory.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCIEnvCreate", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCIEnvCreate(ref IntPtr envhpp, uint mode, [MarshalAs(UnmanagedType.SysInt), In] IntPtr ctxp, [MarshalAs(UnmanagedType.SysInt), In] IntPtr malocfp, [MarshalAs(UnmanagedType.SysInt), In] IntPtr ralocfp, [MarshalAs(UnmanagedType.SysInt), In] IntPtr mfreefp, uint xtramemsz, IntPtr usrmempp);

/// <summary>
/// Ends a direct path load without saving the rows streamed so far.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCIDirPathAbort", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCIDirPathAbort(IntPtr dpctx, IntPtr errhp);

/// <summary>
/// Reads one cell of a column array: the value pointer and length come back through refs, and cflgp
/// receives the cell's flag.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCIDirPathColArrayEntryGet", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCIDirPathColArrayEntryGet(IntPtr dpca, IntPtr errhp, uint rownum, [MarshalAs(UnmanagedType.U2), In] ushort colIdx, ref IntPtr cvalpp, ref uint clenp, IntPtr cflgp);

/// <summary>
/// Puts one cell into the column array at row rownum and column colIdx. cflg says whether the value
/// is complete, null or partial, and cvalp must stay valid until the array is converted to a
/// stream.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCIDirPathColArrayEntrySet", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCIDirPathColArrayEntrySet(IntPtr dpca, IntPtr errhp, uint rownum, [MarshalAs(UnmanagedType.U2), In] ushort colIdx, IntPtr cvalp, uint clen, byte cflg);

/// <summary>
/// Fetches pointers to a whole row's value, length and flag arrays, so a row can be filled without
/// one call per cell.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCIDirPathColArrayRowGet", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCIDirPathColArrayRowGet(IntPtr dpca, IntPtr errhp, uint rownum, ref IntPtr cvalppp, ref IntPtr clenpp, IntPtr cflgpp);

/// <summary>
/// Clears the column array so it can be filled again.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCIDirPathColArrayReset", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCIDirPathColArrayReset(IntPtr dpca, IntPtr errhp);

/// <summary>
/// Converts rowcnt rows of the column array, starting at rowoff, into a stream. A partial
/// conversion means the stream filled up, and the rest is converted after loading and resetting the
/// stream.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCIDirPathColArrayToStream", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCIDirPathColArrayToStream(IntPtr dpca, [MarshalAs(UnmanagedType.SysInt), In] IntPtr dpctx, IntPtr dpstr, IntPtr errhp, uint rowcnt, uint rowoff);

/// <summary>
/// Completes the direct path load and saves the loaded rows; call order is prepare, fill and
/// convert, load streams, then finish or abort.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCIDirPathFinish", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCIDirPathFinish(IntPtr dpctx, IntPtr errhp);

/// <summary>
/// Sends one converted stream to the server.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCIDirPathLoadStream", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCIDirPathLoadStream(IntPtr dpctx, IntPtr dpstr, IntPtr errhp);

/// <summary>
/// Prepares the direct path context on the service context; it must come before any column array is
/// filled.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCIDirPathPrepare", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCIDirPathPrepare(IntPtr dpctx, IntPtr svchp, IntPtr errhp);

/// <summary>
/// Empties the stream so it can take another batch of converted rows.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCIDirPathStreamReset", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCIDirPathStreamReset(IntPtr dpstr, IntPtr errhp);

/// <summary>
/// Fills a datetime descriptor from its parts. fsec is in nanoseconds, so half a second is
/// 500000000. timezone is a byte pointer with length.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCIDateTimeConstruct", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCIDateTimeConstruct(IntPtr hndl, IntPtr err, IntPtr datetime, short year, byte month, byte day, byte hour, byte min, byte sec, uint fsec, IntPtr timezone, int timezone_length);

/// <summary>
/// Validates a datetime and writes a bit mask of problems through valid; zero means valid.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCIDateTimeCheck", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCIDateTimeCheck(IntPtr hndl, IntPtr err, IntPtr date, ref uint valid);

/// <summary>
/// Parses text into a datetime descriptor using a format and language, both byte pointers with byte
/// lengths; fmt_length is one byte.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCIDateTimeFromText", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCIDateTimeFromText(IntPtr hndl, IntPtr err, IntPtr date_str, int d_str_length, IntPtr fmt, byte fmt_length, IntPtr lang_name, int lang_length, IntPtr date);

/// <summary>
/// Formats a datetime. fsprec sets the fractional-second digits, and buf_size is in/out: the
/// capacity going in, the text length coming back.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCIDateTimeToText", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCIDateTimeToText(IntPtr hndl, IntPtr err, IntPtr date, IntPtr fmt, byte fmt_length, byte fsprec, IntPtr lang_name, int lang_length, ref uint buf_size, IntPtr buf);

/// <summary>
/// Reads year, month and day from a datetime through the refs.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCIDateTimeGetDate", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCIDateTimeGetDate(IntPtr hndl, IntPtr err, IntPtr date, ref short year, ref byte month, ref byte day);

/// <summary>
/// Reads hour, minute, second and nanosecond fraction from a datetime through the refs.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCIDateTimeGetTime", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCIDateTimeGetTime(IntPtr hndl, IntPtr err, IntPtr datetime, ref byte hour, ref byte minute, ref byte sec, ref uint fsec);

/// <summary>
/// Reads the time zone offset as two sbytes, so offsets west of UTC come back negative: -05:30
/// arrives as hour -5 and minute -30.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCIDateTimeGetTimeZoneOffset", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCIDateTimeGetTimeZoneOffset(IntPtr hndl, IntPtr err, IntPtr datetime, ref sbyte hour, ref sbyte minute);

/// <summary>
/// Writes the time zone name into buf; buflen is in/out, capacity going in and length coming back.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCIDateTimeGetTimeZoneName", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCIDateTimeGetTimeZoneName(IntPtr hndl, IntPtr err, IntPtr datetime, IntPtr buf, ref uint buflen);

/// <summary>
/// Copies one datetime descriptor into another of compatible type.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCIDateTimeAssign", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCIDateTimeAssign(IntPtr hndl, IntPtr err, IntPtr src, IntPtr dst);

/// <summary>
/// Compares two datetimes and writes negative, zero or positive through result.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCIDateTimeCompare", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCIDateTimeCompare(IntPtr hndl, IntPtr err, [MarshalAs(UnmanagedType.SysInt), In] IntPtr date1, [MarshalAs(UnmanagedType.SysInt), In] IntPtr date2, ref int result);

/// <summary>
/// Parses interval text of str_len bytes into the interval descriptor result.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCIIntervalFromText", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCIIntervalFromText(IntPtr hndl, IntPtr err, IntPtr inpstr, int str_len, IntPtr result);

/// <summary>
/// Formats an interval. lfprec sets the leading-field digits and fsprec the fractional digits;
/// resultlen receives the length written, at most buflen.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCIIntervalToText", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCIIntervalToText(IntPtr hndl, IntPtr err, IntPtr inter, byte lfprec, byte fsprec, IntPtr buffer, uint buflen, ref uint resultlen);

/// <summary>
/// Validates an interval and writes a problem mask through valid; zero means valid.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCIIntervalCheck", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCIIntervalCheck(IntPtr hndl, IntPtr err, IntPtr interval, ref uint valid);

/// <summary>
/// Copies one interval descriptor into another.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCIIntervalAssign", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCIIntervalAssign(IntPtr hndl, IntPtr err, IntPtr ininter, IntPtr outinter);

/// <summary>
/// Compares two intervals and writes negative, zero or positive through result.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCIIntervalCompare", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCIIntervalCompare(IntPtr hndl, IntPtr err, IntPtr inter1, IntPtr inter2, ref int result);

/// <summary>
/// Sets a year-to-month interval: yr 1 with mnth 6 means one year six months.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCIIntervalSetYearMonth", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCIIntervalSetYearMonth(IntPtr hndl, IntPtr err, int yr, int mnth, IntPtr result);

/// <summary>
/// Reads years and months from a year-to-month interval through the refs.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCIIntervalGetYearMonth", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCIIntervalGetYearMonth(IntPtr hndl, IntPtr err, ref int yr, ref int mnth, IntPtr result);

/// <summary>
/// Sets a day-to-second interval from its parts; fsec is in nanoseconds, as in
/// OCIDateTimeConstruct.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCIIntervalSetDaySecond", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCIIntervalSetDaySecond(IntPtr hndl, IntPtr err, int dy, int hr, int mm, int ss, int fsec, IntPtr result);

/// <summary>
/// Reads days, hours, minutes, seconds and nanosecond fraction from a day-to-second interval
/// through the refs.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCIIntervalGetDaySecond", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCIIntervalGetDaySecond(IntPtr hndl, IntPtr err, ref int dy, ref int hr, ref int mm, ref int ss, ref int fsec, IntPtr result);

/// <summary>
/// Converts a number into an interval.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCIIntervalFromNumber", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCIIntervalFromNumber(IntPtr hndl, IntPtr err, IntPtr interval, IntPtr number);


/// <summary>
/// Scrollable fetch. orientation picks the direction, and scrollOffset gives the absolute or
/// relative row where the orientation uses one, for example absolute row 10. For plain forward
/// fetching it behaves like OCIStmtFetch.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCIStmtFetch2", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCIStmtFetch2(IntPtr stmtp, IntPtr errhp, uint nrows, [MarshalAs(UnmanagedType.U2), In] ushort orientation, int scrollOffset, uint mode);

/// <summary>
/// Makes a round trip to the server to check that the service context's connection still answers; a
/// failure status means it does not.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCIPing", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCIPing(IntPtr svchp, IntPtr errhp, uint mode);

/// <summary>
/// Creates an empty XML instance with lifetime dur. elname and schemaURL are marshaled as ANSI
/// strings, and their lengths must be byte counts.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCIXMLTypeNew", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCIXMLTypeNew(IntPtr svchp, IntPtr errhp, UInt16 dur, string elname, UInt32 elname_Len, string schemaURL, UInt32 schemaURL_Len, ref IntPtr retInstance);

/// <summary>
/// Builds an XML instance from a source of kind src_type, such as a LOB or text buffer, and writes
/// it through retInstance.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCIXMLTypeCreateFromSrc", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCIXMLTypeCreateFromSrc(IntPtr svchp, IntPtr errhp, ushort dur, byte src_type, IntPtr src_ptr, int ind, ref IntPtr retInstance);

/// <summary>
/// Applies an XPath expression, with an optional namespace map, to doc and writes the resulting
/// document through retDoc.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCIXMLTypeExtract", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCIXMLTypeExtract(IntPtr errhp, IntPtr doc, UInt16 dur, string xpathexpr, UInt32 xpathexpr_Len, string nsmap, UInt32 nsmap_Len, ref IntPtr retDoc);

/// <summary>
/// Transforms doc with the stylesheet document xsldoc and writes the result through retDoc.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCIXMLTypeTransform", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCIXMLTypeTransform(IntPtr errhp, UInt16 dur, IntPtr doc, IntPtr xsldoc, ref IntPtr retDoc);

/// <summary>
/// Writes through retval whether the XPath expression matches anything in doc.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCIXMLTypeExists", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCIXMLTypeExists(IntPtr errhp, IntPtr doc, string xpathexpr, UInt32 xpathexpr_Len, string nsmap, UInt32 nsmap_Len, ref UInt32 retval);

/// <summary>
/// Writes through retval whether the document is tied to a schema.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCIXMLTypeIsSchemaBased", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCIXMLTypeIsSchemaBased(IntPtr errhp, IntPtr doc, ref UInt32 retval);

/// <summary>
/// Writes the schema document, schema URL and root element through the refs; each text result comes
/// with its byte length.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCIXMLTypeGetSchema", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCIXMLTypeGetSchema(IntPtr errhp, IntPtr doc, ref IntPtr schemadoc, ref IntPtr schemaURL, ref UInt32 schemaURL_Len, ref IntPtr rootelem, ref UInt32 rootelem_Len);

/// <summary>
/// Checks the document against the schema at schemaURL and writes the outcome through retval.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCIXMLTypeValidate", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCIXMLTypeValidate(IntPtr errhp, IntPtr doc, string schemaURL, UInt32 schemaURL_Len, ref UInt32 retval);

/// <summary>
/// Returns a DOM handle for the document through retDom; it is released with OCIDOMFree.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCIXMLTypeGetDOM", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCIXMLTypeGetDOM(IntPtr errhp, IntPtr doc, UInt16 dur, ref IntPtr retDom);

/// <summary>
/// Builds an XML instance from a DOM document, the reverse of OCIXMLTypeGetDOM.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCIXMLTypeGetFromDOM", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCIXMLTypeGetFromDOM(IntPtr errhp, IntPtr domdoc, ref IntPtr retXMLType);

/// <summary>
/// Frees a DOM document obtained from OCIXMLTypeGetDOM.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCIDOMFree", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCIDOMFree(IntPtr errhp, IntPtr domdoc);

// OCIXMLType stream operations (on pre-10G clients)
[DllImport("oraclient9.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCIPStreamFromXMLType", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCIPStreamFromXMLType(IntPtr errhp, IntPtr phOCIDescriptor, IntPtr pobject, int res);

/// <summary>
/// Reads up to Len bytes from an open XML stream into pStr; Len is in/out and comes back as the
/// number of bytes read.
/// </summary>
[DllImport("oraclient9.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCIPStreamRead", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCIPStreamRead(IntPtr errhp, IntPtr phOCIDescriptor, IntPtr pStr, ref long Len, int res);

/// <summary>
/// Closes a stream opened with OCIPStreamFromXMLType from the same DLL; the handles must not be
/// mixed with the oci.dll set below.
/// </summary>
[DllImport("oraclient9.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCIPStreamClose", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCIPStreamClose(IntPtr errhp, IntPtr phOCIDescriptor);

// OCIXMLType stream operations (on 10G clients)
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCIPStreamFromXMLType", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCIPStreamFromXMLType10(IntPtr errhp, IntPtr phOCIDescriptor, IntPtr pobject, int res);

/// <summary>
/// Same in/out Len rule as OCIPStreamRead, but bound to oci.dll, so it pairs only with
/// OCIPStreamFromXMLType10.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCIPStreamRead", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCIPStreamRead10(IntPtr errhp, IntPtr phOCIDescriptor, IntPtr pStr, ref long Len, int res);

/// <summary>
/// Closes a stream opened through OCIPStreamFromXMLType10.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCIPStreamClose", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCIPStreamClose10(IntPtr errhp, IntPtr phOCIDescriptor);


/// <summary>
/// Writes the client library's version parts through five refs. It takes no handle, so it can run
/// before any environment exists.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCIClientVersion", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCIClientVersion(ref int major_version, ref int minor_version, ref int update_num, ref int patch_num, ref int port_update_num);

/// <summary>
/// Converts a rowid descriptor to text. outbflp is in/out: the buffer capacity going in, the length
/// written coming back.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCIRowidToChar", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCIRowidToChar(IntPtr rowidDesc, IntPtr outbfp, ref ushort outbflp, IntPtr errhp);

/// <summary>
/// Registers count subscriptions on the service context; the subscription handles come from and go
/// back through subscrhpp.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCISubscriptionRegister", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCISubscriptionRegister(IntPtr svchp, ref IntPtr subscrhpp, ushort count, IntPtr errhp, uint mode);

/// <summary>
/// Removes a subscription registered with OCISubscriptionRegister.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCISubscriptionUnRegister", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCISubscriptionUnRegister(IntPtr svchp, IntPtr subscrhp, IntPtr errhp, uint mode);

/// <summary>
/// Resumes delivery of notifications for a subscription.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCISubscriptionEnable", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCISubscriptionEnable(IntPtr subscrhp, IntPtr errhp, uint mode);

/// <summary>
/// Suspends delivery of notifications for a subscription without removing it.
/// </summary>
[DllImport("oci.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OCISubscriptionDisable", CallingConvention = CallingConvention.Cdecl)]
public static extern int OCISubscriptionDisable(IntPtr subscrhp, IntPtr errhp, uint mode);

//MTSCall functions
[DllImport("oramts.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OraMTSSvcGet", CallingConvention = CallingConvention.Cdecl)]
public static extern int OraMTSSvcGet(string lpUName, string lpPsswd, string lpDbnam, ref IntPtr pOCISvc, ref IntPtr pOCIEnv, uint ConFlg);

/// <summary>
/// Releases the service context obtained from OraMTSSvcGet; the environment returned with it is
/// released along with it.
/// </summary>
[DllImport("oramts.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OraMTSSvcRel", CallingConvention = CallingConvention.Cdecl)]
public static extern int OraMTSSvcRel(IntPtr OCISvc);

/// <summary>
/// Joins the service context to the transaction object lpTrans; the interface is passed to native
/// code by the marshaler.
/// </summary>
[DllImport("oramts.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OraMTSJoinTxn", CallingConvention = CallingConvention.Cdecl)]
public static extern int OraMTSJoinTxn(IntPtr svchp, ICRTransactionSC lpTrans);

/// <summary>
/// Creates an enlistment context for the given login and service context and writes it through
/// pCtxt; release it with OraMTSEnlCtxRel.
/// </summary>
[DllImport("oramts.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OraMTSEnlCtxGet", CallingConvention = CallingConvention.Cdecl)]
public static extern int OraMTSEnlCtxGet(string lpUName, string lpPsswd, string lpDbnam, IntPtr pOCISvc, IntPtr errhp, uint dwFlags, ref IntPtr pCtxt);

/// <summary>
/// Releases an enlistment context from OraMTSEnlCtxGet.
/// </summary>
[DllImport("oramts.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OraMTSEnlCtxRel", CallingConvention = CallingConvention.Cdecl)]
public static extern int OraMTSEnlCtxRel(IntPtr pCtxt);

/// <summary>
/// Enlists the service context in the transaction object lpTrans; dwFlags is passed through
/// unchanged.
/// </summary>
[DllImport("oramts.dll", CharSet = CharSet.Ansi, SetLastError = true, EntryPoint="OraMTSSvcEnlist", CallingConvention = CallingConvention.Cdecl)]
public static extern int OraMTSSvcEnlist(IntPtr OCISvc, IntPtr OCIErr, ICRTransactionSC lpTrans, int dwFlags);
}
}
