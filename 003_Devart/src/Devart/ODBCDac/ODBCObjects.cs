/*
 * Defines ODBC-side type vocabulary: holder structs for a source and destination record-set pair,
 * a key and data field set, and a record set with a record buffer and identifier case; byte-backed
 * enums for interval, DSN and metadata kinds; and delegate types shaped like ODBC API functions.
 * Each of those delegates returns a short, the ODBC SQLRETURN, where 0 is SQL_SUCCESS, 1 is
 * SQL_SUCCESS_WITH_INFO and negative values report errors.
 */
using Elrevia.Vcl;
using System;
using System.ComponentModel;
using System.Data.Common;
using System.Drawing.Printing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Devart.ODBCDac
{
    [StructLayout(LayoutKind.Auto)]
    internal struct RecordSetCopyPair
    {
        public Devart.Dac.TCRRecordSet SourceRecordSet;

        public Devart.Dac.TCRRecordSet DestRecordSet;
    }

    [StructLayout(LayoutKind.Auto)]
    internal struct KeyDataFieldsHolder
    {
        public Devart.Dac.TKeyAndDataFields KeyAndDataFields;
    }

    /// <summary>
    /// RecBuf is a plain address, so a copy of this struct points at the same record buffer; in a
    /// default instance RecordSet is null and RecBuf is IntPtr.Zero.
    /// </summary>
    [StructLayout(LayoutKind.Auto)]
    internal struct RecordIdentState
    {

        public Devart.Dac.TCRRecordSet RecordSet;

        public IntPtr RecBuf;

        public Devart.Dac.TIdentCase IdentCase;

    }

    /// <summary>
    /// SQL_IS_DUMMY fills ordinal 0 so that the real kinds start at 1, which lines up with ODBC's
    /// numbering: SQL_IS_YEAR is 1 and SQL_IS_MINUTE_TO_SECOND is 13.
    /// </summary>
    public enum SQLInterval : byte
    {
        SQL_IS_DUMMY,
        SQL_IS_YEAR,
        SQL_IS_MONTH,
        SQL_IS_DAY,
        SQL_IS_HOUR,
        SQL_IS_MINUTE,
        SQL_IS_SECOND,
        SQL_IS_YEAR_TO_MONTH,
        SQL_IS_DAY_TO_HOUR,
        SQL_IS_DAY_TO_MINUTE,
        SQL_IS_DAY_TO_SECOND,
        SQL_IS_HOUR_TO_MINUTE,
        SQL_IS_HOUR_TO_SECOND,
        SQL_IS_MINUTE_TO_SECOND
    }

    /// <summary>
    /// ntAuto is 0 and therefore the default kind of a new field.
    /// </summary>
    public enum TDSNType : byte
    {
        ntAuto,
        ntName,
        ntFile,
        ntConnectionString
    }

    public enum TODBCMetaDataKind : byte
    {
        mkTables,
        mkColumns,
        mkProcedures,
        mkProcedureColumns,
        mkStatistics,
        mkSpecialColumns
    }

    /// <summary>
    /// The new handle comes back through the ref OutputHandle, and InputHandle is the parent
    /// handle, which ODBC expects to be null when an environment is allocated.
    /// </summary>
    public delegate short _SQLAllocHandle(short HandleType, IntPtr InputHandle, ref IntPtr OutputHandle);

    public delegate short _SQLBindCol(IntPtr StatementHandle, ushort ColumnNumber, short TargetType, IntPtr TargetValue, int BufferLength, IntPtr StrLen_or_Ind);

    public delegate short _SQLBindParam(IntPtr StatementHandle, ushort ParameterNumber, short ValueType, short ParameterType, uint LengthPrecision, short ParameterScale, IntPtr ParameterValue, ref int StrLen_or_Ind);

    public delegate short _SQLBindParameter(IntPtr StatementHandle, ushort ParameterNumber, short InputOutputType, short ValueType, short ParameterType, uint ColumnSize, short DecimalDigits, IntPtr ParameterValuePtr, int BufferLength, IntPtr StrLen_or_IndPtr);

    /// <summary>
    /// Where a string is paired with a short length here and in the calls below, ODBC also accepts
    /// SQL_NTS (-3) to mean the string is null-terminated.
    /// </summary>
    public delegate short _SQLBrowseConnect(IntPtr HDbc, string szConnStrIn, short cbConnStrIn, IntPtr szConnStrOut, short cbConnStrOutMax, ref short pcbConnStrOut);

    public delegate short _SQLBulkOperations(IntPtr StatementHandle, short Operation);

    public delegate short _SQLCancel(IntPtr StatementHandle);

    public delegate short _SQLCloseCursor(IntPtr StatementHandle);

    /// <summary>
    /// _SQLColAttributeInt and _SQLColAttributeStr differ only in the last parameter: the first
    /// receives a numeric attribute into a ref int, the second takes it as a raw pointer when a
    /// string attribute is wanted.
    /// </summary>
    public delegate short _SQLColAttributeInt(IntPtr StatementHandle, ushort ColumnNumber, ushort FieldIdentifier, IntPtr CharacterAttribute, short BufferLength, ref short StringLength, ref int NumericAttribute);

    public delegate short _SQLColAttributeStr(IntPtr StatementHandle, ushort ColumnNumber, ushort FieldIdentifier, IntPtr CharacterAttribute, short BufferLength, ref short StringLength, IntPtr NumericAttribute);

    public delegate short _SQLColAttributes(IntPtr HStmt, ushort icol, ushort fDescType, IntPtr rgbDesc, short cbDescMax, ref short pcbDesc, ref int pfDesc);

    public delegate short _SQLColumnPrivileges(IntPtr HStmt, string szCatalogName, short cbCatalogName, string szSchemaName, short cbSchemaName, string szTableName, short cbTableName, string szColumnName, short cbColumnName);

    public delegate short _SQLColumns(IntPtr StatementHandle, string CatalogName, short NameLength1, string SchemaName, short NameLength2, string TableName, short NameLength3, string ColumnName, short NameLength4);

    public delegate short _SQLConnect(IntPtr ConnectionHandle, string ServerName, short NameLength1, string UserName, short NameLength2, string Authentication, short NameLength3);

    public delegate short _SQLCopyDesc(IntPtr SourceDescHandle, IntPtr TargetDescHandle);

    /// <summary>
    /// In ODBC, Direction 1 fetches the next data source and 2 the first, and the call returns
    /// SQL_NO_DATA (100) once no entries remain.
    /// </summary>
    public delegate short _SQLDataSources(IntPtr EnvironmentHandle, ushort Direction, IntPtr ServerName, short BufferLength1, ref short NameLength1, IntPtr Description, short BufferLength2, ref short NameLength2);
}
