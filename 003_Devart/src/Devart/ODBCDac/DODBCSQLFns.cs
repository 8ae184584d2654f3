/*
 * Declares managed delegate signatures for ODBC API entry points, so driver-manager functions can
 * be called through typed delegates rather than raw pointers. Every delegate returns the ODBC
 * SQLRETURN code as Int16: 0 is SQL_SUCCESS, 1 SQL_SUCCESS_WITH_INFO, -1 SQL_ERROR, -2
 * SQL_INVALID_HANDLE, 99 SQL_NEED_DATA and 100 SQL_NO_DATA. Input text is marshaled as
 * null-terminated ANSI through LPStr. Output text travels through caller-allocated IntPtr or
 * StringBuilder buffers, with their byte size passed alongside. Several functions appear more than
 * once with Int, Str or Ptr suffixes, each typing the same value argument differently, and none
 * carries a calling-convention attribute, so marshaling uses the platform default.
 */
using System;
using System.Runtime.InteropServices;

using Elrevia.Delphi;
using Elrevia.Vcl;

namespace Devart.ODBCDac
{
	/// <summary>
	/// ColumnNumber counts from 1, and ColumnName is a caller-owned buffer of BufferLength bytes.
	/// NameLength receives the full name length even when the name does not fit. For example, a
	/// 40-character name read into a 32-byte buffer comes back truncated, with NameLength 40 and
	/// return code 1.
	/// </summary>
	public delegate  Int16 _SQLDescribeCol(
		IntPtr StatementHandle, 
		UInt16 ColumnNumber, 
		IntPtr ColumnName, 
		Int16 BufferLength, 
		ref Int16 NameLength, 
		ref Int16 DataType, 
		ref UInt32 ColumnSize, 
		ref Int16 DecimalDigits, 
		ref Int16 Nullable);
		
	/// <summary>
	/// Parameter markers count from 1, and the four ref arguments receive the SQL type, size,
	/// decimal digits and nullability that the driver reports for that marker.
	/// </summary>
	public delegate  Int16 _SQLDescribeParam(
		IntPtr HStmt,				
		UInt16 ipar,				
		ref Int16 pfSQLType, 
		ref UInt32 pcbParamDef, 
		ref Int16 pibScale, 
		ref Int16 pfNullable);
		
	/// <summary>
	/// A connection with an open transaction is refused with -1, so commit or roll back through
	/// _SQLEndTran or _SQLTransact first.
	/// </summary>
	public delegate  Int16 _SQLDisconnect(
		IntPtr ConnectionHandle);
	
	/// <summary>
	/// StringLength1 may be -3 (SQL_NTS), which lets the driver measure the marshaled string
	/// itself. The completed connection string is written into OutConnectionString, up to
	/// BufferLength bytes, and its full length goes into StringLength2Ptr. With DriverCompletion 0
	/// (SQL_DRIVER_NOPROMPT) no dialog is shown.
	/// </summary>
	public delegate  Int16 _SQLDriverConnect(
		IntPtr ConnectionHandle, 
		[Elrevia.Vcl.HWND]
		UInt32 WindowHandle, 					
		[MarshalAs(UnmanagedType.LPStr)] 
		string InConnectionString, 
		Int16 StringLength1, 
		IntPtr OutConnectionString, 
		Int16 BufferLength, 
		ref Int16 StringLength2Ptr, 
		UInt16 DriverCompletion);
		
	/// <summary>
	/// Returns one driver per call: Direction 2 (SQL_FETCH_FIRST) restarts the list and 1
	/// (SQL_FETCH_NEXT) continues it, until the call returns 100. The attributes buffer holds
	/// key=value pairs, each ended by a null byte, with a second null byte after the last pair.
	/// </summary>
	public delegate  Int16 _SQLDrivers(
		IntPtr EnvironmentHandle, 
		UInt16 Direction, 
		IntPtr DriverDescription, 
		Int16 BufferLength1, 
		ref Int16 DescriptionLengthPtr, 
		IntPtr DriverAttributes, 
		Int16 BufferLength2, 
		ref Int16 AttributesLengthPtr);
		
