/*
 * Declares P/Invoke bindings to the ODBC driver manager, odbc32.dll, and each one returns the ODBC
 * SQLRETURN code as a short for the caller to check. Every declaration uses stdcall and Unicode
 * marshalling, and most bind to the W entry points, so managed strings are passed as UTF-16. Some
 * native functions are declared several times under names ending in Int, Str or Ptr. This lets one
 * entry point take an integer, a string or a raw pointer in the same argument slot without unsafe
 * code. SetLastError makes the runtime capture the Win32 error after each call.
 */
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Devart;
using Devart.Dac.Units;
using Devart.ODBCDac.Units;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Devart.ODBCDac.Units
{
	/// <summary>
	///  CLR-specific definitions for ODBCCall
	/// </summary>
    public sealed class ODBCCallCLRUni
    {
        /// <summary>
        /// Allocates an environment, connection, statement or descriptor handle under the parent
        /// passed as InputHandle. An environment has no parent, so IntPtr.Zero is passed for it.
        /// The new handle is written to OutputHandle.
        /// </summary>
        [DllImport("odbc32.dll", EntryPoint="SQLAllocHandle", CharSet=CharSet.Unicode, SetLastError=true, CallingConvention=CallingConvention.StdCall)]
        public static extern short SQLAllocHandle(short HandleType, IntPtr InputHandle, ref IntPtr OutputHandle);
        /// <summary>
        /// Binds a column buffer and an indicator for fetching. ODBC keeps both pointers after the
        /// call, so the memory must stay pinned or unmanaged until the column is unbound or the
        /// statement is freed.
        /// </summary>
        [DllImport("odbc32.dll", EntryPoint="SQLBindCol", CharSet=CharSet.Unicode, SetLastError=true, CallingConvention=CallingConvention.StdCall)]
        public static extern short SQLBindCol(IntPtr StatementHandle, ushort ColumnNumber, short TargetType, IntPtr TargetValue, int BufferLength, IntPtr StrLen_or_Ind);
        /// <summary>
        /// ODBC keeps ParameterValuePtr and StrLen_or_IndPtr and reads them at execute time, so
        /// they must stay valid until then. ParameterNumber counts from 1.
        /// </summary>
        [DllImport("odbc32.dll", EntryPoint="SQLBindParameter", CharSet=CharSet.Unicode, SetLastError=true, CallingConvention=CallingConvention.StdCall)]
        public static extern short SQLBindParameter(IntPtr StatementHandle, ushort ParameterNumber, short InputOutputType, short ValueType, short ParameterType, uint ColumnSize, short DecimalDigits, IntPtr ParameterValuePtr, int BufferLength, IntPtr StrLen_or_IndPtr);
        [DllImport("odbc32.dll", EntryPoint="SQLCloseCursor", CharSet=CharSet.Unicode, SetLastError=true, CallingConvention=CallingConvention.StdCall)]
        public static extern short SQLCloseCursor(IntPtr StatementHandle);
        /// <summary>
        /// Integer form: NumericAttribute receives the value and CharacterAttribute is normally a
        /// null pointer.
        /// </summary>
        [DllImport("odbc32.dll", EntryPoint="SQLColAttributeW", CharSet=CharSet.Unicode, SetLastError=true, CallingConvention=CallingConvention.StdCall)]
        public static extern short SQLColAttributeInt(IntPtr StatementHandle, ushort ColumnNumber, ushort FieldIdentifier, IntPtr CharacterAttribute, short BufferLength, ref short StringLength, ref int NumericAttribute);
        /// <summary>
        /// String form of the same entry point. The text goes to the unmanaged CharacterAttribute
        /// buffer, and BufferLength gives its size in bytes.
        /// </summary>
        [DllImport("odbc32.dll", EntryPoint="SQLColAttributeW", CharSet=CharSet.Unicode, SetLastError=true, CallingConvention=CallingConvention.StdCall)]
        public static extern short SQLColAttributeStr(IntPtr StatementHandle, ushort ColumnNumber, ushort FieldIdentifier, IntPtr CharacterAttribute, short BufferLength, ref short StringLength, IntPtr NumericAttribute);
        /// <summary>
        /// Catalog call that opens a result set of column metadata on the statement, which is then
        /// read with SQLFetch. A null string marshals as a null pointer, which means no filter for
        /// that argument.
        /// </summary>
        [DllImport("odbc32.dll", EntryPoint="SQLColumnsW", CharSet=CharSet.Unicode, SetLastError=true, CallingConvention=CallingConvention.StdCall)]
        public static extern short SQLColumns(IntPtr StatementHandle, string CatalogName, short NameLength1, string SchemaName, short NameLength2, string TableName, short NameLength3, string ColumnName, short NameLength4);
        [DllImport("odbc32.dll", EntryPoint="SQLConnectW", CharSet=CharSet.Unicode, SetLastError=true, CallingConvention=CallingConvention.StdCall)]
        public static extern short SQLConnect(IntPtr ConnectionHandle, string ServerName, short NameLength1, string UserName, short NameLength2, string Authentication, short NameLength3);
        /// <summary>
        /// Enumerates data sources. Direction starts with fetch-first and then moves to fetch-next
        /// until SQL_NO_DATA is returned. The names are written to the unmanaged buffers, and the
        /// NameLength values report their lengths.
        /// </summary>
        [DllImport("odbc32.dll", EntryPoint="SQLDataSourcesW", CharSet=CharSet.Unicode, SetLastError=true, CallingConvention=CallingConvention.StdCall)]
        public static extern short SQLDataSources(IntPtr EnvironmentHandle, ushort Direction, IntPtr ServerName, short BufferLength1, ref short NameLength1, IntPtr Description, short BufferLength2, ref short NameLength2);
        /// <summary>
        /// ColumnName is an unmanaged buffer whose BufferLength is counted in characters. The
        /// remaining ref arguments receive the SQL type, size, scale and nullability of the column.
        /// </summary>
        [DllImport("odbc32.dll", EntryPoint="SQLDescribeColW", CharSet=CharSet.Unicode, SetLastError=true, CallingConvention=CallingConvention.StdCall)]
        public static extern short SQLDescribeCol(IntPtr StatementHandle, ushort ColumnNumber, IntPtr ColumnName, short BufferLength, ref short NameLength, ref short DataType, ref uint ColumnSize, ref short DecimalDigits, ref short Nullable);
        /// <summary>
        /// Has to succeed before the connection handle is passed to SQLFreeHandle.
        /// </summary>
        [DllImport("odbc32.dll", EntryPoint="SQLDisconnect", CharSet=CharSet.Unicode, SetLastError=true, CallingConvention=CallingConvention.StdCall)]
        public static extern short SQLDisconnect(IntPtr ConnectionHandle);
        /// <summary>
        /// OutConnectionString receives the completed connection string. DriverCompletion decides
        /// whether the driver may show a dialog, and WindowHandle only matters when it may.
        /// </summary>
        [DllImport("odbc32.dll", EntryPoint="SQLDriverConnectW", CharSet=CharSet.Unicode, SetLastError=true, CallingConvention=CallingConvention.StdCall)]
        public static extern short SQLDriverConnect(IntPtr ConnectionHandle, [HWND] uint WindowHandle, string InConnectionString, short StringLength1, IntPtr OutConnectionString, short BufferLength, ref short StringLength2Ptr, ushort DriverCompletion);
        /// <summary>
        /// Lists installed drivers with the same fetch-first and fetch-next pattern as
        /// SQLDataSources, filling a description buffer and an attributes buffer.
        /// </summary>
        [DllImport("odbc32.dll", EntryPoint="SQLDriversW", CharSet=CharSet.Unicode, SetLastError=true, CallingConvention=CallingConvention.StdCall)]
        public static extern short SQLDrivers(IntPtr EnvironmentHandle, ushort Direction, IntPtr DriverDescription, short BufferLength1, ref short DescriptionLengthPtr, IntPtr DriverAttributes, short BufferLength2, ref short AttributesLengthPtr);
        /// <summary>
        /// CompletionType chooses commit or rollback. Handle can be a connection, or an environment
        /// to end the transactions on all of its connections.
        /// </summary>
        [DllImport("odbc32.dll", EntryPoint="SQLEndTran", CharSet=CharSet.Unicode, SetLastError=true, CallingConvention=CallingConvention.StdCall)]
        public static extern short SQLEndTran(short HandleType, IntPtr Handle, short CompletionType);
        /// <summary>
        /// Prepares and runs the text in one step. TextLength may be SQL_NTS (-3) because the
        /// marshalled string ends in a null character.
        /// </summary>
        [DllImport("odbc32.dll", EntryPoint="SQLExecDirectW", CharSet=CharSet.Unicode, SetLastError=true, CallingConvention=CallingConvention.StdCall)]
        public static extern short SQLExecDirect(IntPtr StatementHandle, string StatementText, int TextLength);
        /// <summary>
        /// Runs a statement that SQLPrepare prepared earlier on the same handle.
        /// </summary>
        [DllImport("odbc32.dll", EntryPoint="SQLExecute", CharSet=CharSet.Unicode, SetLastError=true, CallingConvention=CallingConvention.StdCall)]
        public static extern short SQLExecute(IntPtr StatementHandle);
        /// <summary>
        /// Moves to the next row and fills the bound columns. It returns SQL_NO_DATA (100) after
        /// the last row.
        /// </summary>
        [DllImport("odbc32.dll", EntryPoint="SQLFetch", CharSet=CharSet.Unicode, SetLastError=true, CallingConvention=CallingConvention.StdCall)]
        public static extern short SQLFetch(IntPtr StatementHandle);
        /// <summary>
        /// Child handles should be freed before their parent, for example statements before their
        /// connection.
        /// </summary>
        [DllImport("odbc32.dll", EntryPoint="SQLFreeHandle", CharSet=CharSet.Unicode, SetLastError=true, CallingConvention=CallingConvention.StdCall)]
        public static extern short SQLFreeHandle(short HandleType, IntPtr Handle);
        /// <summary>
        /// Integer form: the attribute value is written to ValuePtr, and StringLength is not used.
        /// </summary>
        [DllImport("odbc32.dll", EntryPoint="SQLGetConnectAttrW", CharSet=CharSet.Unicode, SetLastError=true, CallingConvention=CallingConvention.StdCall)]
        public static extern short SQLGetConnectAttrInt(IntPtr ConnectionHandle, int Attribute, ref int ValuePtr, int BufferLength, IntPtr StringLength);
        /// <summary>
        /// The StringBuilder must be given at least the capacity that BufferLength claims, because
        /// the driver writes into it directly.
        /// </summary>
        [DllImport("odbc32.dll", EntryPoint="SQLGetConnectAttrW", CharSet=CharSet.Unicode, SetLastError=true, CallingConvention=CallingConvention.StdCall)]
        public static extern short SQLGetConnectAttrStr(IntPtr ConnectionHandle, int Attribute, System.Text.StringBuilder ValuePtr, int BufferLength, ref int StringLength);
        /// <summary>
        /// StrLen_or_Ind receives the byte length of the data, or SQL_NULL_DATA (-1) for a NULL
        /// value. A long value can be read in parts by calling this repeatedly on the same column.
        /// </summary>
        [DllImport("odbc32.dll", EntryPoint="SQLGetData", CharSet=CharSet.Unicode, SetLastError=true, CallingConvention=CallingConvention.StdCall)]
        public static extern short SQLGetData(IntPtr StatementHandle, ushort ColumnNumber, short TargetType, IntPtr TargetValue, int BufferLength, ref int StrLen_or_Ind);
        /// <summary>
        /// Integer form of reading a descriptor field: Value receives the number.
        /// </summary>
        [DllImport("odbc32.dll", EntryPoint="SQLGetDescFieldW", CharSet=CharSet.Unicode, SetLastError=true, CallingConvention=CallingConvention.StdCall)]
        public static extern short SQLGetDescFieldInt(IntPtr DescriptorHandle, short RecNumber, short FieldIdentifier, ref int Value, int BufferLength, IntPtr StringLength);
        /// <summary>
        /// String or pointer form: the field is copied into the unmanaged Value buffer, and its
        /// length is written to StringLength.
        /// </summary>
        [DllImport("odbc32.dll", EntryPoint="SQLGetDescFieldW", CharSet=CharSet.Unicode, SetLastError=true, CallingConvention=CallingConvention.StdCall)]
        public static extern short SQLGetDescFieldStr(IntPtr DescriptorHandle, short RecNumber, short FieldIdentifier, IntPtr Value, int BufferLength, ref int StringLength);
        /// <summary>
        /// Reads diagnostic record RecNumber, counting from 1, for the handle. SQLstate needs room
        /// for five characters plus a terminator. MessageText is an unmanaged buffer sized in
        /// characters.
        /// </summary>
        [DllImport("odbc32.dll", EntryPoint="SQLGetDiagRecW", CharSet=CharSet.Unicode, SetLastError=true, CallingConvention=CallingConvention.StdCall)]
        public static extern short SQLGetDiagRec(short HandleType, IntPtr Handle, short RecNumber, System.Text.StringBuilder SQLstate, ref int NativeError, IntPtr MessageText, short BufferLength, ref short TextLength);
        /// <summary>
        /// Numeric form: InfoValue receives the integer, and StringLengthPtr is not used.
        /// </summary>
        [DllImport("odbc32.dll", EntryPoint="SQLGetInfoW", CharSet=CharSet.Unicode, SetLastError=true, CallingConvention=CallingConvention.StdCall)]
        public static extern short SQLGetInfoInt(IntPtr ConnectionHandle, ushort InfoType, ref int InfoValue, short BufferLength, IntPtr StringLengthPtr);
        /// <summary>
        /// Text form: InfoValuePtr is an unmanaged buffer whose BufferLength is in bytes, so a
        /// Unicode result needs an even size.
        /// </summary>
        [DllImport("odbc32.dll", EntryPoint="SQLGetInfoW", CharSet=CharSet.Unicode, SetLastError=true, CallingConvention=CallingConvention.StdCall)]
        public static extern short SQLGetInfoStr(IntPtr ConnectionHandle, ushort InfoType, IntPtr InfoValuePtr, short BufferLength, ref short StringLength);
        /// <summary>
        /// Reads a statement attribute that holds a pointer, such as one of the implicit descriptor
        /// handles.
        /// </summary>
        [DllImport("odbc32.dll", EntryPoint="SQLGetStmtAttrW", CharSet=CharSet.Unicode, SetLastError=true, CallingConvention=CallingConvention.StdCall)]
        public static extern short SQLGetStmtAttrPtr(IntPtr StatementHandle, int Attribute, ref IntPtr Value, int BufferLength, IntPtr StringLength);
        /// <summary>
        /// Moves to the next result set of a batch or procedure call, and returns SQL_NO_DATA when
        /// none is left.
        /// </summary>
        [DllImport("odbc32.dll", EntryPoint="SQLMoreResults", CharSet=CharSet.Unicode, SetLastError=true, CallingConvention=CallingConvention.StdCall)]
        public static extern short SQLMoreResults(IntPtr HStmt);
        [DllImport("odbc32.dll", EntryPoint="SQLNumResultCols", CharSet=CharSet.Unicode, SetLastError=true, CallingConvention=CallingConvention.StdCall)]
        public static extern short SQLNumResultCols(IntPtr StatementHandle, ref short ColumnCount);
        /// <summary>
        /// Part of the data-at-execution loop. While this returns SQL_NEED_DATA, Value holds the
        /// token of the parameter that needs data, which is then sent with SQLPutData.
        /// </summary>
        [DllImport("odbc32.dll", EntryPoint="SQLParamData", CharSet=CharSet.Unicode, SetLastError=true, CallingConvention=CallingConvention.StdCall)]
        public static extern short SQLParamData(IntPtr StatementHandle, ref IntPtr Value);
        /// <summary>
        /// Prepares the text once so that SQLExecute can run it many times with different bound
        /// parameters.
        /// </summary>
        [DllImport("odbc32.dll", EntryPoint="SQLPrepareW", CharSet=CharSet.Unicode, SetLastError=true, CallingConvention=CallingConvention.StdCall)]
        public static extern short SQLPrepare(IntPtr StatementHandle, string StatementText, int TextLength);
        /// <summary>
        /// Catalog result set that describes the parameters and result columns of procedures
        /// matching the patterns.
        /// </summary>
        [DllImport("odbc32.dll", EntryPoint="SQLProcedureColumnsW", CharSet=CharSet.Unicode, SetLastError=true, CallingConvention=CallingConvention.StdCall)]
        public static extern short SQLProcedureColumns(IntPtr HStmt, string szCatalogName, short cbCatalogName, string szSchemaName, short cbSchemaName, string szProcName, short cbProcName, string szColumnName, short cbColumnName);
        [DllImport("odbc32.dll", EntryPoint="SQLProceduresW", CharSet=CharSet.Unicode, SetLastError=true, CallingConvention=CallingConvention.StdCall)]
        public static extern short SQLProcedures(IntPtr HStmt, string szCatalogName, short cbCatalogName, string szSchemaName, short cbSchemaName, string szProcName, short cbProcName);
        /// <summary>
        /// Sends one part of a data-at-execution value, and may be called several times before the
        /// next SQLParamData.
        /// </summary>
        [DllImport("odbc32.dll", EntryPoint="SQLPutData", CharSet=CharSet.Unicode, SetLastError=true, CallingConvention=CallingConvention.StdCall)]
        public static extern short SQLPutData(IntPtr StatementHandle, IntPtr Data, int StrLen_or_Ind);
        /// <summary>
        /// Reports the rows affected by the last UPDATE, INSERT or DELETE.
        /// </summary>
        [DllImport("odbc32.dll", EntryPoint="SQLRowCount", CharSet=CharSet.Unicode, SetLastError=true, CallingConvention=CallingConvention.StdCall)]
        public static extern short SQLRowCount(IntPtr StatementHandle, ref int RowCount);
        /// <summary>
        /// Integer form: by ODBC convention an integer attribute travels in the pointer-sized
        /// argument itself.
        /// </summary>
        [DllImport("odbc32.dll", EntryPoint="SQLSetConnectAttrW", CharSet=CharSet.Unicode, SetLastError=true, CallingConvention=CallingConvention.StdCall)]
        public static extern short SQLSetConnectAttrInt(IntPtr ConnectionHandle, int Attribute, int ValuePtr, int StringLength);
        /// <summary>
        /// String form of the same entry point, with the text marshalled as UTF-16.
        /// </summary>
        [DllImport("odbc32.dll", EntryPoint="SQLSetConnectAttrW", CharSet=CharSet.Unicode, SetLastError=true, CallingConvention=CallingConvention.StdCall)]
        public static extern short SQLSetConnectAttrStr(IntPtr ConnectionHandle, int Attribute, string ValuePtr, int StringLength);
        /// <summary>
        /// Pointer form, used for descriptor fields that hold addresses, such as data or indicator
        /// pointers.
        /// </summary>
        [DllImport("odbc32.dll", EntryPoint="SQLSetDescFieldW", CharSet=CharSet.Unicode, SetLastError=true, CallingConvention=CallingConvention.StdCall)]
        public static extern short SQLSetDescFieldPtr(IntPtr DescriptorHandle, short RecNumber, short FieldIdentifier, IntPtr Value, int BufferLength);
        /// <summary>
        /// Integer form: the number is passed in place of a pointer, as with the other Int setters.
        /// </summary>
        [DllImport("odbc32.dll", EntryPoint="SQLSetDescFieldW", CharSet=CharSet.Unicode, SetLastError=true, CallingConvention=CallingConvention.StdCall)]
        public static extern short SQLSetDescFieldInt(IntPtr DescriptorHandle, short RecNumber, short FieldIdentifier, int Value, int BufferLength);
        /// <summary>
        /// Environment attributes are integers, and the ODBC version must be set this way before a
        /// connection handle is allocated.
        /// </summary>
        [DllImport("odbc32.dll", EntryPoint="SQLSetEnvAttr", CharSet=CharSet.Unicode, SetLastError=true, CallingConvention=CallingConvention.StdCall)]
        public static extern short SQLSetEnvAttrInt(IntPtr EnvironmentHandle, int Attribute, int ValuePtr, int StringLength);
        /// <summary>
        /// The Ptr, Int and Str overloads below all target SQLSetStmtAttrW, and the attribute
        /// chosen decides which one fits.
        /// </summary>
        [DllImport("odbc32.dll", EntryPoint="SQLSetStmtAttrW", CharSet=CharSet.Unicode, SetLastError=true, CallingConvention=CallingConvention.StdCall)]
        public static extern short SQLSetStmtAttrPtr(IntPtr StatementHandle, int Attribute, IntPtr ValuePtr, int StringLength);
        [DllImport("odbc32.dll", EntryPoint="SQLSetStmtAttrW", CharSet=CharSet.Unicode, SetLastError=true, CallingConvention=CallingConvention.StdCall)]
        public static extern short SQLSetStmtAttrInt(IntPtr StatementHandle, int Attribute, int ValuePtr, int StringLength);
        [DllImport("odbc32.dll", EntryPoint="SQLSetStmtAttrW", CharSet=CharSet.Unicode, SetLastError=true, CallingConvention=CallingConvention.StdCall)]
        public static extern short SQLSetStmtAttrStr(IntPtr StatementHandle, int Attribute, string ValuePtr, int StringLength);
        /// <summary>
        /// Catalog call for the optimal row-identifying columns or auto-updated columns of a table,
        /// chosen by IdentifierType.
        /// </summary>
        [DllImport("odbc32.dll", EntryPoint="SQLSpecialColumnsW", CharSet=CharSet.Unicode, SetLastError=true, CallingConvention=CallingConvention.StdCall)]
        public static extern short SQLSpecialColumns(IntPtr StatementHandle, ushort IdentifierType, string CatalogName, short NameLength1, string SchemaName, short NameLength2, string TableName, short NameLength3, ushort Scope, ushort Nullable);
        /// <summary>
        /// Catalog result set of index and statistics rows for one table. Unique limits the rows to
        /// unique indexes or includes all of them.
        /// </summary>
        [DllImport("odbc32.dll", EntryPoint="SQLStatisticsW", CharSet=CharSet.Unicode, SetLastError=true, CallingConvention=CallingConvention.StdCall)]
        public static extern short SQLStatistics(IntPtr StatementHandle, string CatalogName, short NameLength1, string SchemaName, short NameLength2, string TableName, short NameLength3, ushort Unique, ushort Reserved);
        /// <summary>
        /// Catalog result set of tables. TableType takes a list of types such as TABLE or VIEW.
        /// </summary>
        [DllImport("odbc32.dll", EntryPoint="SQLTablesW", CharSet=CharSet.Unicode, SetLastError=true, CallingConvention=CallingConvention.StdCall)]
        public static extern short SQLTables(IntPtr StatementHandle, string CatalogName, short NameLength1, string SchemaName, short NameLength2, string TableName, short NameLength3, string TableType, short NameLength4);

        /// <summary>
        /// Runs once before first use of the class and calls the empty initializer.
        /// </summary>
        static ODBCCallCLRUni()
        {
            InitializeCallClr();
        }

        public static void InitializeCallClr()
        {
        }
    }
}
