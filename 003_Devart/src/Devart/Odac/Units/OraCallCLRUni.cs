/*
 * Exposes the Oracle Call Interface to managed code as static P/Invoke methods. It covers the
 * older cursor and login-data-area calls; the handle-based calls for environments, sessions,
 * statements, binds, defines and transactions; LOB and file access; the object cache and
 * collection helpers; date, number and interval conversions; direct-path loading, XML type access
 * and subscriptions; and the enlistment entry points of oramts.dll. Every binding uses the cdecl
 * convention, ANSI string marshaling and SetLastError, and most return the native status as an int
 * for the caller to check. Native handles travel as IntPtr, and the class keeps no state, so
 * allocating, passing and freeing handles in the right order rests with the callers. Before any of
 * these methods runs for the first time, the static constructor forces four other classes to
 * initialize.
 */
namespace Devart.Odac.Units {
    using System;
    using Elrevia.Delphi;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Devart.Dac.Units;
    
    
    /// <summary>
    /// Holds only static members, so it is used purely through its static methods. Where two
    /// managed names share one EntryPoint, such as OCIAttrGet1 and OCIAttrGet2, they call the same
    /// native export and differ only in how the marshaler passes their arguments. Because the class
    /// has an explicit static constructor, the first call to any method here, extern or not, runs
    /// that constructor first.
    /// </summary>
    public sealed class OraCallCLRUni {
        
        /// <summary>
        /// Binds a program variable to a placeholder by name in the cursor interface. sqlvar is
        /// marshaled as an ANSI string and sqlvl gives its length. The four skip values are byte
        /// strides between successive elements of the value, indicator, length and return-code
        /// buffers, which lets one call bind a field of an array of structures. The native side
        /// keeps the buffer addresses, so the memory behind every IntPtr must stay valid and
        /// unmoved until the statement has run.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="obindps", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int obindps(System.IntPtr cursor, byte opcode, string sqlvar, int sqlvl, System.IntPtr pvctx, int progvl, int ftype, int scale, System.IntPtr indp, System.IntPtr alen, System.IntPtr arcode, int pv_skip, int ind_skip, int alen_skip, int rc_skip, uint maxsiz, System.IntPtr cursiz, System.IntPtr fmt, int fmtl, int fmtt);
        
        /// <summary>
        /// Interrupts the call in progress on the connection whose login data area is at lda. lda
        /// is the address of memory the caller owns, not a handle object.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="obreak", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int obreak(System.IntPtr lda);
        
        /// <summary>
        /// Cancels the query on the cursor so that no further rows are returned. The cursor itself
        /// stays open and can be parsed again.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="ocan", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int ocan(System.IntPtr cursor);
        
        /// <summary>
        /// Closes the cursor area. After this, the pointer must not reach other calls until oopen
        /// opens it again.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="oclose", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int oclose(System.IntPtr cursor);
        
        /// <summary>
        /// Turns off autocommit for the connection at lda; ocon below turns it back on.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="ocof", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int ocof(System.IntPtr lda);
        
        /// <summary>
        /// Commits the current transaction of the connection at lda.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="ocom", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int ocom(System.IntPtr lda);
        
        /// <summary>
        /// Turns on autocommit, so each later statement on lda commits by itself.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="ocon", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int ocon(System.IntPtr lda);
        
        /// <summary>
        /// Defines an output buffer for select-list column pos, counted from one. As with obindps,
        /// the skip values are strides that let one define fill a field of an array of structures.
        /// bufctx and the indicator, length and code buffers are written during later fetches, so
        /// they must stay fixed until fetching ends.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="odefinps", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int odefinps(System.IntPtr cursor, byte opcode, int pos, System.IntPtr bufctx, int bufl, int ftype, int scale, System.IntPtr indp, System.IntPtr fmt, int fmtl, int fmtt, System.IntPtr rlen, System.IntPtr rcode, int pv_skip, int ind_skip, int alen_skip, int rc_skip);
        
        /// <summary>
        /// Describes the arguments of the stored procedure named objnam. The IntPtr outputs from
        /// ovrld to spare are parallel arrays, filled with one entry per argument. arrsiz is passed
        /// by reference: it carries in the capacity of those arrays and comes back with the number
        /// of entries used, so every array must hold at least the count passed in.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="odessp", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int odessp(System.IntPtr lda, string objnam, uint onlen, System.IntPtr rsv1, uint rsv1ln, System.IntPtr rsv2, uint rsv2ln, System.IntPtr ovrld, System.IntPtr pos, System.IntPtr level, System.IntPtr argnam, System.IntPtr arnlen, System.IntPtr dtype, System.IntPtr defsup, System.IntPtr mode, System.IntPtr dtsiz, System.IntPtr prec, System.IntPtr scale, System.IntPtr radix, System.IntPtr spare, ref uint arrsiz);
        
        /// <summary>
        /// Describes select-list item pos after a parse. The callee writes back each ref parameter.
        /// cbufl carries the size of cbuf in and the length of the column name written into cbuf
        /// out.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="odescr", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int odescr(System.IntPtr cursor, int pos, ref int dbsize, ref short dbtype, System.IntPtr cbuf, ref int cbufl, ref int dsize, ref short prec, ref short scale, ref short nullok);
        
        /// <summary>
        /// Copies the message text for rcode into buf, writing at most bufsiz bytes. buf is raw
        /// memory that the caller allocates and afterwards reads as ANSI text.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="oerhms", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int oerhms(System.IntPtr lda, short rcode, System.IntPtr buf, int bufsiz);
        
        /// <summary>
        /// Unlike oerhms, takes a StringBuilder. The marshaler gives the callee a native ANSI
        /// buffer sized from the builder's capacity and copies its contents back after the call. No
        /// length is passed, so the capacity must be set beforehand to hold the longest message.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="oermsg", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int oermsg(short rcode, System.Text.StringBuilder buf);
        
        /// <summary>
        /// Executes the statement already parsed into the cursor, using the current bind values.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="oexec", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int oexec(System.IntPtr cursor);
        
        /// <summary>
        /// Executes the statement and fetches up to nrows rows in a single round trip. cancel and
        /// exact are passed as ints and read as flags by the callee.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="oexfet", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int oexfet(System.IntPtr cursor, uint nrows, int cancel, int exact);
        
        /// <summary>
        /// Executes the statement iters times over the bound arrays, starting with array element
        /// rowoff. For example, iters 10 with rowoff 0 uses elements 0 to 9.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="oexn", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int oexn(System.IntPtr cursor, int iters, int rowoff);
        
        /// <summary>
        /// Fetches up to nrows rows into the arrays set up by odefin or odefinps.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="ofen", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int ofen(System.IntPtr cursor, int nrows);
        
        /// <summary>
        /// Fetches one row into the defined buffers.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="ofetch", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int ofetch(System.IntPtr cursor);
        
        /// <summary>
        /// Reads part of the LONG column pos of the current row into buf, which holds bufl bytes,
        /// starting offset bytes into the value. retl receives the number of bytes copied. Calling
        /// again with offset raised by that count reads the value piece by piece.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="oflng", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int oflng(System.IntPtr cursor, int pos, System.IntPtr buf, int bufl, int dtype, System.IntPtr retl, int offset);
        
        /// <summary>
        /// Reports which piece a piecewise operation needs next. All four ref arguments are
        /// outputs: the piece kind, the context pointer given at bind or define time, and the
        /// iteration and index of the element concerned.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="ogetpi", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int ogetpi(System.IntPtr cursor, ref byte piecep, ref System.IntPtr ctxpp, ref uint iterp, ref uint indexp);
        
        /// <summary>
        /// Sets the rollback and wait options for the cursor. Both values pass through unchanged.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="oopt", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int oopt(System.IntPtr cursor, int rbopt, int waitopt);
        
        /// <summary>
        /// Process-wide setup for the cursor interface. mode passes through unchanged.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="opinit", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int opinit(uint mode);
        
        /// <summary>
        /// Logs on, filling the login data area lda and the host data area hda, both of which the
        /// caller allocates. The user, password and connect strings are marshaled as ANSI strings,
        /// each followed by its length.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="olog", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int olog(System.IntPtr lda, System.IntPtr hda, string uid, int uidl, string pswd, int pswdl, string conn, int connl, uint mode);
        
        /// <summary>
        /// Logs off the connection in lda. The lda memory itself stays owned by the caller.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="ologof", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int ologof(System.IntPtr lda);
        
        /// <summary>
        /// Opens a cursor on the connection lda. dbn and uid are raw pointers, each paired with its
        /// length, and arsize passes through unchanged.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="oopen", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int oopen(System.IntPtr cursor, System.IntPtr lda, System.IntPtr dbn, int dbnl, int arsize, System.IntPtr uid, int uidl);
        
        /// <summary>
        /// Parses sqlstm into the cursor. sqllen pairs with the ANSI text, defflg controls whether
        /// parsing is deferred, and lngflg selects the SQL language rules.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="oparse", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int oparse(System.IntPtr cursor, string sqlstm, int sqllen, int defflg, uint lngflg);
        
        /// <summary>
        /// Rolls back the current transaction of the connection at lda.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="orol", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int orol(System.IntPtr lda);
        
        /// <summary>
        /// Supplies the buffer for the next piece of a piecewise transfer. lenp is in/out: the
        /// buffer length goes in, and the callee writes the length actually used back into it.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="osetpi", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int osetpi(System.IntPtr cursor, byte piece, System.IntPtr bufp, ref uint lenp);
        
        /// <summary>
        /// Returns void, so it reports no status. It fills lda with the login data area of the
        /// connection that embedded SQL opened under the name cname, and cnlen points to that
        /// name's length.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="sqlld2", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern void sqlld2(System.IntPtr lda, string cname, System.IntPtr cnlen);
        