	/// <summary>
	/// HandleType 1 makes Handle an environment and 2 a connection. CompletionType 0 commits and 1
	/// rolls back.
	/// </summary>
	public delegate  Int16 _SQLEndTran(
		Int16 HandleType, 
		IntPtr Handle, 
		Int16 CompletionType);
		
	/// <summary>
	/// Prepares and runs the statement in one call. A TextLength of -3 (SQL_NTS) tells the driver
	/// the marshaled text is null-terminated.
	/// </summary>
	public delegate  Int16 _SQLExecDirect(
		IntPtr StatementHandle, 
		[MarshalAs(UnmanagedType.LPStr)] 
		string StatementText, 
		Int32 TextLength);
	
	/// <summary>
	/// Valid only after _SQLPrepare on the same handle. A return of 99 means a data-at-execution
	/// parameter is pending, which starts the _SQLParamData and _SQLPutData exchange.
	/// </summary>
	public delegate  Int16 _SQLExecute(
		IntPtr StatementHandle);
	
	/// <summary>
	/// pcrow receives the number of rows actually placed in the rowset, which can be smaller than
	/// the rowset size near the end of the result.
	/// </summary>
	public delegate  Int16 _SQLExtendedFetch(
		IntPtr HStmt, 
		UInt16 fFetchType, 
		Int32 irow, 
		ref UInt32 pcrow, 
		ref UInt16 rgfRowStatus);
		
	/// <summary>
	/// Moves to the next row and fills the bound columns; a return of 100 marks the end of the
	/// result set.
	/// </summary>
	public delegate  Int16 _SQLFetch(
		IntPtr StatementHandle);
	
	/// <summary>
	/// FetchOffset is read only for absolute, relative and bookmark orientations; next, prior,
	/// first and last ignore it.
	/// </summary>
	public delegate  Int16 _SQLFetchScroll(
		IntPtr StatementHandle, 
		Int16 FetchOrientation, 
		Int32 FetchOffset);
		
	/// <summary>
	/// Each name travels with its own byte length, and a null string marshals as a null pointer,
	/// meaning the argument is not specified. Naming the primary-key table lists the foreign keys
	/// that point at it, while naming the foreign-key table lists the keys it holds.
	/// </summary>
	public delegate  Int16 _SQLForeignKeys(
		IntPtr HStmt, 
		[MarshalAs(UnmanagedType.LPStr)] 
		string szPkCatalogName, 
		Int16 cbPkCatalogName, 
		[MarshalAs(UnmanagedType.LPStr)] 
		string szPkSchemaName, 
		Int16 cbPkSchemaName, 
		[MarshalAs(UnmanagedType.LPStr)] 
		string szPkTableName, 
		Int16 cbPkTableName, 
		[MarshalAs(UnmanagedType.LPStr)] 
		string szFkCatalogName, 
		Int16 cbFkCatalogName, 
		[MarshalAs(UnmanagedType.LPStr)] 
		string szFkSchemaName, 
		Int16 cbFkSchemaName, 
		[MarshalAs(UnmanagedType.LPStr)] 
		string szFkTableName, 
		Int16 cbFkTableName);
		
	/// <summary>
	/// HandleType is 1 for an environment, 2 for a connection, 3 for a statement and 4 for a
	/// descriptor. A connection must be disconnected before it is freed, and an environment can be
	/// freed only after its connections.
	/// </summary>
	public delegate  Int16 _SQLFreeHandle(
		Int16 HandleType, 
		IntPtr Handle);
		
	/// <summary>
	/// In this integer form the value lands in ValuePtr, and StringLength can be IntPtr.Zero
	/// because fixed-size values report no length.
	/// </summary>
	public delegate  Int16 _SQLGetConnectAttrInt(
		IntPtr ConnectionHandle, 
		Int32 Attribute, 
		ref Int32 ValuePtr, 
		Int32 BufferLength, 
		IntPtr StringLength);
		
