/*
 * Declares status codes, flag values and type codes, plus the flat native entry points of
 * DbxIntf.dll, for driving a SQL driver layer from managed code. Each function takes a handle as
 * its first argument and returns a ushort status, and the DBXERR_* constants give names to status
 * values. Handles chain from one family to the next: GetSQLDriver writes a driver handle,
 * ISQLDriver_getSQLConnection turns it into a connection, and the connection yields command and
 * metadata handles. Command execution and metadata queries in turn write cursor handles, which
 * ISQLCursor_next and the ISQLCursor_get* readers consume. No state is kept on the managed side,
 * and each handle family has its own release export.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Text;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;

namespace Elrevia.Vcl.Units
{
  /// <summary>
  /// Holds only constants and static externs with no instance state, so callers use every member
  /// through the type name.
  /// </summary>
  public sealed class DBXpress
  {
		public const byte MAXNAMELEN = 64 /*(0x40)*/;
		public const byte NAMEBUFLEN = 32 /*(0x20)*/;
		/// <summary>
		/// SQL_ERROR is the one signed constant because -1 does not fit a byte. The functions below
		/// return ushort and byte constants widen implicitly, so a check such as status !=
		/// DBXERR_NONE needs no casts.
		/// </summary>
		public const sbyte SQL_ERROR = -1;
		public const byte SQL_NULL_DATA = 100 /*(0x64)*/;
		/// <summary>
		/// Status codes from DBXERR_NONE (0) to DBXERR_NOTABLE (25) run without gaps.
		/// </summary>
		public const byte DBXERR_NONE = 0;
		public const byte DBXERR_WARNING = 1;
		public const byte DBXERR_NOMEMORY = 2;
		public const byte DBXERR_INVALIDFLDTYPE = 3;
		public const byte DBXERR_INVALIDHNDL = 4;
		public const byte DBXERR_NOTSUPPORTED = 5;
		public const byte DBXERR_INVALIDTIME = 6;
		public const byte DBXERR_INVALIDXLATION = 7;
		public const byte DBXERR_OUTOFRANGE = 8;
		public const byte DBXERR_INVALIDPARAM = 9;
		public const byte DBXERR_EOF = 10;
		public const byte DBXERR_SQLPARAMNOTSET = 11;
		public const byte DBXERR_INVALIDUSRPASS = 12;
		public const byte DBXERR_INVALIDPRECISION = 13;
		public const byte DBXERR_INVALIDLEN = 14;
		public const byte DBXERR_INVALIDTXNISOLEVEL = 15;
		public const byte DBXERR_INVALIDTXNID = 16;
		public const byte DBXERR_DUPLICATETXNID = 17;
		public const byte DBXERR_DRIVERRESTRICTED = 18;
		public const byte DBXERR_LOCALTRANSACTIVE = 19;
		public const byte DBXERR_MULTIPLETRANSNOTENABLED = 20;
		public const byte DBXERR_CONNECTIONFAILED = 21;
		public const byte DBXERR_DRIVERINITFAILED = 22;
		public const byte DBXERR_OPTLOCKFAILED = 23;
		public const byte DBXERR_INVALIDREF = 24;
		public const byte DBXERR_NOTABLE = 25;
		/// <summary>
		/// Codes from 100 up sit apart from the 0 to 25 block. DBXERR_NODATA, DBX_MAXSTATICERRORS
		/// and SQL_NULL_DATA all equal 100, so a status compared against any one of them matches
		/// all three, while DBXERR_SQLERROR is 101.
		/// </summary>
		public const byte DBXERR_NODATA = 100 /*(0x64)*/;
		public const byte DBX_MAXSTATICERRORS = 100 /*(0x64)*/;
		public const byte DBXERR_SQLERROR = 101 /*(0x65)*/;
		/// <summary>
		/// Trace categories are distinct powers of two from 1 to 1024, so they combine with |. For
		/// example, trQPREPARE | trQEXECUTE is 3, and trUNKNOWN (0) adds no bit. From trVENDOR
		/// (256) on, the values no longer fit a byte, which is why those three are ushort. An OR of
		/// every flag is 2047.
		/// </summary>
		public const byte trUNKNOWN = 0;
		public const byte trQPREPARE = 1;
		public const byte trQEXECUTE = 2;
		public const byte trERROR = 4;
		public const byte trSTMT = 8 /*(0x8)*/;
		public const byte trCONNECT = 16 /*(0x10)*/;
		public const byte trTRANSACT = 32 /*(0x20)*/;
		public const byte trBLOB = 64 /*(0x40)*/;
		public const byte trMISC = 128 /*(0x80)*/;
		public const ushort trVENDOR = 256 /*(0x100)*/;
		public const ushort trDATAIN = 512 /*(0x200)*/;
		public const ushort trDATAOUT = 1024 /*(0x400)*/;
		/// <summary>
		/// Within each group the kind flags are powers of two and OR together, so eSQLTable |
		/// eSQLView is 3. The groups reuse the same small values (eSQLTable, eSQLProcedure,
		/// eSQLRowId and eSQLNonUnique are all 1). A flag therefore has meaning only together with
		/// the uint kind argument it is passed to, such as TableType, ProcType, ColType or
		/// IndexType below.
		/// </summary>
		public const byte eSQLTable = 1;
		public const byte eSQLView = 2;
		public const byte eSQLSystemTable = 4;
		public const byte eSQLSynonym = 8 /*(0x8)*/;
		public const byte eSQLTempTable = 16 /*(0x10)*/;
		public const byte eSQLLocal = 32 /*(0x20)*/;
		public const byte eSQLProcedure = 1;
		public const byte eSQLFunction = 2;
		public const byte eSQLPackage = 4;
		public const byte eSQLSysProcedure = 8 /*(0x8)*/;
		public const byte eSQLRowId = 1;
		public const byte eSQLRowVersion = 2;
		public const byte eSQLAutoIncr = 4 /*(0x4)*/;
		public const byte eSQLDefault = 8 /*(0x8)*/;
		public const byte eSQLNonUnique = 1;
		public const byte eSQLUnique = 2;
		public const byte eSQLPrimaryKey = 4 /*(0x4)*/;
		/// <summary>
		/// Logical field types run from 0 to 25 without gaps, and MAXLOGFLDTYPES (26) is their
		/// count. A table indexed by logical type needs 26 slots, and a valid index is below
		/// MAXLOGFLDTYPES.
		/// </summary>
		public const byte fldUNKNOWN = 0;
		public const byte fldZSTRING = 1;
		public const byte fldDATE = 2;
		public const byte fldBLOB = 3;
		public const byte fldBOOL = 4 /*(0x4)*/;
		public const byte fldINT16 = 5;
		public const byte fldINT32 = 6;
		public const byte fldFLOAT = 7;
		public const byte fldBCD = 8 /*(0x8)*/;
		public const byte fldBYTES = 9;
		public const byte fldTIME = 10 /*(0xA)*/;
		public const byte fldTIMESTAMP = 11 /*(0xB)*/;
		public const byte fldUINT16 = 12 /*(0xC)*/;
		public const byte fldUINT32 = 13 /*(0xD)*/;
		public const byte fldFLOATIEEE = 14 /*(0xE)*/;
		public const byte fldVARBYTES = 15 /*(0xF)*/;
		public const byte fldLOCKINFO = 16 /*(0x10)*/;
		public const byte fldCURSOR = 17 /*(0x11)*/;
		public const byte fldINT64 = 18 /*(0x12)*/;
		public const byte fldUINT64 = 19 /*(0x13)*/;
		public const byte fldADT = 20 /*(0x14)*/;
		public const byte fldARRAY = 21 /*(0x15)*/;
		public const byte fldREF = 22 /*(0x16)*/;
		public const byte fldTABLE = 23 /*(0x17)*/;
		public const byte fldDATETIME = 24 /*(0x18)*/;
		public const byte fldFMTBCD = 25 /*(0x19)*/;
		public const byte MAXLOGFLDTYPES = 26 /*(0x1A)*/;
		/// <summary>
		/// Subtype values overlap the logical type values (fldstMONEY and fldARRAY are both 21), so
		/// a subtype can be read only together with its logical type. ISQLCommand_setParameter and
		/// ISQLCursor_getColumnType carry the two as separate arguments.
		/// </summary>
		public const byte fldstMONEY = 21 /*(0x15)*/;
		public const byte fldstMEMO = 22 /*(0x16)*/;
		public const byte fldstBINARY = 23 /*(0x17)*/;
		public const byte fldstFMTMEMO = 24 /*(0x18)*/;
		public const byte fldstOLEOBJ = 25 /*(0x19)*/;
		public const byte fldstGRAPHIC = 26 /*(0x1A)*/;
		public const byte fldstDBSOLEOBJ = 27 /*(0x1B)*/;
		public const byte fldstTYPEDBINARY = 28 /*(0x1C)*/;
		public const byte fldstACCOLEOBJ = 30 /*(0x1E)*/;
		public const byte fldstHMEMO = 33 /*(0x21)*/;
		public const byte fldstHBINARY = 34 /*(0x22)*/;
		public const byte fldstBFILE = 36 /*(0x24)*/;

		/// <summary>
		/// These subtypes fill the gaps left by the block above (29, 31, 32, 35 and 37), with
		/// fldstPASSWORD at 1. No two subtype constants share a value.
		/// </summary>
		public const byte fldstPASSWORD = 1;
		public const byte fldstFIXED = 31 /*(0x1F)*/;
		public const byte fldstUNICODE = 32 /*(0x20)*/;
		public const byte fldstAUTOINC = 29 /*(0x1D)*/;
		public const byte fldstADTNestedTable = 35 /*(0x23)*/;
		public const byte fldstADTDATE = 37 /*(0x25)*/;
		
		/// <summary>
		/// Each extern binds by its own name to a DbxIntf.dll export, so renaming a method breaks
		/// the binding, while the overloads below share one export and differ only in marshaling.
		/// The library is loaded on first call, so a missing DLL shows up at that point as
		/// DllNotFoundException. CharSet.Ansi converts every string argument to the system ANSI
		/// code page. pDriver is ref, so the caller's variable receives the driver handle.
		/// </summary>
		[DllImport("DbxIntf.dll", CharSet = CharSet.Ansi)]
		public static extern ushort GetSQLDriver([HMODULE] int DriverLib, string DriverFunc, string VendorLib, string SResourceFile, ref IntPtr pDriver);
		[DllImport("DbxIntf.dll", CharSet = CharSet.Ansi)]
		public static extern ushort ISQLDriver_getSQLConnection([In] IntPtr Handle, ref IntPtr pConn);
		[DllImport("DbxIntf.dll", CharSet = CharSet.Ansi)]
		public static extern ushort ISQLDriver_SetOption([In] IntPtr Handle, TSQLDriverOption eDOption, int PropValue);
		/// <summary>
		/// The marshaler does not size PropValue, so this caller-owned unmanaged buffer must hold
		/// whatever the driver writes, and MaxLength, being a short, can state at most 32767.
		/// Length is ref here rather than out, so C# requires it to be initialized before the call.
		/// </summary>
		[DllImport("DbxIntf.dll", CharSet = CharSet.Ansi)]
		public static extern ushort ISQLDriver_GetOption([In] IntPtr Handle, TSQLDriverOption eDOption, [In] IntPtr PropValue, short MaxLength, ref short Length);
		[DllImport("DbxIntf.dll", CharSet = CharSet.Ansi)]
		public static extern ushort ISQLDriver_release([In] IntPtr Handle);
		[DllImport("DbxIntf.dll", CharSet = CharSet.Ansi)]
		public static extern ushort ISQLConnection_connect([In] IntPtr Handle, string ServerName, string UserName, string Password);
		[DllImport("DbxIntf.dll", CharSet = CharSet.Ansi)]
		public static extern ushort ISQLConnection_disconnect([In] IntPtr Handle);
		[DllImport("DbxIntf.dll", CharSet = CharSet.Ansi)]
		public static extern ushort ISQLConnection_release([In] IntPtr Handle);
		[DllImport("DbxIntf.dll", CharSet = CharSet.Ansi)]
		public static extern ushort ISQLConnection_getSQLCommand([In] IntPtr Handle, out IntPtr pComm);
		[DllImport("DbxIntf.dll", CharSet = CharSet.Ansi)]
		public static extern ushort ISQLConnection_getSQLMetaData([In] IntPtr Handle, out IntPtr pMetaData);
		[DllImport("DbxIntf.dll", CharSet = CharSet.Ansi)]
		public static extern ushort ISQLConnection_SetOption([In] IntPtr Handle, TSQLConnectionOption eConnectOption, int lValue);
		[DllImport("DbxIntf.dll", CharSet = CharSet.Ansi)]
		public static extern ushort ISQLConnection_SetOption([In] IntPtr Handle, TSQLConnectionOption eConnectOption, TSQLCallbackEvent lValue);
		[DllImport("DbxIntf.dll", CharSet = CharSet.Ansi)]
		public static extern ushort ISQLConnection_SetOption([In] IntPtr Handle, TSQLConnectionOption eConnectOption, string lValue);
		[DllImport("DbxIntf.dll", CharSet = CharSet.Ansi)]
		public static extern ushort ISQLConnection_GetOption([In] IntPtr Handle, TSQLConnectionOption eDOption, [In] IntPtr PropValue, short MaxLength, out short Length);
		/// <summary>
		/// Passes the address of the caller's uint, so a four-byte option value lands directly in
		/// that variable instead of a separate unmanaged buffer.
		/// </summary>
		[DllImport("DbxIntf.dll", CharSet = CharSet.Ansi)]
		public static extern ushort ISQLConnection_GetOption([In] IntPtr Handle, TSQLConnectionOption eDOption, ref uint PropValue, short MaxLength, out short Length);
		[DllImport("DbxIntf.dll", CharSet = CharSet.Ansi)]
		public static extern ushort ISQLConnection_beginTransaction([In] IntPtr Handle, [In] IntPtr TranID);
		[DllImport("DbxIntf.dll", CharSet = CharSet.Ansi)]
		public static extern ushort ISQLConnection_commit([In] IntPtr Handle, [In] IntPtr TranID);
		[DllImport("DbxIntf.dll", CharSet = CharSet.Ansi)]
		public static extern ushort ISQLConnection_rollback([In] IntPtr Handle, [In] IntPtr TranID);
		[DllImport("DbxIntf.dll", CharSet = CharSet.Ansi)]
		public static extern ushort ISQLConnection_getErrorMessage([In] IntPtr Handle, StringBuilder Error);
		[DllImport("DbxIntf.dll", CharSet = CharSet.Ansi)]
		public static extern ushort ISQLConnection_getErrorMessageLen([In] IntPtr Handle, out short ErrorLen);
		[DllImport("DbxIntf.dll", CharSet = CharSet.Ansi)]
		public static extern ushort ISQLCommand_SetOption([In] IntPtr Handle, TSQLCommandOption eSqlCommandOption, int ulValue);
		/// <summary>
		/// The string overload marshals an ANSI copy freed after the call, while the int overload
		/// passes the number as is; both reach one export.
		/// </summary>
		[DllImport("DbxIntf.dll", CharSet = CharSet.Ansi)]
		public static extern ushort ISQLCommand_SetOption([In] IntPtr Handle, TSQLCommandOption eSqlCommandOption, string ulValue);
		[DllImport("DbxIntf.dll", CharSet = CharSet.Ansi)]
		public static extern ushort ISQLCommand_GetOption([In] IntPtr Handle, TSQLCommandOption eSqlCommandOption, [In] IntPtr PropValue, short MaxLength, out short Length);
		[DllImport("DbxIntf.dll", CharSet = CharSet.Ansi)]
		public static extern ushort ISQLCommand_setParameter([In] IntPtr Handle, ushort ulParameter, ushort ulChildPos, TSTMTParamType eParamType, ushort uLogType, ushort uSubType, int iPrecision, int iScale, uint Length, [In] IntPtr pBuffer, int lInd);
		[DllImport("DbxIntf.dll", CharSet = CharSet.Ansi)]
		public static extern ushort ISQLCommand_getParameter([In] IntPtr Handle, ushort ParameterNumber, ushort ulChildPos, [In] IntPtr Value, int Length, ref int IsBlank);
		[DllImport("DbxIntf.dll", CharSet = CharSet.Ansi)]
		public static extern ushort ISQLCommand_prepare([In] IntPtr Handle, string SQL, ushort ParamCount);
		[DllImport("DbxIntf.dll", CharSet = CharSet.Ansi)]
		public static extern ushort ISQLCommand_execute([In] IntPtr Handle, ref IntPtr Cursor);
		[DllImport("DbxIntf.dll", CharSet = CharSet.Ansi)]
		public static extern ushort ISQLCommand_executeImmediate([In] IntPtr Handle, string SQL, ref IntPtr Cursor);
		[DllImport("DbxIntf.dll", CharSet = CharSet.Ansi)]
		public static extern ushort ISQLCommand_getNextCursor([In] IntPtr Handle, ref IntPtr Cursor);
		[DllImport("DbxIntf.dll", CharSet = CharSet.Ansi)]
		public static extern ushort ISQLCommand_getRowsAffected([In] IntPtr Handle, ref uint Rows);
		[DllImport("DbxIntf.dll", CharSet = CharSet.Ansi)]
		public static extern ushort ISQLCommand_close([In] IntPtr Handle);
		[DllImport("DbxIntf.dll", CharSet = CharSet.Ansi)]
		public static extern ushort ISQLCommand_release([In] IntPtr Handle);
		[DllImport("DbxIntf.dll", CharSet = CharSet.Ansi)]
		public static extern ushort ISQLCommand_getErrorMessage([In] IntPtr Handle, StringBuilder Error);
		[DllImport("DbxIntf.dll", CharSet = CharSet.Ansi)]
		public static extern ushort ISQLCommand_getErrorMessageLen([In] IntPtr Handle, out short ErrorLen);
		[DllImport("DbxIntf.dll", CharSet = CharSet.Ansi)]
		public static extern ushort ISQLCursor_SetOption([In] IntPtr Handle, TSQLCursorOption eOption, int PropValue);
		[DllImport("DbxIntf.dll", CharSet = CharSet.Ansi)]
		public static extern ushort ISQLCursor_GetOption([In] IntPtr Handle, TSQLCursorOption eOption, [In] IntPtr PropValue, short MaxLength, out short Length);
		[DllImport("DbxIntf.dll", CharSet = CharSet.Ansi)]
		public static extern ushort ISQLCursor_getErrorMessage([In] IntPtr Handle, StringBuilder Error);
		[DllImport("DbxIntf.dll", CharSet = CharSet.Ansi)]
		public static extern ushort ISQLCursor_getErrorMessageLen([In] IntPtr Handle, out short ErrorLen);
		[DllImport("DbxIntf.dll", CharSet = CharSet.Ansi)]
		public static extern ushort ISQLCursor_getColumnCount([In] IntPtr Handle, ref ushort pColumns);
		[DllImport("DbxIntf.dll", CharSet = CharSet.Ansi)]
		public static extern ushort ISQLCursor_getColumnNameLength([In] IntPtr Handle, ushort ColumnNumber, ref ushort pLen);
		[DllImport("DbxIntf.dll", CharSet = CharSet.Ansi)]
		public static extern ushort ISQLCursor_getColumnName([In] IntPtr Handle, ushort ColumnNumber, StringBuilder pColumnName);
		[DllImport("DbxIntf.dll", CharSet = CharSet.Ansi)]
		public static extern ushort ISQLCursor_getColumnType([In] IntPtr Handle, ushort ColumnNumber, ref ushort puType, ref ushort puSubType);
		[DllImport("DbxIntf.dll", CharSet = CharSet.Ansi)]
		public static extern ushort ISQLCursor_getColumnLength([In] IntPtr Handle, ushort ColumnNumber, ref uint pLength);
		[DllImport("DbxIntf.dll", CharSet = CharSet.Ansi)]
		public static extern ushort ISQLCursor_getColumnPrecision([In] IntPtr Handle, ushort ColumnNumber, ref short piPrecision);
		[DllImport("DbxIntf.dll", CharSet = CharSet.Ansi)]
		public static extern ushort ISQLCursor_getColumnScale([In] IntPtr Handle, ushort ColumnNumber, ref short piScale);
		[DllImport("DbxIntf.dll", CharSet = CharSet.Ansi)]
		public static extern ushort ISQLCursor_isNullable([In] IntPtr Handle, ushort ColumnNumber, ref LongBool Nullable);
		[DllImport("DbxIntf.dll", CharSet = CharSet.Ansi)]
		public static extern ushort ISQLCursor_isAutoIncrement([In] IntPtr Handle, ushort ColumnNumber, ref LongBool AutoIncr);
		[DllImport("DbxIntf.dll", CharSet = CharSet.Ansi)]
		public static extern ushort ISQLCursor_isReadOnly([In] IntPtr Handle, ushort ColumnNumber, ref LongBool ReadOnly);
		[DllImport("DbxIntf.dll", CharSet = CharSet.Ansi)]
		public static extern ushort ISQLCursor_isSearchable([In] IntPtr Handle, ushort ColumnNumber, ref LongBool Searchable);
		[DllImport("DbxIntf.dll", CharSet = CharSet.Ansi)]
		public static extern ushort ISQLCursor_isBlobSizeExact([In] IntPtr Handle, ushort ColumnNumber, ref LongBool IsExact);
		[DllImport("DbxIntf.dll", CharSet = CharSet.Ansi)]
		public static extern ushort ISQLCursor_next([In] IntPtr Handle);
		[DllImport("DbxIntf.dll", CharSet = CharSet.Ansi)]
		public static extern ushort ISQLCursor_release([In] IntPtr Handle);
		[DllImport("DbxIntf.dll", CharSet = CharSet.Ansi)]
		public static extern ushort ISQLCursor_getString([In] IntPtr Handle, ushort ColumnNumber, [In] IntPtr Value, ref LongBool IsBlank);
		[DllImport("DbxIntf.dll", CharSet = CharSet.Ansi)]
		public static extern ushort ISQLCursor_getShort([In] IntPtr Handle, ushort ColumnNumber, [In] IntPtr Value, ref LongBool IsBlank);
		[DllImport("DbxIntf.dll", CharSet = CharSet.Ansi)]
		public static extern ushort ISQLCursor_getLong([In] IntPtr Handle, ushort ColumnNumber, [In] IntPtr Value, ref LongBool IsBlank);
		[DllImport("DbxIntf.dll", CharSet = CharSet.Ansi)]
		public static extern ushort ISQLCursor_getDouble([In] IntPtr Handle, ushort ColumnNumber, [In] IntPtr Value, ref LongBool IsBlank);
		[DllImport("DbxIntf.dll", CharSet = CharSet.Ansi)]
		public static extern ushort ISQLCursor_getBcd([In] IntPtr Handle, ushort ColumnNumber, [In] IntPtr Value, ref LongBool IsBlank);
		[DllImport("DbxIntf.dll", CharSet = CharSet.Ansi)]
		public static extern ushort ISQLCursor_getTimeStamp([In] IntPtr Handle, ushort ColumnNumber, [In] IntPtr Value, ref LongBool IsBlank);
		[DllImport("DbxIntf.dll", CharSet = CharSet.Ansi)]
		public static extern ushort ISQLCursor_getTime([In] IntPtr Handle, ushort ColumnNumber, [In] IntPtr Value, ref LongBool IsBlank);
		[DllImport("DbxIntf.dll", CharSet = CharSet.Ansi)]
		public static extern ushort ISQLCursor_getDate([In] IntPtr Handle, ushort ColumnNumber, [In] IntPtr Value, ref LongBool IsBlank);
		[DllImport("DbxIntf.dll", CharSet = CharSet.Ansi)]
		public static extern ushort ISQLCursor_getBytes([In] IntPtr Handle, ushort ColumnNumber, [In] IntPtr Value, ref LongBool IsBlank);
		[DllImport("DbxIntf.dll", CharSet = CharSet.Ansi)]
		public static extern ushort ISQLCursor_getBlobSize([In] IntPtr Handle, ushort ColumnNumber, ref uint Length, ref LongBool IsBlank);
		[DllImport("DbxIntf.dll", CharSet = CharSet.Ansi)]
		public static extern ushort ISQLCursor_getBlob([In] IntPtr Handle, ushort ColumnNumber, [In] IntPtr Value, ref LongBool IsBlank, uint Length);
		[DllImport("DbxIntf.dll", CharSet = CharSet.Ansi)]
		public static extern ushort ISQLMetaData_SetOption([In] IntPtr Handle, TSQLMetaDataOption eDOption, int PropValue);
		[DllImport("DbxIntf.dll", CharSet = CharSet.Ansi)]
		public static extern ushort ISQLMetaData_SetOption([In] IntPtr Handle, TSQLMetaDataOption eDOption, string PropValue);
		[DllImport("DbxIntf.dll", CharSet = CharSet.Ansi)]
		public static extern ushort ISQLMetaData_GetOption([In] IntPtr Handle, TSQLMetaDataOption eDOption, [In] IntPtr PropValue, short MaxLength, out short Length);
		[DllImport("DbxIntf.dll", CharSet = CharSet.Ansi)]
		public static extern ushort ISQLMetaData_GetOption([In] IntPtr Handle, TSQLMetaDataOption eDOption, ref char PropValue, short MaxLength, out short Length);
		[DllImport("DbxIntf.dll", CharSet = CharSet.Ansi)]
		public static extern ushort ISQLMetaData_GetOption([In] IntPtr Handle, TSQLMetaDataOption eDOption, ref LongBool PropValue, short MaxLength, out short Length);
		[DllImport("DbxIntf.dll", CharSet = CharSet.Ansi)]
		public static extern ushort ISQLMetaData_getObjectList([In] IntPtr Handle, TSQLObjectType eObjType, out IntPtr Cursor);
		[DllImport("DbxIntf.dll", CharSet = CharSet.Ansi)]
		public static extern ushort ISQLMetaData_getTables([In] IntPtr Handle, string TableName, uint TableType, out IntPtr Cursor);
		[DllImport("DbxIntf.dll", CharSet = CharSet.Ansi)]
		public static extern ushort ISQLMetaData_getTables([In] IntPtr Handle, [In] IntPtr TableName, uint TableType, out IntPtr Cursor);
		[DllImport("DbxIntf.dll", CharSet = CharSet.Ansi)]
		public static extern ushort ISQLMetaData_getProcedures([In] IntPtr Handle, string ProcedureName, uint ProcType, out IntPtr Cursor);
		[DllImport("DbxIntf.dll", CharSet = CharSet.Ansi)]
		public static extern ushort ISQLMetaData_getProcedures([In] IntPtr Handle, [In] IntPtr ProcedureName, uint ProcType, out IntPtr Cursor);
		[DllImport("DbxIntf.dll", CharSet = CharSet.Ansi)]
		public static extern ushort ISQLMetaData_getColumns([In] IntPtr Handle, string TableName, string ColumnName, uint ColType, out IntPtr Cursor);
		/// <summary>
		/// Only ColumnName has an IntPtr form here; TableName is always marshaled as an ANSI
		/// string.
		/// </summary>
		[DllImport("DbxIntf.dll", CharSet = CharSet.Ansi)]
		public static extern ushort ISQLMetaData_getColumns([In] IntPtr Handle, string TableName, [In] IntPtr ColumnName, uint ColType, out IntPtr Cursor);
		[DllImport("DbxIntf.dll", CharSet = CharSet.Ansi)]
		public static extern ushort ISQLMetaData_getProcedureParams([In] IntPtr Handle, string ProcName, string ParamName, out IntPtr Cursor);
		[DllImport("DbxIntf.dll", CharSet = CharSet.Ansi)]
		public static extern ushort ISQLMetaData_getProcedureParams([In] IntPtr Handle, string ProcName, [In] IntPtr ParamName, out IntPtr Cursor);
		[DllImport("DbxIntf.dll", CharSet = CharSet.Ansi)]
		public static extern ushort ISQLMetaData_getIndices([In] IntPtr Handle, string TableName, uint IndexType, out IntPtr Cursor);
		[DllImport("DbxIntf.dll", CharSet = CharSet.Ansi)]
		public static extern ushort ISQLMetaData_getErrorMessage([In] IntPtr Handle, StringBuilder Error);
		[DllImport("DbxIntf.dll", CharSet = CharSet.Ansi)]
		public static extern ushort ISQLMetaData_getErrorMessageLen([In] IntPtr Handle, out short ErrorLen);
		[DllImport("DbxIntf.dll", CharSet = CharSet.Ansi)]
		public static extern ushort ISQLMetaData_release([In] IntPtr Handle);
    public static void InitializeUnit()
    {
    }
  }
}