        /// <summary>
        /// Fills lda with the login data area of the default embedded SQL connection. Like sqlld2,
        /// it returns no status.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="sqllda", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern void sqllda(System.IntPtr lda);
        
        /// <summary>
        /// Puts the connection at lda into non-blocking mode, in which calls may return before they
        /// finish. onbtst and onbclr below test and clear this mode.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="onbset", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int onbset(System.IntPtr lda);
        
        /// <summary>
        /// Tests whether the connection at lda is in non-blocking mode. The answer comes back as
        /// the return code.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="onbtst", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int onbtst(System.IntPtr lda);
        
        /// <summary>
        /// Clears non-blocking mode for the connection at lda, so later calls block until they
        /// finish.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="onbclr", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int onbclr(System.IntPtr lda);
        
        /// <summary>
        /// Writes the network file descriptor of the connection at lda to the memory at fdp.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="ognfd", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int ognfd(System.IntPtr lda, System.IntPtr fdp);
        
        /// <summary>
        /// Binds by name an array or PL/SQL table. maxsiz is the number of elements the program
        /// array can hold, and cursiz points to the current element count, which can be updated for
        /// OUT tables.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="obndra", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int obndra(System.IntPtr cursor, string sqlvar, int sqlvl, System.IntPtr progv, int progvl, int ftype, int scale, System.IntPtr indp, System.IntPtr alen, System.IntPtr arcode, uint maxsiz, System.IntPtr cursiz, System.IntPtr fmt, int fmtl, int fmtt);
        
        /// <summary>
        /// Binds by placeholder number sqlvn rather than by name. Here fmt is marshaled as an ANSI
        /// string, while the other bind calls take it as a raw pointer.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="obndrn", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int obndrn(System.IntPtr cursor, int sqlvn, System.IntPtr progv, int progvl, int ftype, int scale, System.IntPtr indp, string fmt, int fmtl, int fmtt);
        
        /// <summary>
        /// Binds one value to a placeholder by name. The name is an ANSI string with length sqlvl,
        /// and progv must stay valid until execution.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="obndrv", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int obndrv(System.IntPtr cursor, string sqlvar, int sqlvl, System.IntPtr progv, int progvl, int ftype, int scale, System.IntPtr indp, System.IntPtr fmt, int fmtl, int fmtt);
        
        /// <summary>
        /// The older form of odefinps, without the opcode and stride arguments. Each buffer is
        /// therefore read as a plain run of bufl-sized elements.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="odefin", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int odefin(System.IntPtr cursor, int pos, System.IntPtr buf, int bufl, int ftype, int scale, System.IntPtr indp, System.IntPtr fmt, int fmtl, int fmtt, System.IntPtr rlen, System.IntPtr rcode);
        
        /// <summary>
        /// The first of two managed forms of OCIAttrGet. attributep is a raw pointer, so the caller
        /// provides memory large enough for the attribute and decodes it afterwards. sizep can
        /// point to a 4-byte slot that receives the attribute size.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCIAttrGet", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCIAttrGet1(System.IntPtr trgthndlp, uint trghndltyp, System.IntPtr attributep, System.IntPtr sizep, uint attrtype, System.IntPtr errhp);
        
        /// <summary>
        /// The same export, with attributep declared as ref int. The marshaler passes the address
        /// of the caller's int and the callee writes into it, so this form suits only attributes
        /// that fit in four bytes.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCIAttrGet", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCIAttrGet2(System.IntPtr trgthndlp, uint trghndltyp, ref int attributep, System.IntPtr sizep, uint attrtype, System.IntPtr errhp);
        
        /// <summary>
        /// Sets attribute attrtype on the handle or descriptor from raw memory at attributep. size
        /// gives the length in bytes, which for text attributes is the length of the text.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCIAttrSet", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCIAttrSet1(System.IntPtr trgthndlp, uint trghndltyp, System.IntPtr attributep, uint size, uint attrtype, System.IntPtr errhp);
        
        /// <summary>
        /// The same export as OCIAttrSet1, with the value passed through ref int. It is meant for
        /// 4-byte attributes, and size passes through unchanged.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCIAttrSet", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCIAttrSet2(System.IntPtr trgthndlp, uint trghndltyp, ref int attributep, uint size, uint attrtype, System.IntPtr errhp);
        
        /// <summary>
        /// Sets byte strides for a bind handle so that successive iterations read from an array of
        /// structures rather than separate arrays. For example, a 24-byte record gives pvskip 24.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCIBindArrayOfStruct", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCIBindArrayOfStruct(System.IntPtr bindp, System.IntPtr errhp, uint pvskip, uint indskip, uint alskip, uint rcskip);
        
        /// <summary>
        /// Creates a bind handle and returns it through bindpp; when IntPtr.Zero goes in, OCI
        /// allocates a handle tied to the statement. The placeholder is a raw pointer with its
        /// length. valuep and the indicator, length and return-code buffers must stay at fixed
        /// addresses until execution ends, so managed arrays must be pinned or the memory allocated
        /// natively.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCIBindByName", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCIBindByName(System.IntPtr stmtp, ref System.IntPtr bindpp, System.IntPtr errhp, System.IntPtr placeholder, int placeh_len, System.IntPtr valuep, int value_sz, ushort dty, System.IntPtr indp, System.IntPtr alenp, System.IntPtr rcodep, uint maxarr_len, System.IntPtr curelep, uint mode);
        
        /// <summary>
        /// Like OCIBindByName, but the placeholder is chosen by position, counted from one in the
        /// order the placeholders appear.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCIBindByPos", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCIBindByPos(System.IntPtr stmtp, ref System.IntPtr bindpp, System.IntPtr errhp, uint position, System.IntPtr valuep, int value_sz, ushort dty, System.IntPtr indp, System.IntPtr alenp, System.IntPtr rcodep, uint maxarr_len, System.IntPtr curelep, uint mode);
        
        /// <summary>
        /// Supplies input and output callbacks, icbfp and ocbfp, for a bind that provides its data
        /// at run time, together with the context pointers handed back to them. Because the
        /// callbacks are raw pointers, whatever delegate produced them must be kept alive for as
        /// long as the statement may call them.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCIBindDynamic", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCIBindDynamic(System.IntPtr bindp, System.IntPtr errhp, System.IntPtr ictxp, System.IntPtr icbfp, System.IntPtr octxp, System.IntPtr ocbfp);
        
        /// <summary>
        /// Completes a bind of a named type. otype is the type descriptor object, and pgvpp and
        /// indpp point to the instance and indicator pointers.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCIBindObject", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCIBindObject(System.IntPtr bindp, System.IntPtr errhp, [In()] System.IntPtr otype, System.IntPtr pgvpp, System.IntPtr pvszsp, System.IntPtr indpp, System.IntPtr indszp);
        
        /// <summary>
        /// Handle-based break: aborts the call in progress on the server or service context hndlp.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCIBreak", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCIBreak(System.IntPtr hndlp, System.IntPtr errhp);
        
        /// <summary>
        /// The define counterpart of OCIBindArrayOfStruct. The strides say how far apart successive
        /// rows' values lie in the output buffers.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCIDefineArrayOfStruct", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCIDefineArrayOfStruct(System.IntPtr defnp, System.IntPtr errhp, uint pvskip, uint indskip, uint rlskip, uint rcskip);
        
        /// <summary>
        /// Creates a define handle for select-list column position, counted from one, and returns
        /// it through defnpp. The output buffers are written on each fetch, so they must stay fixed
        /// until fetching ends.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCIDefineByPos", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCIDefineByPos(System.IntPtr stmtp, ref System.IntPtr defnpp, System.IntPtr errhp, uint position, System.IntPtr valuep, int value_sz, ushort dty, System.IntPtr indp, System.IntPtr rlenp, System.IntPtr rcodep, uint mode);
        
        /// <summary>
        /// Registers a callback that provides output buffers for a define at fetch time. The same
        /// lifetime rule as for OCIBindDynamic applies.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCIDefineDynamic", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCIDefineDynamic(System.IntPtr defnp, System.IntPtr errhp, System.IntPtr octxp, System.IntPtr ocbfp);
        
        /// <summary>
        /// Completes a define of a named type. pgvpp receives a pointer to the fetched instance,
        /// and indpp receives a pointer to its indicator structure.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCIDefineObject", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCIDefineObject(System.IntPtr defnp, System.IntPtr errhp, [In()] System.IntPtr otype, System.IntPtr pgvpp, System.IntPtr pvszsp, System.IntPtr indpp, System.IntPtr indszp);
        
        /// <summary>
        /// Describes a schema object. objptr holds either a name of objnm_len bytes or a pointer to
        /// a type object, as objptr_typ says. The describe handle dschp is allocated beforehand,
        /// and its results are read from its parameter through OCIAttrGet.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCIDescribeAny", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCIDescribeAny(System.IntPtr svchp, System.IntPtr errhp, System.IntPtr objptr, uint objnm_len, byte objptr_typ, byte info_level, byte objtyp, System.IntPtr dschp);
        
        /// <summary>
        /// Allocates a descriptor of kind dtype under parenth and returns it through descpp. It
        /// must be freed with OCIDescriptorFree, using the same dtype.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCIDescriptorAlloc", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCIDescriptorAlloc(System.IntPtr parenth, ref System.IntPtr descpp, uint dtype, uint xtramem_sz, System.IntPtr usrmempp);
        
        /// <summary>
        /// Frees a descriptor from OCIDescriptorAlloc. dtype must match the kind used at
        /// allocation.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCIDescriptorFree", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCIDescriptorFree(System.IntPtr descp, uint dtype);
        
        /// <summary>
        /// Creates an environment handle and returns it through envhpp. It pairs with OCIInitialize
        /// for older clients, while OCIEnvCreate below does both in one call.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCIEnvInit", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCIEnvInit(ref System.IntPtr envhpp, uint mode, uint xtramemsz, System.IntPtr usrmempp);
        