	/// <summary>
	/// The StringBuilder capacity should cover BufferLength. StringLength receives the full byte
	/// length of the value, which can be larger than the buffer.
	/// </summary>
	public delegate  Int16 _SQLGetConnectAttrStr(
		IntPtr ConnectionHandle, 
		Int32 Attribute, 
		[MarshalAs(UnmanagedType.LPStr)] 
		System.Text.StringBuilder ValuePtr, 
		Int32 BufferLength, 
		ref Int32 StringLength);
		
	public delegate  Int16 _SQLGetConnectOption(
		IntPtr ConnectionHandle, 
		UInt16 Option, 
		IntPtr Value);
		
	public delegate  Int16 _SQLGetCursorName(
		IntPtr StatementHandle, 
		IntPtr CursorName, 
		Int16 BufferLength, 
		ref Int16 NameLength);
		
	/// <summary>
	/// Reads one column of the current row, and StrLen_or_Ind receives -1 (SQL_NULL_DATA) for NULL.
	/// Long values arrive in pieces. For a 10000-byte character value read with a 4096-byte buffer,
	/// the first two calls each deliver 4095 bytes plus a terminator and return 1. The third call
	/// delivers the last 1810 bytes and returns 0, and any further call returns 100.
	/// </summary>
	public delegate  Int16 _SQLGetData(
		IntPtr StatementHandle, 
		UInt16 ColumnNumber, 
		Int16 TargetType, 
		IntPtr TargetValue, 
		Int32 BufferLength, 
		ref Int32 StrLen_or_Ind);
		
	/// <summary>
	/// One of three typings of the same descriptor-field read: integer fields come back through ref
	/// Int32, pointer fields through ref IntPtr, and text into a caller buffer with its length in
	/// StringLength. RecNumber 0 addresses the descriptor header.
	/// </summary>
	public delegate  Int16 _SQLGetDescFieldInt(
		IntPtr DescriptorHandle, 
		Int16 RecNumber, 
		Int16 FieldIdentifier, 
		ref Int32 Value, 
		Int32 BufferLength, 
		IntPtr StringLength);
		
	public delegate  Int16 _SQLGetDescFieldPtr (
		IntPtr DescriptorHandle, 
		Int16 RecNumber, 
		Int16 FieldIdentifier, 
		ref IntPtr Value, 
		Int32 BufferLength, 
		IntPtr StringLength);
		
	public delegate  Int16 _SQLGetDescFieldStr(
		IntPtr DescriptorHandle, 
		Int16 RecNumber, 
		Int16 FieldIdentifier, 
		IntPtr Value, 
		Int32 BufferLength, 
		ref Int32 StringLength);
		
	public delegate  Int16 _SQLGetDescRec(
		IntPtr DescriptorHandle, 
		Int16 RecNumber, 
		IntPtr Name, 
		Int16 BufferLength, 
		ref Int16 StringLength, 
		ref Int16 _Type, 
		ref Int16 SubType, 
		ref Int32 Length, 
		ref Int16 Precision, 
		ref Int16 Scale, 
		ref Int16 Nullable);
		
	public delegate  Int16 _SQLGetDiagField(
		Int16 HandleType, 
		IntPtr Handle, 
		Int16 RecNumber, 
		Int16 DiagIdentifier, 
		IntPtr DiagInfo, 
		Int16 BufferLength, 
		ref Int16 StringLength);
		
	/// <summary>
	/// SQLstate needs room for five characters plus a terminator. RecNumber starts at 1 and returns
	/// 100 once it passes the last record, so incrementing it in a loop collects every message.
	/// </summary>
	public delegate  Int16 _SQLGetDiagRec(
		Int16 HandleType, 
		IntPtr Handle, 
		Int16 RecNumber, 
		[MarshalAs(UnmanagedType.LPStr)] 
		System.Text.StringBuilder SQLstate, 
		ref Int32 NativeError, 
		IntPtr MessageText, 
		Int16 BufferLength, 
		ref Int16 TextLength);
	
	public delegate  Int16 _SQLGetEnvAttr(
		IntPtr EnvironmentHandle, 
		Int32 Attribute, 
		IntPtr Value, 
		Int32 BufferLength, 
		ref Int32 StringLength);
		
	/// <summary>
	/// For a single FunctionId, Supported receives 1 when the driver implements the function and 0
	/// otherwise.
	/// </summary>
	public delegate  Int16 _SQLGetFunctions(
		IntPtr ConnectionHandle, 
		UInt16 FunctionId, 
		ref UInt16 Supported);
		
	/// <summary>
	/// Integer typing of the information call: numeric info types write straight into InfoValue,
	/// and no length pointer is needed.
	/// </summary>
	public delegate  Int16 _SQLGetInfoInt(
		IntPtr ConnectionHandle, 
		UInt16 InfoType, 
		ref Int32 InfoValue, 
		Int16 BufferLength, 
		IntPtr StringLengthPtr);
		
	public delegate  Int16 _SQLGetInfoStr(
		IntPtr ConnectionHandle, 
		UInt16 InfoType, 
		IntPtr InfoValuePtr, 
		Int16 BufferLength, 
		ref Int16 StringLength);
		
	public delegate  Int16 _SQLGetStmtAttrPtr(
		IntPtr StatementHandle, 
		Int32 Attribute, 
		ref IntPtr Value, 
		Int32 BufferLength, 
		IntPtr StringLength);
		
	public delegate  Int16 _SQLGetStmtOption(
		IntPtr StatementHandle, 
		UInt16 Option, 
		IntPtr Value);
		
	/// <summary>
	/// Produces a result set on the statement; a DataType of 0 (SQL_ALL_TYPES) lists every type.
	/// </summary>
	public delegate  Int16 _SQLGetTypeInfo(
		IntPtr StatementHandle, 
		Int16 DataType);
		
	/// <summary>
	/// Moves past the current result to the next one in a batch, and returns 100 when none remain.
	/// </summary>
	public delegate  Int16 _SQLMoreResults(
		IntPtr HStmt);
		
	public delegate  Int16 _SQLNativeSQL(
		IntPtr ConnectionHandle, 
		[MarshalAs(UnmanagedType.LPStr)] 
		string InStatementText, 
		Int32 TextLength1, 
		IntPtr OutStatementText, 
		Int32 BufferLength, 
		ref Int32 TextLength2Ptr);
		
	public delegate  Int16 _SQLNumParams(
		IntPtr HStmt, 
		ref Int16 pcpar);
	
	/// <summary>
	/// A ColumnCount of 0 means the statement produced no result set.
	/// </summary>
	public delegate  Int16 _SQLNumResultCols(
		IntPtr StatementHandle, 
		ref Int16 ColumnCount);
		
	/// <summary>
	/// Value receives the token bound for the parameter that still needs data. Send that data with
	/// _SQLPutData, then call this again until it stops returning 99.
	/// </summary>
	public delegate  Int16 _SQLParamData(
		IntPtr StatementHandle, 
		ref IntPtr Value);
	
	public delegate  Int16 _SQLParamOptions(
		IntPtr HStmt, 
		UInt32 crow, 
		ref UInt32 pirow);
		
	public delegate  Int16 _SQLPrepare(
		IntPtr StatementHandle, 
		[MarshalAs(UnmanagedType.LPStr)] 
		string StatementText, 
		Int32 TextLength);
		
	public delegate  Int16 _SQLPrimaryKeys(
		IntPtr HStmt, 
		[MarshalAs(UnmanagedType.LPStr)] 
		string szCatalogName, 
		Int16 cbCatalogName, 
		[MarshalAs(UnmanagedType.LPStr)] 
		string szSchemaName, 
		Int16 cbSchemaName, 
		[MarshalAs(UnmanagedType.LPStr)] 
		string szTableName,
		Int16 cbTableName);
		
	public delegate  Int16 _SQLProcedureColumns(
		IntPtr HStmt, 
		[MarshalAs(UnmanagedType.LPStr)] 
		string szCatalogName, 
		Int16 cbCatalogName, 
		[MarshalAs(UnmanagedType.LPStr)] 
		string szSchemaName, 
		Int16 cbSchemaName, 
		[MarshalAs(UnmanagedType.LPStr)] 
		string szProcName, 
		Int16 cbProcName, 
		[MarshalAs(UnmanagedType.LPStr)] 
		string szColumnName, 
		Int16 cbColumnName);
		