        /// <summary>
        /// Reads error record recordno, counted from one, from an error or environment handle, as
        /// htype says. errcodep receives the error number, and bufp receives at most bufsiz bytes
        /// of message text. sqlstate is passed as a raw pointer.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCIErrorGet", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCIErrorGet(System.IntPtr hndlp, uint recordno, System.IntPtr sqlstate, ref int errcodep, System.IntPtr bufp, uint bufsiz, uint htype);
        
        /// <summary>
        /// Allocates a handle of kind htype as a child of parenth and returns it through hndlpp.
        /// Each handle is freed with OCIHandleFree under the same htype.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCIHandleAlloc", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCIHandleAlloc(System.IntPtr parenth, ref System.IntPtr hndlpp, uint htype, uint xtramem_sz, System.IntPtr usrmempp);
        
        /// <summary>
        /// Frees a handle allocated with OCIHandleAlloc. htype must match the kind it was allocated
        /// as.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCIHandleFree", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCIHandleFree(System.IntPtr hndlp, uint htype);
        
        /// <summary>
        /// Older process initialization, taking a mode and optional allocator callbacks. Passing
        /// IntPtr.Zero for the three function pointers leaves the default allocator in place.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCIInitialize", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCIInitialize(uint mode, System.IntPtr ctxp, System.IntPtr malocfp, System.IntPtr ralocfp, System.IntPtr mfreefp);
        
        /// <summary>
        /// Converts the login data area at ldap into a service context returned through svchpp.
        /// This lets the cursor and handle interfaces share one connection.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCILdaToSvcCtx", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCILdaToSvcCtx(ref System.IntPtr svchpp, System.IntPtr errhp, System.IntPtr ldap);
        
        /// <summary>
        /// Fetches the parameter descriptor at position pos, counted from one, from a statement or
        /// describe handle into parmdpp. Its attributes are then read with OCIAttrGet.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCIParamGet", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCIParamGet(System.IntPtr hndlp, uint htype, System.IntPtr errhp, ref System.IntPtr parmdpp, uint pos);
        
        /// <summary>
        /// Changes a user's password. The names and both passwords are raw pointers, each paired
        /// with its length.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCIPasswordChange", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCIPasswordChange(System.IntPtr svchp, System.IntPtr errhp, [In()] System.IntPtr user_name, uint usernm_len, [In()] System.IntPtr opasswd, uint opasswd_len, [In()] System.IntPtr npasswd, int npasswd_len, uint mode);
        
        /// <summary>
        /// Resets the server after a break from OCIBreak, so the connection can be used again.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCIReset", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCIReset(System.IntPtr hndlp, System.IntPtr errhp);
        
        /// <summary>
        /// Attaches the server handle srvhp to the database named by the connect string at dblink.
        /// srvhp must be allocated first.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCIServerAttach", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCIServerAttach(System.IntPtr srvhp, System.IntPtr errhp, System.IntPtr dblink, int dblink_len, uint mode);
        
        /// <summary>
        /// Detaches the server handle from its database. Sessions on it should be ended first with
        /// OCISessionEnd.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCIServerDetach", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCIServerDetach(System.IntPtr srvhp, System.IntPtr errhp, uint mode);
        
        /// <summary>
        /// Writes the server's version text into bufp, at most bufsz bytes. hndltype says whether
        /// hndlp is a server handle or a service context.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCIServerVersion", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCIServerVersion(System.IntPtr hndlp, System.IntPtr errhp, System.IntPtr bufp, uint bufsz, byte hndltype);
        
        /// <summary>
        /// Starts a user session on the service context. credt selects the kind of credentials, and
        /// the user name and password are set on usrhp through OCIAttrSet before this call.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCISessionBegin", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCISessionBegin(System.IntPtr svchp, System.IntPtr errhp, System.IntPtr usrhp, uint credt, uint mode);
        
        /// <summary>
        /// Ends a session begun with OCISessionBegin on the same service context.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCISessionEnd", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCISessionEnd(System.IntPtr svchp, System.IntPtr errhp, System.IntPtr usrhp, uint mode);
        
        /// <summary>
        /// Obtains a session, from the pool named by poolName when one is given, and returns the
        /// service context through svchp. retTagInfo and retTagInfo_len return the tag of the
        /// session handed out, and found, written through a reference, reports whether a session
        /// with the requested tag existed.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCISessionGet", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCISessionGet(System.IntPtr envhp, System.IntPtr errhp, ref System.IntPtr svchp, System.IntPtr authhp, System.IntPtr poolName, uint poolName_len, System.IntPtr tagInfo, uint tagInfo_len, ref System.IntPtr retTagInfo, ref uint retTagInfo_len, ref Elrevia.Delphi.LongBool found, uint mode);
        
        /// <summary>
        /// Returns a session from OCISessionGet to its pool. tag and tag_len label it for later
        /// requests.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCISessionRelease", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCISessionRelease(System.IntPtr svchp, System.IntPtr errhp, System.IntPtr tag, uint tag_len, uint mode);
        
        /// <summary>
        /// Creates a session pool on spoolhp. poolName and poolNameLen are outputs naming the pool,
        /// to be passed later to OCISessionGet. sessMin, sessMax and sessIncr bound the pool size
        /// and its growth step, and the connect string, user and password are raw pointers with
        /// lengths.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCISessionPoolCreate", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCISessionPoolCreate(System.IntPtr envhp, System.IntPtr errhp, System.IntPtr spoolhp, ref System.IntPtr poolName, ref uint poolNameLen, System.IntPtr connStr, uint connStrLen, uint sessMin, uint sessMax, uint sessIncr, System.IntPtr userid, uint useridLen, System.IntPtr password, uint passwordLen, uint mode);
        
        /// <summary>
        /// Destroys a pool created with OCISessionPoolCreate. mode passes through unchanged.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCISessionPoolDestroy", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCISessionPoolDestroy(System.IntPtr spoolhp, System.IntPtr errhp, uint mode);
        
        /// <summary>
        /// Starts or resumes a transaction on the service context. timeout is in seconds, and flags
        /// select the kind of transaction.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCITransStart", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCITransStart(System.IntPtr svchp, System.IntPtr errhp, ushort timeout, uint flags);
        
        /// <summary>
        /// Rolls back the current transaction of the service context.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCITransRollback", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCITransRollback(System.IntPtr svchp, System.IntPtr errhp, uint flags);
        
        /// <summary>
        /// Commits the current transaction. For a two-phase transaction, flags select which phase
        /// is run.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCITransCommit", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCITransCommit(System.IntPtr svchp, System.IntPtr errhp, uint flags);
        
        /// <summary>
        /// Detaches the service context from its current transaction, leaving the transaction able
        /// to be resumed with OCITransStart.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCITransDetach", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCITransDetach(System.IntPtr svchp, System.IntPtr errhp, uint flags);
        
        /// <summary>
        /// Prepares the current transaction for two-phase commit.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCITransPrepare", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCITransPrepare(System.IntPtr svchp, System.IntPtr errhp, uint flags);
        
        /// <summary>
        /// Tells the server to forget a heuristically completed global transaction.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCITransForget", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCITransForget(System.IntPtr svchp, System.IntPtr errhp, uint flags);
        
        /// <summary>
        /// Runs a prepared statement. For DML, iters is the number of times to run it over the
        /// bound arrays; for a query, it is the number of rows to fetch into the defines at once.
        /// rowoff is the first array element used. A query run with iters 0 fetches nothing,
        /// leaving the rows to OCIStmtFetch.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCIStmtExecute", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCIStmtExecute(System.IntPtr svchp, System.IntPtr stmtp, System.IntPtr errhp, uint iters, uint rowoff, System.IntPtr snap_in, System.IntPtr snap_out, uint mode);
        
        /// <summary>
        /// Fetches up to nrows rows into the defined buffers. orientation and mode pass through
        /// unchanged.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCIStmtFetch", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCIStmtFetch(System.IntPtr stmtp, System.IntPtr errhp, uint nrows, ushort orientation, uint mode);
        
        /// <summary>
        /// Reports which bind or define handle needs the next piece, returned through hndlpp. The
        /// other pointers receive its type, direction, iteration, index and piece kind.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCIStmtGetPieceInfo", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCIStmtGetPieceInfo(System.IntPtr stmtp, System.IntPtr errhp, ref System.IntPtr hndlpp, System.IntPtr htypep, System.IntPtr in_outp, System.IntPtr iterp, System.IntPtr idxp, System.IntPtr piecep);
        
        /// <summary>
        /// Prepares stmt, stmt_len bytes long, on a statement handle that the caller allocated.
        /// language and mode pass through unchanged.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCIStmtPrepare", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCIStmtPrepare(System.IntPtr stmtp, System.IntPtr errhp, System.IntPtr stmt, uint stmt_len, uint language, uint mode);
        
        /// <summary>
        /// Prepares through the statement cache and returns the statement handle through stmtp. A
        /// statement obtained this way is given back with OCIStmtRelease rather than OCIHandleFree.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCIStmtPrepare2", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCIStmtPrepare2(System.IntPtr svchp, ref System.IntPtr stmtp, System.IntPtr errhp, System.IntPtr stmt, uint stmt_len, System.IntPtr key, uint key_len, uint language, uint mode);
        
        /// <summary>
        /// Releases a statement from OCIStmtPrepare2, optionally under a cache key.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCIStmtRelease", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCIStmtRelease(System.IntPtr stmtp, System.IntPtr errhp, System.IntPtr key, uint key_len, uint mode);
        