	public delegate  Int16 _SQLProcedures(
		IntPtr HStmt, 
		[MarshalAs(UnmanagedType.LPStr)] 
		string szCatalogName, 
		Int16 cbCatalogName, 
		[MarshalAs(UnmanagedType.LPStr)] 
		string szSchemaName, 
		Int16 cbSchemaName, 
		[MarshalAs(UnmanagedType.LPStr)] 
		string szProcName, 
		Int16 cbProcName);
		
	/// <summary>
	/// Sends one chunk of a data-at-execution value, and repeated calls append to it. StrLen_or_Ind
	/// is the chunk length in bytes, or -1 to send NULL.
	/// </summary>
	public delegate  Int16 _SQLPutData(
		IntPtr StatementHandle, 
		IntPtr Data, 
		Int32 StrLen_or_Ind);
		
	/// <summary>
	/// RowCount is -1 when the driver cannot report how many rows were affected.
	/// </summary>
	public delegate  Int16 _SQLRowCount(
		IntPtr StatementHandle, 
		ref Int32 RowCount);
		
	/// <summary>
	/// Integer attributes are passed by value in the pointer-sized argument itself, so ValuePtr
	/// carries the number directly and StringLength is ignored for them.
	/// </summary>
	public delegate  Int16 _SQLSetConnectAttrInt(
		IntPtr ConnectionHandle, 
		Int32 Attribute, 
		Int32 ValuePtr, 
		Int32 StringLength);
		
	/// <summary>
	/// StringLength may be -3 (SQL_NTS) for the null-terminated marshaled text.
	/// </summary>
	public delegate  Int16 _SQLSetConnectAttrStr(
		IntPtr ConnectionHandle, 
		Int32 Attribute, 
		[MarshalAs(UnmanagedType.LPStr)] 
		string ValuePtr, 
		Int32 StringLength);
		
	public delegate  Int16 _SQLSetConnectOption(
		IntPtr ConnectionHandle, 
		UInt16 Option, 
		UInt32 Value);
		
	public delegate  Int16 _SQLSetCursorName(
		IntPtr StatementHandle, 
		[MarshalAs(UnmanagedType.LPStr)] 
		string CursorName, 
		Int16 NameLength);
		
	public delegate  Int16 _SQLSetDescFieldInt(
		IntPtr DescriptorHandle, 
		Int16 RecNumber, 
		Int16 FieldIdentifier, 
		Int32 Value, 
		Int32 BufferLength);
		
	/// <summary>
	/// Pointer fields, such as data or indicator addresses, keep referring to that memory after the
	/// call, so it has to stay allocated for as long as the descriptor uses it.
	/// </summary>
	public delegate  Int16 _SQLSetDescFieldPtr(
		IntPtr DescriptorHandle, 
		Int16 RecNumber, 
		Int16 FieldIdentifier, 
		IntPtr Value, 
		Int32 BufferLength);
		
	public delegate  Int16 _SQLSetDescRec(
		IntPtr DescriptorHandle, 
		Int16 RecNumber, 
		Int16 _Type, 
		Int16 SubType, 
		Int32 Length, 
		Int16 Precision, 
		Int16 Scale, 
		IntPtr Data, 
		ref Int32 StringLength, 
		ref Int32 Indicator);
		
	public delegate  Int16 _SQLSetEnvAttrInt(
		IntPtr EnvironmentHandle, 
		Int32 Attribute, 
		Int32 ValuePtr, 
		Int32 StringLength);
		
	public delegate  Int16 _SQLSetParam(
		IntPtr StatementHandle, 
		UInt16 ParameterNumber, 
		Int16 ValueType, 
		Int16 ParameterType, 
		UInt32 LengthPrecision, 
		Int16 ParameterScale, 
		IntPtr ParameterValue, 
		ref Int32 StrLen_or_Ind);
		