        /// <summary>
        /// Sets the buffer, length, piece kind, indicator and return code for the next piece of the
        /// bind or define hndlp.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCIStmtSetPieceInfo", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCIStmtSetPieceInfo(System.IntPtr hndlp, uint htype, System.IntPtr errhp, [In()] System.IntPtr bufp, System.IntPtr alenp, byte piece, [In()] System.IntPtr indp, System.IntPtr rcodep);
        
        /// <summary>
        /// The reverse of OCILdaToSvcCtx: fills the login data area at ldap from a service context.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCISvcCtxToLda", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCISvcCtxToLda(System.IntPtr srvhp, System.IntPtr errhp, System.IntPtr ldap);
        
        /// <summary>
        /// Appends the whole source LOB to the end of the destination LOB.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCILobAppend", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCILobAppend(System.IntPtr svchp, System.IntPtr errhp, System.IntPtr dst_locp, System.IntPtr src_locp);
        
        /// <summary>
        /// Copies a LOB locator. dst_locpp is passed by reference, so the callee can allocate or
        /// replace the destination pointer.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCILobAssign", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCILobAssign(System.IntPtr envhp, System.IntPtr errhp, [In()] System.IntPtr src_locp, ref System.IntPtr dst_locpp);
        
        /// <summary>
        /// Writes the character set form of the LOB into csfrm.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCILobCharSetForm", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCILobCharSetForm(System.IntPtr envhp, System.IntPtr errhp, [In()] System.IntPtr locp, ref byte csfrm);
        
        /// <summary>
        /// Writes the character set id of the LOB into the memory at csid.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCILobCharSetId", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCILobCharSetId(System.IntPtr envhp, System.IntPtr errhp, [In()] System.IntPtr locp, System.IntPtr csid);
        
        /// <summary>
        /// Copies amount units from src_offset in the source to dst_offset in the destination. LOB
        /// offsets count from one, and these amounts and offsets are 32-bit.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCILobCopy", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCILobCopy(System.IntPtr svchp, System.IntPtr errhp, System.IntPtr dst_locp, System.IntPtr src_locp, uint amount, uint dst_offset, uint src_offset);
        
        /// <summary>
        /// Opens the LOB in the given mode. Each open should be matched by OCILobClose.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCILobOpen", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCILobOpen(System.IntPtr svchp, System.IntPtr errhp, System.IntPtr locp, byte mode);
        
        /// <summary>
        /// Closes a LOB opened with OCILobOpen.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCILobClose", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCILobClose(System.IntPtr svchp, System.IntPtr errhp, System.IntPtr locp);
        
        /// <summary>
        /// Reports through flag whether the LOB is open. flag is a reference to an
        /// Elrevia.Delphi.LongBool variable that the callee writes.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCILobIsOpen", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCILobIsOpen(System.IntPtr svchp, System.IntPtr errhp, System.IntPtr locp, ref Elrevia.Delphi.LongBool flag);
        
        /// <summary>
        /// Creates a temporary LOB in the locator locp. csid and csfrm set its character set,
        /// lobtype picks BLOB or CLOB, and duration sets its lifetime. It must be freed with
        /// OCILobFreeTemporary.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCILobCreateTemporary", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCILobCreateTemporary(System.IntPtr svchp, System.IntPtr errhp, System.IntPtr locp, ushort csid, byte csfrm, byte lobtype, int cache, ushort duration);
        
        /// <summary>
        /// Frees a temporary LOB created with OCILobCreateTemporary.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCILobFreeTemporary", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCILobFreeTemporary(System.IntPtr svchp, System.IntPtr errhp, System.IntPtr locp);
        
        /// <summary>
        /// Reports through is_temporary whether locp refers to a temporary LOB.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCILobIsTemporary", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCILobIsTemporary(System.IntPtr envhp, System.IntPtr errhp, System.IntPtr locp, ref Elrevia.Delphi.LongBool is_temporary);
        
        /// <summary>
        /// Turns off the LOB buffering enabled below. Buffered writes should be flushed first with
        /// OCILobFlushBuffer.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCILobDisableBuffering", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCILobDisableBuffering(System.IntPtr svchp, System.IntPtr errhp, System.IntPtr locp);
        
        /// <summary>
        /// Turns on client-side buffering for this LOB, so that its reads and writes go through a
        /// local buffer.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCILobEnableBuffering", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCILobEnableBuffering(System.IntPtr svchp, System.IntPtr errhp, System.IntPtr locp);
        
        /// <summary>
        /// Erases part of a LOB from offset onward. amount points to a 4-byte count that goes in as
        /// the amount requested and comes back as the amount erased.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCILobErase", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCILobErase(System.IntPtr svchp, System.IntPtr errhp, System.IntPtr locp, System.IntPtr amount, uint offset);
        
        /// <summary>
        /// Closes a BFILE opened with OCILobFileOpen.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCILobFileClose", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCILobFileClose(System.IntPtr svchp, System.IntPtr errhp, System.IntPtr filep);
        
        /// <summary>
        /// Reports through flag whether the file behind the BFILE locator exists on the server.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCILobFileExists", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCILobFileExists(System.IntPtr svchp, System.IntPtr errhp, System.IntPtr filep, ref int flag);
        
        /// <summary>
        /// Reads the directory alias and file name of a BFILE. Each is written to raw memory, with
        /// its length pointer in/out.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCILobFileGetName", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCILobFileGetName(System.IntPtr envhp, System.IntPtr errhp, [In()] System.IntPtr filep, System.IntPtr dir_alias, System.IntPtr d_length, System.IntPtr filename, System.IntPtr f_length);
        
        /// <summary>
        /// Reports through flag whether the BFILE is open.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCILobFileIsOpen", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCILobFileIsOpen(System.IntPtr svchp, System.IntPtr errhp, System.IntPtr filep, ref int flag);
        
        /// <summary>
        /// Opens a BFILE for reading.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCILobFileOpen", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCILobFileOpen(System.IntPtr svchp, System.IntPtr errhp, System.IntPtr filep, byte mode);
        
        /// <summary>
        /// Sets the directory alias and file name of a BFILE locator. filepp is the address of the
        /// locator pointer, and each name is paired with its length.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCILobFileSetName", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCILobFileSetName(System.IntPtr envhp, System.IntPtr errhp, System.IntPtr filepp, [In()] System.IntPtr dir_alias, ushort d_length, [In()] System.IntPtr filename, ushort f_length);
        
        /// <summary>
        /// Writes buffered changes of the LOB to the server. flag controls whether the buffer is
        /// kept afterwards.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCILobFlushBuffer", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCILobFlushBuffer(System.IntPtr svchp, System.IntPtr errhp, System.IntPtr locp, uint flag);
        
        /// <summary>
        /// Returns the LOB length through lenp: characters for character LOBs, bytes for binary
        /// ones.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCILobGetLength", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCILobGetLength(System.IntPtr svchp, System.IntPtr errhp, System.IntPtr locp, ref uint lenp);
        
        /// <summary>
        /// Compares two LOB locators and writes the result to the memory at is_equal. It takes no
        /// error handle.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCILobIsEqual", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCILobIsEqual(System.IntPtr envhp, [In()] System.IntPtr x, [In()] System.IntPtr y, System.IntPtr is_equal);
        
        /// <summary>
        /// Loads amount bytes from a BFILE source into a LOB destination, at offsets that count
        /// from one.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCILobLoadFromFile", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCILobLoadFromFile(System.IntPtr svchp, System.IntPtr errhp, System.IntPtr dst_locp, System.IntPtr src_locp, uint amount, uint dst_offset, uint src_offset);
        
        /// <summary>
        /// Reports through is_initialized whether the locator has been initialized.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCILobLocatorIsInit", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCILobLocatorIsInit(System.IntPtr envhp, System.IntPtr errhp, [In()] System.IntPtr locp, ref int is_initialized);
        
        /// <summary>
        /// Reads from offset, counted from one, into bufp, which holds bufl bytes. amtp goes in as
        /// the amount requested and comes back as the amount read. A nonzero cbfp makes the callee
        /// call back once per piece.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCILobRead", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCILobRead(System.IntPtr svchp, System.IntPtr errhp, System.IntPtr locp, ref uint amtp, uint offset, System.IntPtr bufp, uint bufl, System.IntPtr ctxp, System.IntPtr cbfp, ushort csid, byte csfrm);
        
        /// <summary>
        /// A 64-bit form of OCILobRead. byte_amtp and char_amtp are both in/out, and piece selects
        /// first, next or a single read, so LOBs past the 32-bit limit can be read.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCILobRead2", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCILobRead2(System.IntPtr svchp, System.IntPtr errhp, System.IntPtr locp, ref long byte_amtp, ref long char_amtp, long offset, System.IntPtr bufp, long bufl, byte piece, System.IntPtr ctxp, System.IntPtr cbfp, ushort csid, byte csfrm);
        
        /// <summary>
        /// Cuts the LOB down to newlen units.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCILobTrim", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCILobTrim(System.IntPtr svchp, System.IntPtr errhp, System.IntPtr locp, uint newlen);
        
        /// <summary>
        /// Writes bufl bytes from bufp at offset. amtp is in/out, and piece marks first, next or
        /// last when the data is written in several calls.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCILobWrite", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCILobWrite(System.IntPtr svchp, System.IntPtr errhp, System.IntPtr locp, ref uint amtp, uint offset, System.IntPtr bufp, uint bufl, byte piece, System.IntPtr ctxp, System.IntPtr cbfp, ushort csid, byte csfrm);
        
        [DllImport("oci.dll", EntryPoint="OCICacheFlush", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCICacheFlush(System.IntPtr env, System.IntPtr err, [In()] System.IntPtr svc, System.IntPtr context, TGetFlushRef get, ref System.IntPtr @ref);
        
        /// <summary>
        /// Frees every object in the object cache of the service context.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCICacheFree", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCICacheFree(System.IntPtr env, System.IntPtr err, [In()] System.IntPtr svc);
        
        /// <summary>
        /// Refreshes objects in the cache. option and the TGetRefreshRef callback get choose which
        /// objects are refreshed, and the callback is kept alive only for the duration of this
        /// call.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCICacheRefresh", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCICacheRefresh(System.IntPtr env, System.IntPtr err, [In()] System.IntPtr svc, int option, System.IntPtr context, TGetRefreshRef get, ref System.IntPtr @ref);
        
        /// <summary>
        /// Clears the dirty marks on objects in the cache.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCICacheUnmark", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCICacheUnmark(System.IntPtr env, System.IntPtr err, [In()] System.IntPtr svc);
        
        /// <summary>
        /// Unpins the objects in the cache.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCICacheUnpin", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCICacheUnpin(System.IntPtr env, System.IntPtr err, [In()] System.IntPtr svc);
        
        /// <summary>
        /// Copies one object instance and its null structure to another. tdo describes their common
        /// type, and duration and option pass through unchanged.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCIObjectCopy", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCIObjectCopy(System.IntPtr env, System.IntPtr err, [In()] System.IntPtr svc, System.IntPtr source, System.IntPtr null_source, System.IntPtr target, System.IntPtr null_target, System.IntPtr tdo, ushort duration, byte option);
        
        /// <summary>
        /// Reports through exist whether the object instance exists.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCIObjectExists", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCIObjectExists(System.IntPtr env, System.IntPtr err, System.IntPtr ins, ref int exist);
        
        /// <summary>
        /// Flushes one object's changes to the server.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCIObjectFlush", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCIObjectFlush(System.IntPtr env, System.IntPtr err, System.IntPtr pobject);
        
        /// <summary>
        /// Frees an object instance. flags modify how the instance is freed.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCIObjectFree", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCIObjectFree(System.IntPtr env, System.IntPtr err, System.IntPtr instance, ushort flags);
        
        /// <summary>
        /// Reads an attribute of an object. The attribute is chosen by the names at namesp with
        /// lengths at lengths, and name_count gives how many there are. Its null status, null
        /// structure, value and type come back through the last four pointers.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCIObjectGetAttr", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCIObjectGetAttr(System.IntPtr env, System.IntPtr err, System.IntPtr instance, System.IntPtr null_struct, System.IntPtr tdo, System.IntPtr namesp, [In()] System.IntPtr lengths, [In()] uint name_count, [In()] System.IntPtr indexes, [In()] uint index_count, System.IntPtr attr_null_status, System.IntPtr attr_null_structp, System.IntPtr attr_valuep, System.IntPtr attr_tdop);
        
        /// <summary>
        /// Writes a pointer to the instance's null indicator structure into null_structp.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCIObjectGetInd", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCIObjectGetInd(System.IntPtr env, System.IntPtr err, System.IntPtr instance, System.IntPtr null_structp);
        
        /// <summary>
        /// Writes a reference to a persistent object into object_ref.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCIObjectGetObjectRef", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCIObjectGetObjectRef(System.IntPtr env, System.IntPtr err, System.IntPtr pobject, System.IntPtr object_ref);
        
        /// <summary>
        /// Reads property propertyId of an object into prop, with size in/out.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCIObjectGetProperty", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCIObjectGetProperty(System.IntPtr env, System.IntPtr err, [In()] System.IntPtr obj, byte propertyId, System.IntPtr prop, System.IntPtr size);
        
        /// <summary>
        /// Writes a reference to the instance's type into type_ref.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCIObjectGetTypeRef", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCIObjectGetTypeRef(System.IntPtr env, System.IntPtr err, System.IntPtr instance, System.IntPtr type_ref);
        
        /// <summary>
        /// Reports through dirty whether the object has unflushed changes.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCIObjectIsDirty", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCIObjectIsDirty(System.IntPtr env, System.IntPtr err, System.IntPtr ins, ref int dirty);
        
        [DllImport("oci.dll", EntryPoint="OCIObjectIsLocked", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCIObjectIsLocked(System.IntPtr env, System.IntPtr err, System.IntPtr ins, ref int @lock);
        
        /// <summary>
        /// Locks the object on the server.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCIObjectLock", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCIObjectLock(System.IntPtr env, System.IntPtr err, System.IntPtr pobject);
        
        /// <summary>
        /// Marks the instance for deletion at the next flush.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCIObjectMarkDelete", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCIObjectMarkDelete(System.IntPtr env, System.IntPtr err, System.IntPtr instance);
        
        /// <summary>
        /// Marks the object given by reference for deletion, without pinning it.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCIObjectMarkDeleteByRef", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCIObjectMarkDeleteByRef(System.IntPtr env, System.IntPtr err, System.IntPtr object_ref);
        
        /// <summary>
        /// Marks the object as changed, so the next flush writes it.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCIObjectMarkUpdate", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCIObjectMarkUpdate(System.IntPtr env, System.IntPtr err, System.IntPtr pobject);
        
        /// <summary>
        /// Creates a new instance of a type, given by typecode and tdo, returned through instance.
        /// table names the object table for a persistent instance, and duration sets its lifetime.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCIObjectNew", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCIObjectNew(System.IntPtr env, System.IntPtr err, [In()] System.IntPtr svc, ushort typecode, System.IntPtr tdo, System.IntPtr table, ushort duration, int value, ref System.IntPtr instance);
        
        /// <summary>
        /// Pins the object given by reference and writes its address to pobjectp. pin_option,
        /// pin_duration and lock_option pass through unchanged. Each pin is balanced by
        /// OCIObjectUnpin.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCIObjectPin", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCIObjectPin(System.IntPtr env, System.IntPtr err, System.IntPtr object_ref, System.IntPtr corhdl, int pin_option, ushort pin_duration, int lock_option, System.IntPtr pobjectp);
        
        /// <summary>
        /// Sets the object's pin count to zero, so one call undoes every pin.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCIObjectPinCountReset", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCIObjectPinCountReset(System.IntPtr env, System.IntPtr err, System.IntPtr pobject);
        
        /// <summary>
        /// Pins an object table found by schema and object name, each paired with its length, and
        /// returns it through pobject.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCIObjectPinTable", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCIObjectPinTable(System.IntPtr env, System.IntPtr err, [In()] System.IntPtr svc, [In()] System.IntPtr schema_name, uint s_n_length, [In()] System.IntPtr object_name, uint o_n_length, System.IntPtr not_used, ushort pin_duration, ref System.IntPtr pobject);
        
        /// <summary>
        /// Reloads the object's state from the server.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCIObjectRefresh", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCIObjectRefresh(System.IntPtr env, System.IntPtr err, System.IntPtr pobject);
        
        /// <summary>
        /// Sets an attribute of an object, chosen by name as in OCIObjectGetAttr, to attr_value,
        /// with null_status and attr_null_struct giving its null state.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCIObjectSetAttr", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCIObjectSetAttr(System.IntPtr env, System.IntPtr err, System.IntPtr instance, System.IntPtr null_struct, System.IntPtr tdo, System.IntPtr namesp, [In()] System.IntPtr lengths, [In()] uint name_count, [In()] System.IntPtr indexes, [In()] uint index_count, [In()] short null_status, [In()] System.IntPtr attr_null_struct, [In()] System.IntPtr attr_value);
        
        /// <summary>
        /// Clears all marks on the object.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCIObjectUnmark", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCIObjectUnmark(System.IntPtr env, System.IntPtr err, System.IntPtr pobject);
        
        /// <summary>
        /// Clears the marks on the object given by reference.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCIObjectUnmarkByRef", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCIObjectUnmarkByRef(System.IntPtr env, System.IntPtr err, System.IntPtr @ref);
        
        /// <summary>
        /// Removes one pin from the object.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCIObjectUnpin", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCIObjectUnpin(System.IntPtr env, System.IntPtr err, System.IntPtr pobject);
        
        /// <summary>
        /// Looks up a type descriptor object by schema and type name, each with its length, and
        /// returns it through tdo. pin_duration and get_option pass through unchanged.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCITypeByName", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCITypeByName(System.IntPtr env, System.IntPtr err, [In()] System.IntPtr svc, [In()] System.IntPtr schema_name, uint s_length, [In()] System.IntPtr type_name, uint t_length, System.IntPtr version_name, uint v_length, ushort pin_duration, int get_option, ref System.IntPtr tdo);
        
        /// <summary>
        /// Looks up a type descriptor object by type reference and writes it to the memory at tdo.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCITypeByRef", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCITypeByRef(System.IntPtr env, System.IntPtr err, [In()] System.IntPtr type_ref, ushort pin_duration, int get_option, System.IntPtr tdo);
        
        /// <summary>
        /// Appends a copy of elem, with its indicator, to the end of the collection.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCICollAppend", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCICollAppend(System.IntPtr env, System.IntPtr err, [In()] System.IntPtr elem, [In()] System.IntPtr elemind, System.IntPtr coll);
        
        /// <summary>
        /// Copies the whole collection rhs into lhs.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCICollAssign", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCICollAssign(System.IntPtr env, System.IntPtr err, [In()] System.IntPtr rhs, System.IntPtr lhs);
        
        /// <summary>
        /// Replaces the element at index with elem and its indicator.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCICollAssignElem", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCICollAssignElem(System.IntPtr env, System.IntPtr err, int index, [In()] System.IntPtr elem, [In()] System.IntPtr elemind, System.IntPtr coll);
        
        /// <summary>
        /// Reads the element at index. exists tells whether it is present, and elem and elemind
        /// receive pointers into the collection rather than copies.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCICollGetElem", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCICollGetElem(System.IntPtr env, System.IntPtr err, [In()] System.IntPtr coll, int index, ref int exists, ref System.IntPtr elem, ref System.IntPtr elemind);
        
        /// <summary>
        /// Returns the largest size the collection can hold directly as the int result, rather than
        /// a status code. It takes no error handle.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCICollMax", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCICollMax(System.IntPtr env, [In()] System.IntPtr coll);
        
        /// <summary>
        /// Returns the current number of elements through size.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCICollSize", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCICollSize(System.IntPtr env, System.IntPtr err, [In()] System.IntPtr coll, ref int size);
        
        /// <summary>
        /// Removes trim_num elements from the end of the collection.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCICollTrim", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCICollTrim(System.IntPtr env, System.IntPtr err, int trim_num, System.IntPtr coll);
        
        /// <summary>
        /// Copies one OCIDate structure to another. These date calls work on structures in caller
        /// memory and need no environment handle.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCIDateAssign", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCIDateAssign(System.IntPtr err, [In()] System.IntPtr from, System.IntPtr todate);
        
        /// <summary>
        /// Parses d_str_length bytes of date text, using the format and language given with their
        /// lengths, into the OCIDate at date.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCIDateFromText", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCIDateFromText(System.IntPtr err, System.IntPtr date_str, uint d_str_length, [In()] System.IntPtr fmt, byte fmt_length, [In()] System.IntPtr lang_name, uint lang_length, System.IntPtr date);
        
        /// <summary>
        /// Writes the year, month and day of the OCIDate to the three output pointers.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCIDateGetDate", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCIDateGetDate([In()] System.IntPtr date, System.IntPtr year, System.IntPtr month, System.IntPtr day);
        
        /// <summary>
        /// Writes the hour, minute and second of the OCIDate to the three output pointers.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCIDateGetTime", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCIDateGetTime([In()] System.IntPtr date, System.IntPtr hour, System.IntPtr min, System.IntPtr sec);
        
        /// <summary>
        /// Sets the date part of the OCIDate. year is a short, and month and day are single bytes.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCIDateSetDate", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCIDateSetDate(System.IntPtr date, short year, byte month, byte day);
        
        /// <summary>
        /// Sets the time part of the OCIDate from three bytes.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCIDateSetTime", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCIDateSetTime(System.IntPtr date, byte hour, byte min, byte sec);
        
        /// <summary>
        /// Formats the OCIDate as text into buf. buf_size points to a length that goes in as the
        /// capacity and comes back as the length used.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCIDateToText", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCIDateToText(System.IntPtr err, [In()] System.IntPtr date, [In()] System.IntPtr fmt, byte fmt_length, [In()] System.IntPtr lang_name, uint lang_length, System.IntPtr buf_size, System.IntPtr buf);
        
        /// <summary>
        /// Copies one OCINumber to another.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCINumberAssign", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCINumberAssign(System.IntPtr err, [In()] System.IntPtr from, System.IntPtr tonum);
        
        /// <summary>
        /// Compares two OCINumbers and writes the sign of the difference to result: negative, zero
        /// or positive.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCINumberCmp", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCINumberCmp(System.IntPtr err, [In()] System.IntPtr number1, [In()] System.IntPtr number2, ref int result);
        
        /// <summary>
        /// Converts an integer to an OCINumber. inum is passed as ref long, so inum_length should
        /// be 8, the size of a long, for the callee to read the whole value; inum_s_flag says
        /// whether it is signed.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCINumberFromInt", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCINumberFromInt(System.IntPtr err, ref long inum, uint inum_length, uint inum_s_flag, System.IntPtr number);
        
        /// <summary>
        /// Converts a real number to an OCINumber. rnum is a double, so rnum_length should be 8.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCINumberFromReal", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCINumberFromReal(System.IntPtr err, ref double rnum, uint rnum_length, System.IntPtr number);
        
        /// <summary>
        /// Parses numeric text into an OCINumber, using the format and NLS parameters given with
        /// their lengths.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCINumberFromText", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCINumberFromText(System.IntPtr err, [In()] System.IntPtr str, uint str_length, [In()] System.IntPtr fmt, uint fmt_length, [In()] System.IntPtr nls_params, uint nls_p_length, System.IntPtr number);
        
        /// <summary>
        /// Converts an OCINumber to an integer in rsl. With rsl declared as long, rsl_length should
        /// be 8, and rsl_flag says signed or unsigned.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCINumberToInt", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCINumberToInt(System.IntPtr err, System.IntPtr number, uint rsl_length, uint rsl_flag, ref long rsl);
        
        /// <summary>
        /// Converts an OCINumber to a double. rsl_length should be 8 to match the ref double.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCINumberToReal", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCINumberToReal(System.IntPtr err, [In()] System.IntPtr number, uint rsl_length, ref double rsl);
        
        /// <summary>
        /// Formats an OCINumber as text into buf. buf_size goes in as the capacity and comes back
        /// as the length written.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCINumberToText", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCINumberToText(System.IntPtr err, System.IntPtr number, [In()] System.IntPtr fmt, uint fmt_length, [In()] System.IntPtr nls_params, uint nls_p_length, ref uint buf_size, System.IntPtr buf);
        
        /// <summary>
        /// Copies a reference. target is passed by reference so the callee can allocate the
        /// destination.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCIRefAssign", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCIRefAssign(System.IntPtr env, System.IntPtr err, [In()] System.IntPtr source, ref System.IntPtr target);
        
        /// <summary>
        /// Clears the reference so that it refers to nothing.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCIRefClear", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCIRefClear(System.IntPtr env, System.IntPtr @ref);
        
        /// <summary>
        /// Compares two references. The result comes back as the int return value rather than a
        /// status code.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCIRefIsEqual", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCIRefIsEqual(System.IntPtr env, [In()] System.IntPtr x, [In()] System.IntPtr y);
        
        /// <summary>
        /// Tests whether a reference is null. The answer is the int return value.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCIRefIsNull", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCIRefIsNull(System.IntPtr env, [In()] System.IntPtr @ref);
        
        /// <summary>
        /// Writes the reference as hexadecimal text into hex. hex_length goes in as the capacity
        /// and comes back as the length written.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCIRefToHex", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCIRefToHex(System.IntPtr env, System.IntPtr err, [In()] System.IntPtr @ref, System.IntPtr hex, ref uint hex_length);
        
        /// <summary>
        /// Writes the allocated size of the OCIString at vs to the memory at allocsize.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCIStringAllocSize", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCIStringAllocSize(System.IntPtr env, System.IntPtr err, [In()] System.IntPtr vs, System.IntPtr allocsize);
        
        /// <summary>
        /// Copies the OCIString rhs into lhs.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCIStringAssign", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCIStringAssign(System.IntPtr env, System.IntPtr err, [In()] System.IntPtr rhs, System.IntPtr lhs);
        
        /// <summary>
        /// Copies rhs_len bytes of text into the OCIString lhs.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCIStringAssignText", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCIStringAssignText(System.IntPtr env, System.IntPtr err, [In()] System.IntPtr rhs, uint rhs_len, System.IntPtr lhs);
        
        /// <summary>
        /// Returns a pointer to the text inside an OCIString rather than a status. The pointer
        /// refers to memory the string owns.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCIStringPtr", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern System.IntPtr OCIStringPtr(System.IntPtr env, [In()] System.IntPtr vs);
        
        /// <summary>
        /// Resizes the OCIString to new_size bytes.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCIStringResize", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCIStringResize(System.IntPtr env, System.IntPtr err, uint new_size, System.IntPtr str);
        
        /// <summary>
        /// Returns the size of the string's text as a uint rather than a status.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCIStringSize", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern uint OCIStringSize(System.IntPtr env, [In()] System.IntPtr vs);
        
        /// <summary>
        /// Deletes the element at index from an index-by or nested table, leaving a gap.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCITableDelete", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCITableDelete(System.IntPtr env, System.IntPtr err, int index, System.IntPtr tbl);
        
        /// <summary>
        /// Writes to exists whether an element is present at index.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCITableExists", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCITableExists(System.IntPtr env, System.IntPtr err, [In()] System.IntPtr tbl, int index, System.IntPtr exists);
        
        /// <summary>
        /// Writes the first existing index of the table to the memory at index.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCITableFirst", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCITableFirst(System.IntPtr env, System.IntPtr err, [In()] System.IntPtr tbl, System.IntPtr index);
        
        /// <summary>
        /// Writes the last existing index of the table to the memory at index.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCITableLast", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCITableLast(System.IntPtr env, System.IntPtr err, [In()] System.IntPtr tbl, System.IntPtr index);
        
        /// <summary>
        /// Finds the next existing index after index. next_index and exists are written through
        /// references, which lets a loop skip deleted elements.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCITableNext", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCITableNext(System.IntPtr env, System.IntPtr err, int index, [In()] System.IntPtr tbl, ref int next_index, ref int exists);
        
        /// <summary>
        /// Finds the previous existing index before index. The results go to raw pointers rather
        /// than references.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCITablePrev", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCITablePrev(System.IntPtr env, System.IntPtr err, int index, [In()] System.IntPtr tbl, System.IntPtr prev_index, System.IntPtr exists);
        
        /// <summary>
        /// Returns through size the number of elements in the table.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCITableSize", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCITableSize(System.IntPtr env, System.IntPtr err, [In()] System.IntPtr tbl, ref int size);
        
        /// <summary>
        /// Creates and initializes an environment in one call, returning it through envhpp.
        /// IntPtr.Zero for the function pointers keeps the default allocator.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCIEnvCreate", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCIEnvCreate(ref System.IntPtr envhpp, uint mode, [In()] System.IntPtr ctxp, [In()] System.IntPtr malocfp, [In()] System.IntPtr ralocfp, [In()] System.IntPtr mfreefp, uint xtramemsz, System.IntPtr usrmempp);
        
        /// <summary>
        /// Aborts a direct-path load, discarding what was loaded.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCIDirPathAbort", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCIDirPathAbort(System.IntPtr dpctx, System.IntPtr errhp);
        
        /// <summary>
        /// Reads the value pointer, length and flag of one column entry in row rownum of the column
        /// array.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCIDirPathColArrayEntryGet", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCIDirPathColArrayEntryGet(System.IntPtr dpca, System.IntPtr errhp, uint rownum, ushort colIdx, ref System.IntPtr cvalpp, ref uint clenp, System.IntPtr cflgp);
        
        /// <summary>
        /// Sets column colIdx of row rownum in the column array to the value at cvalp, clen bytes
        /// long, with flag cflg. The value memory must stay valid until the array has been
        /// converted to a stream.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCIDirPathColArrayEntrySet", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCIDirPathColArrayEntrySet(System.IntPtr dpca, System.IntPtr errhp, uint rownum, ushort colIdx, System.IntPtr cvalp, uint clen, byte cflg);
        
        /// <summary>
        /// Reads the arrays of value pointers, lengths and flags for a whole row of the column
        /// array.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCIDirPathColArrayRowGet", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCIDirPathColArrayRowGet(System.IntPtr dpca, System.IntPtr errhp, uint rownum, ref System.IntPtr cvalppp, ref System.IntPtr clenpp, System.IntPtr cflgpp);
        
        /// <summary>
        /// Clears the column array so it can be filled again.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCIDirPathColArrayReset", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCIDirPathColArrayReset(System.IntPtr dpca, System.IntPtr errhp);
        
        /// <summary>
        /// Converts rowcnt rows, starting at rowoff, from the column array into the stream dpstr.
        /// The stream is then passed to OCIDirPathLoadStream.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCIDirPathColArrayToStream", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCIDirPathColArrayToStream(System.IntPtr dpca, [In()] System.IntPtr dpctx, System.IntPtr dpstr, System.IntPtr errhp, uint rowcnt, uint rowoff);
        
        /// <summary>
        /// Completes a direct-path load and commits the loaded data.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCIDirPathFinish", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCIDirPathFinish(System.IntPtr dpctx, System.IntPtr errhp);
        
        /// <summary>
        /// Sends a converted stream to the server. The order is: prepare, fill the column array,
        /// convert it to a stream, load the stream, reset the stream and array, and repeat, ending
        /// with finish or abort.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCIDirPathLoadStream", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCIDirPathLoadStream(System.IntPtr dpctx, System.IntPtr dpstr, System.IntPtr errhp);
        
        /// <summary>
        /// Prepares the direct-path context on a service context. This must come before any column
        /// array is filled.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCIDirPathPrepare", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCIDirPathPrepare(System.IntPtr dpctx, System.IntPtr svchp, System.IntPtr errhp);
        
        /// <summary>
        /// Empties the stream so it can be reused after a load.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCIDirPathStreamReset", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCIDirPathStreamReset(System.IntPtr dpstr, System.IntPtr errhp);
        
        /// <summary>
        /// Builds an OCIDateTime descriptor from its parts. fsec is the fractional seconds, and
        /// timezone is text of timezone_length bytes.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCIDateTimeConstruct", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCIDateTimeConstruct(System.IntPtr hndl, System.IntPtr err, System.IntPtr datetime, short year, byte month, byte day, byte hour, byte min, byte sec, uint fsec, System.IntPtr timezone, int timezone_length);
        
        /// <summary>
        /// Validates an OCIDateTime and writes a bit mask of the problems found to valid, which is
        /// zero when the value is valid.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCIDateTimeCheck", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCIDateTimeCheck(System.IntPtr hndl, System.IntPtr err, System.IntPtr date, ref uint valid);
        
        /// <summary>
        /// Parses datetime text, using a format and language given with their lengths, into the
        /// descriptor date.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCIDateTimeFromText", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCIDateTimeFromText(System.IntPtr hndl, System.IntPtr err, System.IntPtr date_str, int d_str_length, System.IntPtr fmt, byte fmt_length, System.IntPtr lang_name, int lang_length, System.IntPtr date);
        
        /// <summary>
        /// Formats an OCIDateTime as text into buf. fsprec sets the fractional-second digits, and
        /// buf_size goes in as the capacity and comes back as the length used.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCIDateTimeToText", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCIDateTimeToText(System.IntPtr hndl, System.IntPtr err, System.IntPtr date, System.IntPtr fmt, byte fmt_length, byte fsprec, System.IntPtr lang_name, int lang_length, ref uint buf_size, System.IntPtr buf);
        
        /// <summary>
        /// Returns the year, month and day of a datetime through ref parameters.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCIDateTimeGetDate", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCIDateTimeGetDate(System.IntPtr hndl, System.IntPtr err, System.IntPtr date, ref short year, ref byte month, ref byte day);
        
        /// <summary>
        /// Returns the hour, minute, second and fractional seconds of a datetime through ref
        /// parameters.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCIDateTimeGetTime", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCIDateTimeGetTime(System.IntPtr hndl, System.IntPtr err, System.IntPtr datetime, ref byte hour, ref byte minute, ref byte sec, ref uint fsec);
        
        /// <summary>
        /// Returns the time zone offset of a datetime as signed hours and minutes, so negative
        /// offsets come back as negative values.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCIDateTimeGetTimeZoneOffset", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCIDateTimeGetTimeZoneOffset(System.IntPtr hndl, System.IntPtr err, System.IntPtr datetime, ref sbyte hour, ref sbyte minute);
        
        /// <summary>
        /// Writes the time zone name into buf. buflen goes in as the capacity and comes back as the
        /// length used.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCIDateTimeGetTimeZoneName", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCIDateTimeGetTimeZoneName(System.IntPtr hndl, System.IntPtr err, System.IntPtr datetime, System.IntPtr buf, ref uint buflen);
        
        /// <summary>
        /// Copies one datetime descriptor to another.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCIDateTimeAssign", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCIDateTimeAssign(System.IntPtr hndl, System.IntPtr err, System.IntPtr src, System.IntPtr dst);
        
        /// <summary>
        /// Compares two datetimes and writes the sign of the difference to result.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCIDateTimeCompare", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCIDateTimeCompare(System.IntPtr hndl, System.IntPtr err, [In()] System.IntPtr date1, [In()] System.IntPtr date2, ref int result);
        
        /// <summary>
        /// Parses str_len bytes of interval text into the interval descriptor result.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCIIntervalFromText", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCIIntervalFromText(System.IntPtr hndl, System.IntPtr err, System.IntPtr inpstr, int str_len, System.IntPtr result);
        
        /// <summary>
        /// Formats an interval as text. lfprec and fsprec set the digits of the leading field and
        /// the fractional seconds, and resultlen receives the length written.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCIIntervalToText", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCIIntervalToText(System.IntPtr hndl, System.IntPtr err, System.IntPtr inter, byte lfprec, byte fsprec, System.IntPtr buffer, uint buflen, ref uint resultlen);
        
        /// <summary>
        /// Validates an interval and writes a bit mask of the problems found to valid.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCIIntervalCheck", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCIIntervalCheck(System.IntPtr hndl, System.IntPtr err, System.IntPtr interval, ref uint valid);
        
        /// <summary>
        /// Copies one interval descriptor to another.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCIIntervalAssign", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCIIntervalAssign(System.IntPtr hndl, System.IntPtr err, System.IntPtr ininter, System.IntPtr outinter);
        
        /// <summary>
        /// Compares two intervals and writes the sign of the difference to result.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCIIntervalCompare", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCIIntervalCompare(System.IntPtr hndl, System.IntPtr err, System.IntPtr inter1, System.IntPtr inter2, ref int result);
        
        /// <summary>
        /// Sets a year-to-month interval from yr and mnth.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCIIntervalSetYearMonth", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCIIntervalSetYearMonth(System.IntPtr hndl, System.IntPtr err, int yr, int mnth, System.IntPtr result);
        
        /// <summary>
        /// Reads the years and months of an interval through ref parameters.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCIIntervalGetYearMonth", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCIIntervalGetYearMonth(System.IntPtr hndl, System.IntPtr err, ref int yr, ref int mnth, System.IntPtr result);
        
        /// <summary>
        /// Sets a day-to-second interval from days, hours, minutes, seconds and fractional seconds.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCIIntervalSetDaySecond", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCIIntervalSetDaySecond(System.IntPtr hndl, System.IntPtr err, int dy, int hr, int mm, int ss, int fsec, System.IntPtr result);
        
        /// <summary>
        /// Reads the days, hours, minutes, seconds and fractional seconds of an interval through
        /// ref parameters.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCIIntervalGetDaySecond", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCIIntervalGetDaySecond(System.IntPtr hndl, System.IntPtr err, ref int dy, ref int hr, ref int mm, ref int ss, ref int fsec, System.IntPtr result);
        
        /// <summary>
        /// Converts an OCINumber to an interval.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCIIntervalFromNumber", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCIIntervalFromNumber(System.IntPtr hndl, System.IntPtr err, System.IntPtr interval, System.IntPtr number);
        
        /// <summary>
        /// Fetches with scrolling: orientation picks first, last, next, prior, absolute or
        /// relative, and scrollOffset gives the row or step for the last two.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCIStmtFetch2", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCIStmtFetch2(System.IntPtr stmtp, System.IntPtr errhp, uint nrows, ushort orientation, int scrollOffset, uint mode);
        
        /// <summary>
        /// Makes a round trip to check that the connection is alive.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCIPing", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCIPing(System.IntPtr svchp, System.IntPtr errhp, uint mode);
        
        /// <summary>
        /// Creates an empty XMLType instance for the duration dur. The element name and schema URL
        /// are ANSI strings, each followed by its length.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCIXMLTypeNew", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCIXMLTypeNew(System.IntPtr svchp, System.IntPtr errhp, ushort dur, string elname, uint elname_Len, string schemaURL, uint schemaURL_Len, ref System.IntPtr retInstance);
        
        /// <summary>
        /// Creates an XMLType from a source pointer whose kind is given by src_type, returned
        /// through retInstance.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCIXMLTypeCreateFromSrc", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCIXMLTypeCreateFromSrc(System.IntPtr svchp, System.IntPtr errhp, ushort dur, byte src_type, System.IntPtr src_ptr, int ind, ref System.IntPtr retInstance);
        
        /// <summary>
        /// Extracts the part of doc matched by xpathexpr, resolving prefixes with nsmap, and
        /// returns it as a new document through retDoc.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCIXMLTypeExtract", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCIXMLTypeExtract(System.IntPtr errhp, System.IntPtr doc, ushort dur, string xpathexpr, uint xpathexpr_Len, string nsmap, uint nsmap_Len, ref System.IntPtr retDoc);
        
        /// <summary>
        /// Applies the stylesheet xsldoc to doc and returns the result through retDoc.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCIXMLTypeTransform", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCIXMLTypeTransform(System.IntPtr errhp, ushort dur, System.IntPtr doc, System.IntPtr xsldoc, ref System.IntPtr retDoc);
        
        /// <summary>
        /// Writes to retval whether xpathexpr matches anything in doc.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCIXMLTypeExists", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCIXMLTypeExists(System.IntPtr errhp, System.IntPtr doc, string xpathexpr, uint xpathexpr_Len, string nsmap, uint nsmap_Len, ref uint retval);
        
        /// <summary>
        /// Writes to retval whether doc is based on a schema.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCIXMLTypeIsSchemaBased", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCIXMLTypeIsSchemaBased(System.IntPtr errhp, System.IntPtr doc, ref uint retval);
        
        /// <summary>
        /// Returns the schema document, its URL and the root element name, each string with its
        /// length, through ref parameters.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCIXMLTypeGetSchema", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCIXMLTypeGetSchema(System.IntPtr errhp, System.IntPtr doc, ref System.IntPtr schemadoc, ref System.IntPtr schemaURL, ref uint schemaURL_Len, ref System.IntPtr rootelem, ref uint rootelem_Len);
        
        /// <summary>
        /// Validates doc against the schema at schemaURL and writes the outcome to retval.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCIXMLTypeValidate", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCIXMLTypeValidate(System.IntPtr errhp, System.IntPtr doc, string schemaURL, uint schemaURL_Len, ref uint retval);
        
        /// <summary>
        /// Returns a DOM for doc through retDom. It is freed with OCIDOMFree.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCIXMLTypeGetDOM", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCIXMLTypeGetDOM(System.IntPtr errhp, System.IntPtr doc, ushort dur, ref System.IntPtr retDom);
        
        /// <summary>
        /// Builds an XMLType from a DOM document, returned through retXMLType.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCIXMLTypeGetFromDOM", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCIXMLTypeGetFromDOM(System.IntPtr errhp, System.IntPtr domdoc, ref System.IntPtr retXMLType);
        
        /// <summary>
        /// Frees a DOM obtained with OCIXMLTypeGetDOM.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCIDOMFree", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCIDOMFree(System.IntPtr errhp, System.IntPtr domdoc);
        
        /// <summary>
        /// The XML stream functions are declared twice: these three load from oraclient9.dll, and
        /// the three ending in 10 load the same exports from oci.dll. P/Invoke loads a library the
        /// first time one of its methods is called, so a set whose library is absent causes no
        /// error as long as it is not called.
        /// </summary>
        [DllImport("oraclient9.dll", EntryPoint="OCIPStreamFromXMLType", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCIPStreamFromXMLType(System.IntPtr errhp, System.IntPtr phOCIDescriptor, System.IntPtr pobject, int res);
        
        /// <summary>
        /// Reads from an XML stream into pStr. Len goes in as the buffer size and comes back as the
        /// number of bytes read.
        /// </summary>
        [DllImport("oraclient9.dll", EntryPoint="OCIPStreamRead", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCIPStreamRead(System.IntPtr errhp, System.IntPtr phOCIDescriptor, System.IntPtr pStr, ref long Len, int res);
        
        /// <summary>
        /// Closes an XML stream opened with OCIPStreamFromXMLType.
        /// </summary>
        [DllImport("oraclient9.dll", EntryPoint="OCIPStreamClose", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCIPStreamClose(System.IntPtr errhp, System.IntPtr phOCIDescriptor);
        
        /// <summary>
        /// Same export as OCIPStreamFromXMLType, loaded from oci.dll instead of oraclient9.dll.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCIPStreamFromXMLType", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCIPStreamFromXMLType10(System.IntPtr errhp, System.IntPtr phOCIDescriptor, System.IntPtr pobject, int res);
        
        /// <summary>
        /// Same as OCIPStreamRead, from oci.dll; Len is in/out as there.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCIPStreamRead", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCIPStreamRead10(System.IntPtr errhp, System.IntPtr phOCIDescriptor, System.IntPtr pStr, ref long Len, int res);
        
        /// <summary>
        /// Same as OCIPStreamClose, from oci.dll.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCIPStreamClose", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCIPStreamClose10(System.IntPtr errhp, System.IntPtr phOCIDescriptor);
        
        /// <summary>
        /// Returns the five parts of the client library's version through ref ints.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCIClientVersion", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCIClientVersion(ref int major_version, ref int minor_version, ref int update_num, ref int patch_num, ref int port_update_num);
        
        /// <summary>
        /// Converts a rowid descriptor to text in outbfp. outbflp goes in as the capacity and comes
        /// back as the length written.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCIRowidToChar", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCIRowidToChar(System.IntPtr rowidDesc, System.IntPtr outbfp, ref ushort outbflp, System.IntPtr errhp);
        
        /// <summary>
        /// Registers the subscriptions in the array whose address is passed through subscrhpp;
        /// count gives how many there are.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCISubscriptionRegister", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCISubscriptionRegister(System.IntPtr svchp, ref System.IntPtr subscrhpp, ushort count, System.IntPtr errhp, uint mode);
        
        /// <summary>
        /// Unregisters one subscription handle.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCISubscriptionUnRegister", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCISubscriptionUnRegister(System.IntPtr svchp, System.IntPtr subscrhp, System.IntPtr errhp, uint mode);
        
        /// <summary>
        /// Enables notifications for a subscription.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCISubscriptionEnable", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCISubscriptionEnable(System.IntPtr subscrhp, System.IntPtr errhp, uint mode);
        
        /// <summary>
        /// Disables notifications for a subscription until it is enabled again.
        /// </summary>
        [DllImport("oci.dll", EntryPoint="OCISubscriptionDisable", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OCISubscriptionDisable(System.IntPtr subscrhp, System.IntPtr errhp, uint mode);
        
        /// <summary>
        /// Gets a service context and environment from oramts.dll for the given user, password and
        /// database, all marshaled as ANSI strings, and returns both handles through ref
        /// parameters.
        /// </summary>
        [DllImport("oramts.dll", EntryPoint="OraMTSSvcGet", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OraMTSSvcGet(string lpUName, string lpPsswd, string lpDbnam, ref System.IntPtr pOCISvc, ref System.IntPtr pOCIEnv, uint ConFlg);
        
        /// <summary>
        /// Releases a service context obtained from OraMTSSvcGet.
        /// </summary>
        [DllImport("oramts.dll", EntryPoint="OraMTSSvcRel", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OraMTSSvcRel(System.IntPtr OCISvc);
        
        /// <summary>
        /// Joins the service context to a distributed transaction. lpTrans is an interface, so the
        /// marshaler passes it as a COM interface pointer.
        /// </summary>
        [DllImport("oramts.dll", EntryPoint="OraMTSJoinTxn", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OraMTSJoinTxn(System.IntPtr svchp, Devart.Dac.ICRTransactionSC lpTrans);
        
        /// <summary>
        /// Gets an enlistment context for the given credentials and service context, returned
        /// through pCtxt. It is released with OraMTSEnlCtxRel.
        /// </summary>
        [DllImport("oramts.dll", EntryPoint="OraMTSEnlCtxGet", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OraMTSEnlCtxGet(string lpUName, string lpPsswd, string lpDbnam, System.IntPtr pOCISvc, System.IntPtr errhp, uint dwFlags, ref System.IntPtr pCtxt);
        
        /// <summary>
        /// Releases an enlistment context from OraMTSEnlCtxGet.
        /// </summary>
        [DllImport("oramts.dll", EntryPoint="OraMTSEnlCtxRel", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OraMTSEnlCtxRel(System.IntPtr pCtxt);
        
        /// <summary>
        /// Enlists the service context in the transaction lpTrans. dwFlags passes through
        /// unchanged.
        /// </summary>
        [DllImport("oramts.dll", EntryPoint="OraMTSSvcEnlist", CharSet=CharSet.Ansi, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
        public static extern int OraMTSSvcEnlist(System.IntPtr OCISvc, System.IntPtr OCIErr, Devart.Dac.ICRTransactionSC lpTrans, int dwFlags);
        
        /// <summary>
        /// Runs once, before the first use of any static member here, including the extern methods.
        /// </summary>
        static OraCallCLRUni() {
            // RunClassConstructor runs a type's static constructor only if it has not already run,
            // so these four calls fix the order in which the dependent classes initialize without
            // repeating work.
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(MTSCall).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(CRTypes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(OraCallUni).TypeHandle);
            // Calls the public initialization hook last, after the four types above are
            // initialized.
            InitializeLibrary();
        }
        
        /// <summary>
        /// Public, so a caller can force the static constructor to run early. Calling this method
        /// triggers the constructor, which in turn calls it again; this method itself does nothing.
        /// </summary>
        public static void InitializeLibrary() {
        }
    }
}