	/// <summary>
	/// An irow of 0 applies fOption to every row of the current rowset; otherwise rows are counted
	/// from 1.
	/// </summary>
	public delegate  Int16 _SQLSetPos(
		IntPtr HStmt, 
		UInt16 irow, 
		UInt16 fOption, 
		UInt16 fLock);
		
	public delegate  Int16 _SQLSetStmtAttrInt(
		IntPtr StatementHandle, 
		Int32 Attribute, 
		Int32 ValuePtr, 
		Int32 StringLength);
		
	/// <summary>
	/// A pointer value set here, such as the address of a status array, is read by the driver on
	/// later calls, so the memory it points to must outlive those calls.
	/// </summary>
	public delegate  Int16 _SQLSetStmtAttrPtr(
		IntPtr StatementHandle, 
		Int32 Attribute, 
		IntPtr ValuePtr, 
		Int32 StringLength);
		
	public delegate  Int16 _SQLSetStmtAttrStr(
		IntPtr StatementHandle, 
		Int32 Attribute, 
		[MarshalAs(UnmanagedType.LPStr)] 
		string ValuePtr, 
		Int32 StringLength);
		
	public delegate  Int16 _SQLSetStmtOption(
		IntPtr StatementHandle, 
		UInt16 Option, 
		UInt32 Value);
		
	/// <summary>
	/// IdentifierType 1 (SQL_BEST_ROWID) asks for the columns that identify a row uniquely, and 2
	/// (SQL_ROWVER) asks for the columns that change automatically on update.
	/// </summary>
	public delegate  Int16 _SQLSpecialColumns(
		IntPtr StatementHandle, 
		UInt16 IdentifierType, 
		[MarshalAs(UnmanagedType.LPStr)] string CatalogName, 
		Int16 NameLength1, 
		[MarshalAs(UnmanagedType.LPStr)] string SchemaName, 
		Int16 NameLength2, 
		[MarshalAs(UnmanagedType.LPStr)] string TableName, 
		Int16 NameLength3, 
		UInt16 Scope, 
		UInt16 Nullable);
		
	/// <summary>
	/// Unique 0 (SQL_INDEX_UNIQUE) lists only unique indexes, and 1 (SQL_INDEX_ALL) lists every
	/// index.
	/// </summary>
	public delegate  Int16 _SQLStatistics(
		IntPtr StatementHandle, 
		[MarshalAs(UnmanagedType.LPStr)] string CatalogName, 
		Int16 NameLength1, 
		[MarshalAs(UnmanagedType.LPStr)] string SchemaName, 
		Int16 NameLength2, 
		[MarshalAs(UnmanagedType.LPStr)] string TableName, 
		Int16 NameLength3, 
		UInt16 Unique, 
		UInt16 Reserved);
		
	public delegate  Int16 _SQLTablePrivileges(
		IntPtr HStmt, 
		[MarshalAs(UnmanagedType.LPStr)] 
		string szCatalogName, 
		Int16 cbCatalogName, 
		[MarshalAs(UnmanagedType.LPStr)] 
		string szSchemaName, 
		Int16 cbSchemaName, 
		[MarshalAs(UnmanagedType.LPStr)] 
		string szTableName, 
		Int16 cbTableName);
		
	public delegate  Int16 _SQLTables(
		IntPtr StatementHandle, 
		[MarshalAs(UnmanagedType.LPStr)] string CatalogName, 
		Int16 NameLength1, 
		[MarshalAs(UnmanagedType.LPStr)] string SchemaName, 
		Int16 NameLength2, 
		[MarshalAs(UnmanagedType.LPStr)] string TableName, 
		Int16 NameLength3, 
		[MarshalAs(UnmanagedType.LPStr)] string TableType, 
		Int16 NameLength4);
		
	/// <summary>
	/// ODBC 2.x form of _SQLEndTran: a non-null ConnectionHandle limits the commit or rollback to
	/// that connection, otherwise it covers the whole environment.
	/// </summary>
	public delegate  Int16 _SQLTransact(
		IntPtr EnvironmentHandle, 
		IntPtr ConnectionHandle, 
		UInt16 CompletionType);
}
