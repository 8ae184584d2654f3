/*
 * Builds field and table metadata for a record set from the statement text and the server's column
 * descriptors, and moves fetched values out of the shared fetch block into row buffers.
 * PrepareTableInfo reads table names and aliases from the SQL text. FillFieldDesc maps each
 * described column to a field type, size and length, and may rewrite the descriptor's sqltype,
 * sqllen and sqlscale so the server delivers data in that layout. ReadFieldCharset,
 * AssignDomainNames and MarkBooleanDomainFields add character set and domain details through
 * further server calls. During fetching, ClearComplexFieldBuffers and CopyFetchedComplexFields
 * walk the items of a fetch block and advance through FFetchBlock by GetComplexFldOffset per
 * field, so both must visit fields in the same order that AllocFetchBlock sized them.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

using Elrevia.Vcl;
using Elrevia.Vcl.Units;

using Elrevia.Delphi;
using Elrevia.Delphi.Units;

using Devart.Dac;
using Devart.Dac.Units;

using Devart.IbDac.Units;

namespace Devart.IbDac
{
  public partial class TGDSRecordSet : TCRRecordSet
  {
    /// <summary>
    /// Registers every table in the FROM list of the command text in TablesInfo, with its alias
    /// when one follows. For example, "SELECT * FROM EMP E, DEPT" yields EMP with alias E, then
    /// DEPT with no alias. Entries already added by FillFieldDesc from column relation names are
    /// found again, and only receive the alias.
    /// </summary>
    private static void PrepareTableInfo(
      [In] TGDSRecordSet Self)
    {
      // Lexeme codes compared with parser results; the blank code only appears because OmitBlank
      // is switched off below.
      const int lcUpdate = 145;
      const int lcSelect = 138;
      const int lcFrom = 112;
      const int lcAs = 102;
      const int lcIdent = -103;
      const int lcBlank = -107;

      int Pos;

      Self.TablesInfo.BeginUpdate();
      try {
        TIBCParser P = new TIBCParser(Self.FCommand.SQL);
        // Blanks must be reported because a blank is what separates a table name from its alias;
        // comments are skipped.
        P.OmitBlank = false;
        P.OmitComment = true;
        try {
          // Position on the first UPDATE or SELECT; after UPDATE the scan moves on to a later
          // SELECT. A zero result means the lexeme was not found, and then nothing is registered.
          Pos = P.ToLexem(new int[2]{
            lcUpdate,
            lcSelect});
          if (Pos == lcUpdate)
            Pos = P.ToLexem(lcSelect, true);

          if ((Pos != 0) && (P.ToLexem(lcFrom, true) != 0)) {
            string Lex;
            string LexText;
            string LexAlias;
            string TableName;
            string TableAlias;
            while (true) {
              Pos = P.GetNext(out Lex);
              // Skips the blanks that follow FROM or a comma.
              if (Pos == lcBlank) continue;

              TableName = Lex;
              // Joins consecutive lexemes into one table name until a comma, a parenthesis, a
              // blank or the end of the text, so a name the parser splits into several lexemes is
              // rebuilt whole.
              while (true) {
                Pos = P.GetNext(out Lex);
                LexText = Lex;
                if (
                  ((LexText == null ? 0 : LexText.Length) > 0 &&
                    (LexText[0] == ',' || LexText[0] == '(' || LexText[0] == ')'))
                  || (Pos == 0) || (Pos == lcBlank)
                )
                  break;

                TableName = TableName + Lex;
              }

              // After a blank, an optional AS and the blank that follows it are consumed. The next
              // identifier becomes the alias, and the scan then moves to the next non-blank
              // lexeme, which is a comma when more tables follow.
              if (Pos == lcBlank) {
                if (P.GetNext(out LexAlias) == lcAs)
                  P.GetNext(out LexAlias);
                else
                  P.Back();

                if (P.GetNext(out LexAlias) == lcIdent) {
                  do
                    Pos = P.GetNext(out Lex);
                  while (Pos == lcBlank);
                }
                else {
                  // No alias here: a comma still continues the list, and any other lexeme is
                  // pushed back and ends the scan, because Lex is then not a comma.
                  if (LexAlias == ",")
                    Lex = ",";
                  else
                    P.Back();
                  LexAlias = "";
                }
              }
              else
                LexAlias = "";

              if (string.IsNullOrEmpty(TableName))
                Elrevia.Delphi.Units.System.__Assert("TableName cannot be empty",
                  /*FILE*/"D:\\Projects\\Delphi\\Dac\\InterBase\\Source\\IBCClasses.pas",
                  5939);

              // The name is normalized before lookup so it compares with the names FillFieldDesc
              // registered.
              TableName = Self.FCommand.SQLInfo.NormalizeName(TableName, false, false);

              TCRTableInfo TableInfo = Self.TablesInfo.FindByName(TableName);
              if (TableInfo == null) {
                // A second lookup uses the unquoted form. On a hit, the entry's TableName is
                // replaced by the normalized name and its alias cleared; on a miss a new entry is
                // added.
                TableInfo = Self.TablesInfo.FindByName(Self.FCommand.SQLInfo.UnQuote(TableName));
                if (
                  TableInfo == null
                )
                  TableInfo = Self.TablesInfo.Add();

                TableInfo.TableName = TableName;
                TableInfo.TableAlias = "";
              }

              // An empty alias never overwrites an alias already stored on the entry.
              if (!string.IsNullOrEmpty(LexAlias)) {
                TableAlias = Self.FCommand.SQLInfo.NormalizeName(LexAlias, false, false);
                TableInfo.TableAlias = TableAlias;
              }

              // there are no more tables
              if (Lex != ",")
                break;
            }
          }
        }
        finally {
          P.Free();
        }
      }
      finally {
        Self.TablesInfo.EndUpdate();
      }
    }



    /// <summary>
    /// Fills one field description from one server column descriptor. It chooses DataType, Size and
    /// Length from sqltype and sqllen, the connection's Unicode, BCD and numeric-map options, and
    /// the record set's FFieldsAsString, FLongStrings and FFlatBuffers flags. Where a different
    /// layout is wanted, it writes a new sqltype, sqllen or sqlscale back into SQLVAR so the server
    /// converts the value before delivery. Written sqltypes carry + 1, which sets the low bit that
    /// marks a nullable column in the XSQLVAR convention.
    /// </summary>
    private static unsafe void FillFieldDesc(
      [In] TGDSRecordSet Self,
      TIBCFieldDesc Field,
      TSQLVARAccessor SQLVAR,
      int FieldNo)
    {
      Field.Name = SQLVAR.aliasname;
      Field.ActualName = SQLVAR.sqlname;
      Field.ActualFieldNo = (ushort)FieldNo;
      // A column without a relation name has no table behind it, so it is read-only.
      Field.ReadOnly = string.IsNullOrEmpty(SQLVAR.relname);
      Field.CharsetID = 0;
      Field.CharLength = 1;
      Field.Length = 0;
      Field.Scale = 0;
      Field.SubDataType = 0;

      // Each column that comes from a relation gets a TableInfo; a table first seen here is added
      // with an empty alias, and PrepareTableInfo fills the alias later.
      string TableName = Self.FCommand.SQLInfo.QuoteIfNeed(SQLVAR.relname);
      if (!string.IsNullOrEmpty(TableName)) {
        TCRTableInfo TableInfo = Self.TablesInfo.FindByName(TableName);
        Self.TablesInfo.BeginUpdate();
        try {
          if (TableInfo == null) {
            TableInfo = Self.TablesInfo.Add();
            TableInfo.TableName = TableName;
            TableInfo.TableAlias = "";
          }
        }
        finally {
          Self.TablesInfo.EndUpdate();
        }
        Field.TableInfo = TableInfo;
      }
      else
        Field.TableInfo = null;

      int sqllen = SQLVAR.sqllen;
      short sqltype = SQLVAR.sqltype;
      // Captured before the switch below can rewrite sqltype.
      bool Nullable = SQLVAR.IsNullable;
      switch (sqltype) {
        case SQL.SQL_VARYING:
        case SQL.SQL_TEXT:
          Field.CharsetID = (byte)SQLVAR.sqlsubtype;
          Field.CharLength = Self.FConnection.
            GetCharLength(Field.CharsetID, Field.ActualName);

          // Database key columns become read-only byte fields marked with SubDataType 101, which
          // also keeps them out of Required at the end.
          if (Field.ActualName == "DB_KEY" ||
            Field.ActualName == "RDB$DB_KEY") {
            Field.Name = "RDB$DB_KEY";
            Field.ActualName = "RDB$DB_KEY";
            Field.DataType = (ushort)TIBCDataType.dtBytes;
            Field.SubDataType = 101/*dbkey*/;
            Field.Size = sqllen + 1;
            Field.Length = (ushort)sqllen;
            Field.ReadOnly = true;
          }
          else if (!Self.FFieldsAsString && Field.SubDataType != 101/*dbkey*/ &&
            Field.CharsetID == 1/*OCTETS*/) {
            // Binary values of 32 bytes or more are kept out of the row when flat buffers are off:
            // the row holds a pointer, and sqltype is forced to VARYING so a length prefix arrives
            // with the data. Shorter values are stored inline, for example VARCHAR(10) as 10 + 1 +
            // 2 = 13 bytes and CHAR(10) as 11 bytes.
            if ((sqllen >= 32) && !Self.FFlatBuffers) {
              Field.DataType = (ushort)TIBCDataType.dtExtVarBytes;
              SQLVAR.sqltype = SQL.SQL_VARYING + 1;
              Field.Size = IntPtr.Size;
            }
            else
              if (sqltype == SQL.SQL_VARYING) {
                Field.DataType = (ushort)TIBCDataType.dtVarBytes;
                Field.Size = sqllen + 1 + 2;
              }
              else {
                Field.DataType = (ushort)TIBCDataType.dtBytes;
                Field.Size = sqllen + 1;
              }
          }
          else
            if (Self.FConnection.FUseUnicode && Field.CharsetID != 1/*OCTETS*/) {
            // sqllen is a byte count. Dividing by CharLength gives characters, and sqllen is
            // rounded down to a whole multiple: with CharLength 4, 41 bytes become 10 characters
            // and sqllen 40.
            sqllen /= Field.CharLength;
            SQLVAR.sqllen = (ushort)(sqllen * Field.CharLength);
            if ((sqllen <= 255) || Self.FLongStrings) {
              // Wide strings go out of row when they are 32 characters or longer without flat
              // buffers, or when their length plus the 2-byte prefix would exceed 32767. Otherwise
              // the row holds UTF-16 with a terminator, for example (20 + 1) << 1 = 42 bytes for
              // 20 characters.
              if ((sqllen >= 32) && !Self.FFlatBuffers || ((sqllen + 2) > 32767)) {
                Field.DataType = (ushort)TIBCDataType.dtExtWideString;
                Field.Size = IntPtr.Size;
              }
              else {
                Field.DataType = (ushort)TIBCDataType.dtWideString;
                Field.Size = (sqllen + 1) << 1;
              }
            }
            else {
              Field.DataType = (ushort)TIBCDataType.dtWideMemo;
              Field.SubDataType = (ushort)TIBCDataType.dtWideString;
              Field.Size = IntPtr.Size;
            }
          }
          else
            if ((sqllen <= 255) || Self.FLongStrings) {
            if ((sqllen >= 32) && !Self.FFlatBuffers) {
              Field.DataType = (ushort)TIBCDataType.dtExtString;
              Field.Size = IntPtr.Size;
            }
            else {
              Field.DataType = (ushort)TIBCDataType.dtString;
              // A fixed TEXT value has no length prefix, while VARYING adds 2 bytes for it, so
              // CHAR(10) takes 11 bytes and VARCHAR(10) takes 13.
              if (sqltype == SQL.SQL_TEXT)
                Field.Size = sqllen + 1;
              else
                Field.Size = sqllen + 1 + 2;
            }
          }
          else {
            Field.DataType = (ushort)TIBCDataType.dtMemo;
            Field.SubDataType = (ushort)TIBCDataType.dtString;
            Field.Size = IntPtr.Size;
          }

          // Length holds characters in the Unicode branch, after the division above, and bytes
          // otherwise.
          Field.Length = (ushort)sqllen;
          break;


        case SQL.SQL_DOUBLE:
        case SQL.SQL_FLOAT:
          // As a string, the value gets FloatPrecision + 1 characters and the server is asked for
          // TEXT. In Unicode mode sqllen reserves three bytes per character for the server's text,
          // and Size is doubled for the UTF-16 copy.
          if (Self.FFieldsAsString) {
            Field.SubDataType = (ushort)TIBCDataType.dtFloat;
            Field.Scale = 0;
            Field.Length = (ushort)(IBCClassesUni.FloatPrecision + 1);
            Field.Size = Field.Length + 1;
            if (Self.FConnection.FUseUnicode) {
              Field.DataType = (ushort)TIBCDataType.dtWideString;
              SQLVAR.sqllen = (ushort)((Field.Size - 1) * 3);
              Field.Size <<= 1;
            }
            else {
              SQLVAR.sqllen = (ushort)(Field.Size - 1);
              Field.DataType = (ushort)TIBCDataType.dtString;
            }
            SQLVAR.sqltype = SQL.SQL_TEXT + 1;
          }
          else {
            Field.DataType = (ushort)TIBCDataType.dtFloat;
            Field.Size = sizeof(double);
          }
          break;


        case SQL.SQL_LONG:
        case SQL.SQL_SHORT:
        case SQL.SQL_INT64:
          int Precision;

          // The default precision depends on the integer width and on FSimpleNumericMap; a nonzero
          // precision reported by the server replaces it below.
          if (sqltype == SQL.SQL_LONG) {
            if (Self.FConnection.FSimpleNumericMap)
              Precision = 9;
            else
              Precision = IBCClassesUni.IntegerPrecision;
            Field.DataType = (ushort)TIBCDataType.dtInteger;
            Field.Size = sizeof(int);
          }
          else if (sqltype == SQL.SQL_SHORT) {
            if (Self.FConnection.FSimpleNumericMap)
              Precision = 4;
            else
              Precision = IBCClassesUni.IntegerPrecision / 2;
            Field.DataType = (ushort)TIBCDataType.dtSmallInt;
            Field.Size = sizeof(short);
          }
          else {
            if (Self.FConnection.FSimpleNumericMap)
              Precision = 18;
            else
              Precision = IBCClassesUni.IntegerPrecision << 1;
            Field.DataType = (ushort)TIBCDataType.dtLargeInt;
            Field.Size = sizeof(long);
          }

          if (SQLVAR.sqlprecision != 0)
            Precision = SQLVAR.sqlprecision;

          int Scale = SQLVAR.sqlscale;

          Field.Length = (ushort)Precision;
          if (Self.FFieldsAsString) {
            Field.SubDataType = Field.DataType;
            // The server reports scale as zero or negative; the field keeps its absolute value, so
            // NUMERIC(9,2) with sqlscale -2 gets Scale 2.
            Field.Scale = (ushort)System.Math.Abs(Scale);
            Field.Length = (ushort)(Field.Length + 1);
            Field.Size = Field.Length + 1;
            if (Self.FConnection.FUseUnicode) {
              Field.DataType = (ushort)TIBCDataType.dtWideString;
              SQLVAR.sqllen = (ushort)((Field.Size - 1) * 3);
              Field.Size <<= 1;
            }
            else {
              SQLVAR.sqllen = (ushort)(Field.Size - 1);
              Field.DataType = (ushort)TIBCDataType.dtString;
            }
            SQLVAR.sqltype = SQL.SQL_TEXT + 1;
          }
          else {
            Field.Scale = (ushort)System.Math.Abs(Scale);
            // A column with scale 0 stays a plain integer unless FSimpleNumericMap is on and the
            // subtype is nonzero.
            if ((Scale == 0) && (!Self.FConnection.FSimpleNumericMap || (SQLVAR.sqlsubtype == 0))) {
            }
            else {
              // BCD needs a scale of -4 or above and BCD enabled on the connection or command. The
              // server is asked for INT64 at scale -4, so 123.45 arrives as 1234500 in an 8-byte
              // slot.
              if ((Scale >= -4) &&
                (Self.FConnection.EnableBCD || Self.FCommand.EnableBCD) &&
                (!Self.FConnection.FSimpleNumericMap || (Precision <= 14))
              ) {
                Field.DataType = (ushort)TIBCDataType.dtBCD;
                Field.Size = sizeof(Currency);
                SQLVAR.sqltype = SQL.SQL_INT64 + 1;
                SQLVAR.sqlscale = -4;
                SQLVAR.sqllen = (ushort)Field.Size;
              }
              else
                if (((Self.FConnection.FSQLDialect != 1) && Self.FConnection.EnableFMTBCD) ||
                  Self.FCommand.EnableFMTBCD) {
                Field.DataType = (ushort)TIBCDataType.dtFMTBCD;
                Field.Size = sizeof(byte) * 34;
              }
              else {
                // Otherwise the server converts the value to a double at scale 0.
                Field.DataType = (ushort)TIBCDataType.dtFloat;
                Field.Size = sizeof(double);
                SQLVAR.sqltype = SQL.SQL_DOUBLE + 1;
                SQLVAR.sqlscale = 0;
                SQLVAR.sqllen = (ushort)Field.Size;
              }
            }
          }
          break;


        // Time, timestamp and date values follow the same pattern. As strings, they use fixed text
        // widths of 14, 26 and 12 bytes. Otherwise they take an 8-byte slot that is filled with
        // the server value and converted in place by CopyFetchedComplexFields.
        case SQL.SQL_TYPE_TIME:
          if (Self.FFieldsAsString) {
            Field.SubDataType = (ushort)TIBCDataType.dtTime;
            Field.Scale = 0;
            Field.Length = 14;
            Field.Size = 14;
            if (Self.FConnection.FUseUnicode) {
              Field.DataType = (ushort)TIBCDataType.dtWideString;
              SQLVAR.sqllen = (ushort)((Field.Size - 1) * 3);
              Field.Size <<= 1;
            }
            else {
              SQLVAR.sqllen = (ushort)(Field.Size - 1);
              Field.DataType = (ushort)TIBCDataType.dtString;
            }
            SQLVAR.sqltype = SQL.SQL_TEXT + 1;
          }
          else {
            Field.DataType = (ushort)TIBCDataType.dtTime;
            Field.Size = sizeof(double);
          }
          break;


        case SQL.SQL_TIMESTAMP:
          if (Self.FFieldsAsString) {
            Field.SubDataType = (ushort)TIBCDataType.dtDateTime;
            Field.Scale = 0;
            Field.Length = 0;
            Field.Size = 26;
            if (Self.FConnection.FUseUnicode) {
              Field.DataType = (ushort)TIBCDataType.dtWideString;
              SQLVAR.sqllen = (ushort)((Field.Size - 1) * 3);
              Field.Size <<= 1;
            }
            else {
              SQLVAR.sqllen = (ushort)(Field.Size - 1);
              Field.DataType = (ushort)TIBCDataType.dtString;
            }
            SQLVAR.sqltype = SQL.SQL_TEXT + 1;
          }
          else {
            Field.DataType = (ushort)TIBCDataType.dtDateTime;
            Field.Size = sizeof(double);
          }
          break;


        case SQL.SQL_TYPE_DATE:
          if (Self.FFieldsAsString) {
            Field.SubDataType = (ushort)TIBCDataType.dtDate;
            Field.Scale = 0;
            Field.Length = 12;
            Field.Size = 12;
            if (Self.FConnection.FUseUnicode) {
              Field.DataType = (ushort)TIBCDataType.dtWideString;
              SQLVAR.sqllen = (ushort)((Field.Size - 1) * 3);
              Field.Size <<= 1;
            }
            else {
              SQLVAR.sqllen = (ushort)(Field.Size - 1);
              Field.DataType = (ushort)TIBCDataType.dtString;
            }
            SQLVAR.sqltype = SQL.SQL_TEXT + 1;
          }
          else {
            Field.DataType = (ushort)TIBCDataType.dtDate;
            Field.Size = sizeof(double);
          }
          break;


        case SQL.SQL_BOOLEAN:
          if (Self.FFieldsAsString) {
            Field.SubDataType = (ushort)TIBCDataType.dtBoolean;
            Field.Scale = 0;
            Field.Length = 2;
            Field.Size = 2;
            if (Self.FConnection.FUseUnicode) {
              Field.DataType = (ushort)TIBCDataType.dtWideString;
              SQLVAR.sqllen = (ushort)((Field.Size - 1) * 3);
              Field.Size <<= 1;
            }
            else {
              SQLVAR.sqllen = (ushort)(Field.Size - 1);
              Field.DataType = (ushort)TIBCDataType.dtString;
            }
            SQLVAR.sqltype = SQL.SQL_TEXT + 1;
          }
          else {
            // Clients below version 7 are asked for a 2-byte SHORT instead of the boolean type.
            if (Self.GDS.Version < 7) {
              SQLVAR.sqltype = SQL.SQL_SHORT + 1;
              SQLVAR.sqllen = 2;
            }
            Field.DataType = (ushort)TIBCDataType.dtBoolean;
            Field.Size = 2;
          }
          break;


        case SQL.SQL_BLOB:
        case SQL.SQL_QUAD:
          Field.Size = IntPtr.Size;
          Field.SQLSubType = SQLVAR.sqlsubtype;

          // The blob charset is looked up only in Unicode mode and only for columns of a table.
          if (Self.FConnection.FUseUnicode && !string.IsNullOrEmpty(TableName))
            ReadFieldCharset(Self, Field, TableName);

          // Text blobs become memos only when the connection enables memos; they become wide memos
          // only in Unicode mode with the charset IDs listed.
          if (Self.FConnection.FEnableMemos && (Field.SQLSubType == 1)) {
            if (Self.FConnection.FUseUnicode
              && (Field.CharsetID == 3 || Field.CharsetID == 4 || Field.CharsetID == 0)) {
              Field.DataType = (ushort)TIBCDataType.dtWideMemo;
            }
            else {
              Field.DataType = (ushort)TIBCDataType.dtMemo;
            }
          }
          else
            Field.DataType = (ushort)TIBCDataType.dtBlob;
          break;

        case SQL.SQL_ARRAY:
          Field.DataType = (ushort)TIBCDataType.dtArray;
          Field.Size = IntPtr.Size;
          Field.SQLSubType = SQLVAR.sqlsubtype;

          TIBCArrayType AT = new TIBCArrayType(Self.FConnection,
            Self.FCommand.FTransaction, TableName,
            Field.ActualName, true);
          try {
            Field.ObjectType = AT;
          }
          finally {
            AT.Free();
          }
          break;

        default:
          // Any other sqltype raises a not-supported error.
          IBCErrorUni.RaiseError(DAConsts.SDataTypeNotSupported);
          break;
      }

      // sqltype is compared with SQL_TEXT exactly, so the values written above as SQL_TEXT + 1
      // never make a field Fixed.
      Field.Fixed = (SQLVAR.sqltype == SQL.SQL_TEXT);
      Field.Required = !Nullable && !string.IsNullOrEmpty(TableName) &&
        (Field.SubDataType != 101/*dbkey*/);

      // The flag accumulates over all columns; InternalInitFields resets it before describing
      // them.
      Self.FHasFlatUnicodeFields = Self.FHasFlatUnicodeFields || (Field.DataType == (uint)TIBCDataType.dtWideString);
    }



    /// <summary>
    /// Reads the character set of a blob column from the server's blob descriptor for table and
    /// column, then sets CharsetID and CharLength from it. The descriptor is written into a 70-byte
    /// unmanaged block, and the charset is read from it as a 16-bit value at offset 2.
    /// </summary>
    private static void ReadFieldCharset(
        [In] TGDSRecordSet Self,
        TIBCFieldDesc Field,
        [In] string FldTableName)
    {
      int RetCode;

      byte[] FldTableNamePtrGDS = IBCCallUni.StringToPtrGDS(FldTableName,
        Self.FConnection.FUseUnicode);
      byte[] FldNamePtrGDS = IBCCallUni.StringToPtrGDS(Field.ActualName,
        Self.FConnection.FUseUnicode);
      IntPtr fblock = Marshal.AllocHGlobal(70);
      try {
        // Busy and Release bracket the client call.
        Self.GDS.Busy();
        RetCode = Self.GDS.isc_blob_lookup_desc(
          Self.FCommand.FStatusVector,
          Self.FConnection.FDatabaseHandle,
          Self.FCommand.FTransaction.FTransactionHandle,
          FldTableNamePtrGDS,
          FldNamePtrGDS,
          fblock,
          IntPtr.Zero
          );
        Self.GDS.Release();

        // For this one return code the field keeps the charset it already has; any other code goes
        // through Check, which reports positive codes as errors.
        if (RetCode != 335544396) {
          Self.Check(RetCode);
          Field.CharsetID = Marshal.ReadInt16(fblock, 2);
          Field.CharLength = Self.FConnection.GetCharLength(
            Field.CharsetID, Field.ActualName);
        }
      } finally {
        // Both converted names and the descriptor block are released even when Check raises.
        IBCCallUni.FreeStringGDS(FldTableNamePtrGDS, Self.FConnection.FUseUnicode);
        IBCCallUni.FreeStringGDS(FldNamePtrGDS, Self.FConnection.FUseUnicode);
        Marshal.FreeHGlobal(fblock);
      }
    }

    /// <summary>
    /// Sets DomainName on the record set's fields from the system table that lists each relation's
    /// fields and their domains. When OnlyForBooleanFields is true, only smallint, integer and
    /// largeint fields take part, which is all MarkBooleanDomainFields needs.
    /// </summary>
    private static void AssignDomainNames([In] TGDSRecordSet Self,
      [DefaultParameterValue(false)] bool OnlyForBooleanFields)
    {
      IntPtr Buffer = default(IntPtr);
      object V = default(object);
      int I;
      TGDSRecordSet q = null;

      TStringList TableList = new TStringList();
      string TableNames, FieldName, TableName, TableName1, Domain;
      ushort DataType;

      try {
        // Sorted with duplicates ignored, the list holds each table once, however many of its
        // fields appear.
        TableList.Sorted = true;
        TableList.Duplicates = TDuplicates.dupIgnore;

        for (I = 0; I < Self.Fields.Count; I++)
          if ((Self.Fields[I].ParentField == null) && (((TIBCFieldDesc)Self.Fields[I]).TableInfo != null)) {
            if (OnlyForBooleanFields) {
              DataType = Self.Fields[I].DataType;
              if (DataType != (ushort)TIBCDataType.dtSmallInt &&
                DataType != (ushort)TIBCDataType.dtInteger &&
                DataType != (ushort)TIBCDataType.dtLargeInt)
                continue;
            }
            TableName = ((TIBCFieldDesc)Self.Fields[I]).TableInfo.TableName;
            if (!string.IsNullOrEmpty(TableName))
              TableList.Add(TableName);
          }

        // No field belongs to a table, so no query is run.
        if (TableList.Count == 0)
          return;

        TableNames = "";
        for (I = 0; I <= TableList.Count - 1; I++) {
          if (!string.IsNullOrEmpty(TableNames))
            TableNames = TableNames + ", ";
          // Builds the IN list as quoted, comma-separated names, for example 'DEPT', 'EMP'.
          TableNames = TableNames + CRFunctions._QuotedStr(TableList.get_Strings(I), '\'');
        }
      }
      finally {
        TableList.Free();
      }

      // A separate record set on the same connection and transaction runs the query, so it sees
      // the same data as this one.
      q = new TGDSRecordSet();
      try {
        q.SetConnection(Self.FConnection);
        q.SetTransaction(Self.FCommand.FTransaction);

        q.SetSQL(CRFunctions._Format(
          "SELECT RDB$RELATION_NAME, RDB$FIELD_NAME, RDB$FIELD_SOURCE " +
          "FROM RDB$RELATION_FIELDS WHERE RDB$RELATION_NAME IN (%s)",
          new object[] { TableNames })
          );
        q.SetProp(27, false);
        q.SetProp(25, true);
        // Fixed-length values arrive without trailing spaces, so they can match the names held by
        // the fields.
        q.TrimFixedChar = true;
        q.Open();
        q.FetchAll();
        q.SetToBegin();

        if (q.RecordCount > 0) {
          // The record buffer comes from AllocRecBuf and is released with FreeHGlobal in the
          // finally block below.
          q.AllocRecBuf(ref Buffer);
          try {
            q.GetNextRecord(Buffer);
            while (!q.Eof) {
              // Field numbers 1 to 3 follow the column order of the SELECT.
              q.GetFieldAsVariant(1, Buffer, ref V);
              TableName1 = CRFunctions._VarToStr(V);
              q.GetFieldAsVariant(2, Buffer, ref V);
              FieldName = CRFunctions._VarToStr(V);
              q.GetFieldAsVariant(3, Buffer, ref V);
              Domain = CRFunctions._VarToStr(V);

              // Every fetched row is compared with every qualifying field; a field gets the domain
              // only when both its ActualName and its table name equal the row's values.
              for (I = 0; I <= Self.Fields.Count - 1; I++)
                if (Self.Fields[I].ParentField == null && ((TIBCFieldDesc)Self.Fields[I]).TableInfo != null) {
                  if (OnlyForBooleanFields) {
                    DataType = Self.Fields[I].DataType;
                    if (DataType != (ushort)TIBCDataType.dtSmallInt &&
                      DataType != (ushort)TIBCDataType.dtInteger &&
                      DataType != (ushort)TIBCDataType.dtLargeInt)
                      continue;
                  }
                  TableName = ((TIBCFieldDesc)Self.Fields[I]).TableInfo.TableName;
                  if (
                    Self.Fields[I].ActualName == FieldName &&
                    TableName == TableName1
                  ) {
                    ((TIBCFieldDesc)Self.Fields[I]).DomainName = Domain;
                  }
                }
              q.GetNextRecord(Buffer);
            }
          }
          finally {
            Marshal.FreeHGlobal(Buffer);
          }
        }
      }
      finally {
        q.Free();
      }
    }


    /// <summary>
    /// Turns integer fields whose domain name contains BOOLEAN, in any letter case, into boolean
    /// fields, keeping the original type in SubDataType. For example, a domain named D_BOOLEAN
    /// matches. Domain names are loaded here for integer fields only when FSetDomainNames has not
    /// already loaded them for all fields.
    /// </summary>
    private static void MarkBooleanDomainFields([In] TGDSRecordSet Self)
    {
      if (!Self.FSetDomainNames)
        AssignDomainNames(Self, true);

      for (int I = 0; I <= Self.Fields.Count - 1; I++) {
        ushort DataType = Self.Fields[I].DataType;
        if (DataType == (ushort)TIBCDataType.dtSmallInt ||
          DataType == (ushort)TIBCDataType.dtInteger ||
          DataType == (ushort)TIBCDataType.dtLargeInt) {
          string Domain = CRFunctions._UpperCase(((TIBCFieldDesc)Self.Fields[I]).DomainName);
          if (Elrevia.Delphi.Units.System.Pos("BOOLEAN", Domain) > 0) {
            Self.Fields[I].SubDataType = Self.Fields[I].DataType;
            Self.Fields[I].DataType = (ushort)TIBCDataType.dtBoolean;
          }
        }
      }
    }


    /// <summary>
    /// Prepares a fetch block for a new fetch. For each of FFetchRows items it creates the complex
    /// field objects in the item's record area, which lies after the block header, item index times
    /// ItemSize, and the item header. It then resets that item's slots in FFetchBlock.
    /// ComplexFieldOffset is reset only once, so item k's slots follow those of item k - 1,
    /// matching the block AllocFetchBlock sized as item size times FFetchRows. Without complex
    /// fields only the offset is reset.
    /// </summary>
    private static unsafe void ClearComplexFieldBuffers(
      [In] TGDSRecordSet Self,
      [In] ref ComplexFieldState Block
    )
    {
      Block.ComplexFieldOffset = 0;
      if (Self.HasComplexFields)
        for (int Item = 0; Item <= Self.FFetchRows - 1; Item++) {
          IntPtr p = MemUtils.PtrOffset
          (
            (IntPtr)Block.Block,
            sizeof(TBlockHeader) + Item * Block.ItemSize + sizeof(TItemHeader)
          );
          Self.CreateComplexFields
          (
            p,
            true
          );

          for (int j = 0; j <= Self.FieldCount - 1; j++) {
            TFieldDesc f = Self.Fields[j];
            if (
              !f.HasParent() &&
              Self.IsFetchBlockField(f.DataType) &&
              f.FieldDescKind == TFieldDescKind.fdkData
            ) {
              IntPtr ptr = MemUtils.PtrOffset
                (
                Self.FFetchBlock,
                Block.ComplexFieldOffset
                );
              // Each kind is reset the way CopyFetchedComplexFields reads it: one zero byte for
              // string memos, a zero 16-bit value for wide memos and non-fixed wide strings, a
              // zero 8-byte ID for blobs and arrays, and a null pointer for out-of-row strings and
              // bytes.
              if (
                f.DataType == (uint)TIBCDataType.dtMemo &&
                (f.SubDataType == (uint)TIBCDataType.dtString)
              ) {
                Marshal.WriteByte(ptr, 0);
              }
              else
                if (
                  f.DataType == (uint)TIBCDataType.dtWideMemo &&
                  (f.SubDataType == (uint)TIBCDataType.dtWideString)
                ) {
                Marshal.WriteInt16(ptr, 0);
              }
              else
                switch (f.DataType) {
                  case (ushort)TIBCDataType.dtBlob:
                  case (ushort)TIBCDataType.dtMemo:
                  case (ushort)TIBCDataType.dtArray:
                  case (ushort)TIBCDataType.dtWideMemo:
                    Marshal.WriteInt64(ptr, 0);
                    break;
                  case (ushort)TIBCDataType.dtWideString:
                    if (!f.Fixed)
                      Marshal.WriteInt16(ptr, 0);
                    break;
                  case (ushort)TIBCDataType.dtExtString:
                    Marshal.WriteIntPtr(ptr, IntPtr.Zero);
                    break;
                  case (ushort)TIBCDataType.dtExtVarBytes:
                    Marshal.WriteIntPtr(ptr, IntPtr.Zero);
                    break;
                  case (ushort)TIBCDataType.dtExtWideString:
                    Marshal.WriteIntPtr(ptr, IntPtr.Zero);
                    break;
                }

              Block.ComplexFieldOffset = Block.ComplexFieldOffset +
              Self.GetComplexFldOffset(f);
            }
          }
        }
    }


    /// <summary>
    /// Moves the values of Fetched items from the fetch block into the row buffers, walking slots
    /// with the same accumulating offset as ClearComplexFieldBuffers. comfld is the handle of the
    /// field's object stored in the row, and ptr is the field's slot in FFetchBlock. Date, time and
    /// FMTBCD fields have no slot; they are converted in place in the row, and continue skips the
    /// offset advance for them.
    /// </summary>
    private static unsafe void CopyFetchedComplexFields(
      [In] ref ComplexFieldState Block,
      [In] TGDSRecordSet Self, int Fetched
    )
    {
      PPieceHeader Piece = default(PPieceHeader);
      Elrevia.Vcl.TBcd BCD = default(TBcd);
      BCD.__Initialize__();

      IntPtr UniBuf = IntPtr.Zero; int UniBufLen = 0;
      try {
        Block.ComplexFieldOffset = 0;
        int Item, i;
        TFieldDesc fdesc;
        for (Item = 0; Item <= Fetched - 1; Item++) {
          IntPtr p = MemUtils.PtrOffset
          (
            (IntPtr)Block.Block,
            sizeof(TBlockHeader) + Item * Block.ItemSize +
            sizeof(TItemHeader)
          );
          for (i = 0; i <= Self.FieldCount - 1; i++) {
            fdesc = Self.Fields[i];
            if (
              !fdesc.HasParent() &&
              IsFetchBlockCandidate(Self, fdesc.DataType) &&
              fdesc.FieldDescKind == TFieldDescKind.fdkData
            ) {
              IntPtr comfld = Marshal.ReadIntPtr(
                MemUtils.PtrOffset(p, fdesc.Offset));
              IntPtr ptr = MemUtils.PtrOffset
                (
                Self.FFetchBlock,
                Block.ComplexFieldOffset
                );
              if (
                (fdesc.DataType == (uint)TIBCDataType.dtMemo &&
                fdesc.SubDataType == (uint)TIBCDataType.dtString)
                ||
                (fdesc.DataType == (uint)TIBCDataType.dtWideMemo &&
                fdesc.SubDataType == (uint)TIBCDataType.dtWideString)
              ) {
                int len;
                if (fdesc.SubDataType == (uint)TIBCDataType.dtString) {
                  // A non-fixed value is preceded by a 2-byte length, which is skipped; the length
                  // is then taken from the terminator.
                  if (!(fdesc).Fixed)
                    ptr = MemUtils.PtrOffset(ptr, 2);

                  len = MemUtils.StrLen(ptr);
                  // Remove fill spaces
                  if (fdesc.Fixed && Self.TrimFixedChar) {
                    IntPtr sp = MemUtils.PtrOffset(ptr, len - 1);
                    while (
                      Marshal.ReadByte(sp) == 32 &&
                      len > 0
                    ) {
                      sp = MemUtils.PtrOffset(sp, -1);
                      len--;
                    }
                  }

                  // Empty text leaves the blob with no piece.
                  if (len > 0) {
                    TBlob.AllocPiece
                    (
                      (TBlob.BlobFactory)Elrevia.Delphi.Units.System.GetMetaFromObject(MemUtils.GetGCHandleTarget(comfld)),
                      ref Piece,
                      len
                    );
                    (MemUtils.GetGCHandleTarget(comfld) as TBlob)
                    .AppendPiece(Piece);
                    MemUtils.CopyBuffer
                    (
                      ptr,
                      MemUtils.PtrOffset((IntPtr)Piece, sizeof(TPieceHeader)),
                      len
                    );

                    Piece.Used = len;
                  }
                }
                else {
                  // Fixed values use their full byte width, Length times CharLength; varying ones
                  // read the 2-byte prefix.
                  if (fdesc.Fixed)
                    len = (fdesc.Length * (fdesc as TIBCFieldDesc).CharLength);
                  else {
                    len = Marshal.ReadInt16(ptr);
                    ptr = MemUtils.PtrOffset(ptr, 2);
                  }

                  if (Self.TrimFixedChar && fdesc.Fixed)
                    TrimTrailingSpaces(ptr, ref len);

                  if (len > 0) {
                    // The piece holds Length << 1 bytes, enough for Length UTF-16 characters. Its
                    // Used count is the byte count returned by the conversion, and Compress is
                    // then called on the blob.
                    TBlob.AllocPiece
                    (
                      (TBlob.BlobFactory)Elrevia.Delphi.Units.System.GetMetaFromObject(MemUtils.GetGCHandleTarget(comfld)),
                      ref Piece,
                      (fdesc.Length << 1)
                    );
                    (MemUtils.GetGCHandleTarget(comfld) as TBlob)
                    .AppendPiece(Piece);
                    IntPtr UTF16Data = MemUtils.PtrOffset((IntPtr)Piece,
                      sizeof(TPieceHeader));
                    len = IBCCallUni.Utf8ToWs(ptr, len,
                      UTF16Data, (fdesc.Length << 1), false);
                    Piece.Used = len;
                    (MemUtils.GetGCHandleTarget(comfld) as TBlob).Compress();
                  }
                }
              }
              else
                switch (fdesc.DataType) {
                  case (ushort)TIBCDataType.dtExtString:
                    IntPtr pp1;
                    // Fixed values are copied with optional trimming; varying ones are copied from
                    // after their 2-byte prefix.
                    if (fdesc.Fixed)
                      pp1 = Self.StringHeap.AllocStr(ptr, Self.TrimFixedChar, -1);
                    else
                      pp1 = Self.StringHeap.AllocStr(MemUtils.PtrOffset(ptr, 2),
                        false, -1);
                    Marshal.WriteIntPtr(MemUtils.PtrOffset(p, fdesc.Offset), pp1);
                    break;
                  case (ushort)TIBCDataType.dtExtWideString:
                    int len;
                    if (fdesc.Fixed)
                      len = fdesc.Length * (fdesc as TIBCFieldDesc).CharLength;
                    else {
                      len = Marshal.ReadInt16(ptr);
                      ptr = MemUtils.PtrOffset(ptr, 2);
                    }

                    if (Self.TrimFixedChar && fdesc.Fixed)
                      TrimTrailingSpaces(ptr, ref len);

                    // The scratch buffer grows only when needed and is reused across fields and
                    // items. Twice the UTF-8 byte count is enough, because each byte yields at
                    // most one UTF-16 code unit.
                    if (UniBufLen < (len << 1)) {
                      UniBufLen = len << 1;
                      if (UniBuf != IntPtr.Zero)
                        Marshal.FreeHGlobal(UniBuf);
                      UniBuf = Marshal.AllocHGlobal(UniBufLen);
                    }

                    if (len > 0) {
                      len = IBCCallUni.Utf8ToWs(ptr, len, UniBuf,
                        UniBufLen, false);
                    }

                    // A fixed value is capped at Length characters, that is, Length << 1 bytes.
                    if (fdesc.Fixed)
                      len = System.Math.Min(len, fdesc.Length << 1);

                    // len is a byte count here, so the heap buffer gets len bytes of text plus a
                    // 2-byte zero terminator, and its pointer replaces the row's value.
                    IntPtr str = Self.StringHeap.NewBuf(len + /*SizeOf(char)*/2);
                    MemUtils.CopyBuffer(UniBuf, str, len);
                    Marshal.WriteInt16(str, len, 0);
                    Marshal.WriteIntPtr(MemUtils.PtrOffset(p, fdesc.Offset), str);

                    break;
                  case (ushort)TIBCDataType.dtWideString:
                    if (fdesc.Fixed)
                      len = (fdesc.Length * (fdesc as TIBCFieldDesc).CharLength);
                    else {
                      len = Marshal.ReadInt16(ptr);
                      ptr = MemUtils.PtrOffset(ptr, 2);
                    }

                    if (Self.TrimFixedChar && fdesc.Fixed)
                      TrimTrailingSpaces(ptr, ref len);

                    // Wide strings are converted straight into the row, limited to the field's
                    // Size.
                    pp1 = MemUtils.PtrOffset(p, fdesc.Offset);
                    len = IBCCallUni.Utf8ToWs(ptr, len, pp1,
                      fdesc.Size, true);
                    break;
                  case (ushort)TIBCDataType.dtExtVarBytes:
                    // The heap copy keeps the 2-byte length prefix in front of the bytes.
                    IntPtr NewStr = Self.StringHeap.NewBuf(Marshal.ReadInt16(ptr) + 2);
                    Marshal.WriteIntPtr(MemUtils.PtrOffset(p, fdesc.Offset), NewStr);
                    MemUtils.CopyBuffer(ptr, NewStr,
                      Marshal.ReadInt16(ptr) + 2);
                    break;
                  case (ushort)TIBCDataType.dtBlob:
                  case (ushort)TIBCDataType.dtMemo:
                  case (ushort)TIBCDataType.dtWideMemo:
                    (MemUtils.GetGCHandleTarget(comfld) as TIBCBlob).ID =
                    Marshal.ReadInt64(ptr);
                    break;
                  case (ushort)TIBCDataType.dtArray:
                    (MemUtils.GetGCHandleTarget(comfld) as TCustomIBCArray).ArrayID =
                    Marshal.ReadInt64(ptr);
                    break;

                  case (ushort)TIBCDataType.dtDate:
                  case (ushort)TIBCDataType.dtDateTime:
                  case (ushort)TIBCDataType.dtTime:
                    IntPtr tmp = MemUtils.PtrOffset(p, fdesc.Offset);
                    // The original sqltype decides which server format is converted.
                    switch (Self.FFieldXSQLDA.FXSQLVARs[fdesc.ActualFieldNo
                      - 1].sqltype) {
                      case SQL.SQL_TYPE_TIME:
                        IBCClassesUni.SQLTimeToDateTime(tmp, tmp);
                        break;

                      case SQL.SQL_TYPE_DATE:
                        IBCClassesUni.SQLDateToDateTime(tmp, tmp);
                        break;

                      case SQL.SQL_TIMESTAMP:
                        IBCClassesUni.SQLTimeStampToDateTime(tmp, tmp);
                        break;
                    }
                    continue;

                  case (ushort)TIBCDataType.dtFMTBCD:
                    tmp = MemUtils.PtrOffset(p, fdesc.Offset);
                    // The FMTBCD scale is the negated server scale, so raw 12345 with sqlscale -2
                    // becomes 123.45. The integer width comes from sqltype, and the 34 serialized
                    // bytes overwrite the slot.
                    int tmpscale = - 1 * Self.FFieldXSQLDA.FXSQLVARs[fdesc.ActualFieldNo
                      - 1].GetSqlScale();

                    switch (Self.FFieldXSQLDA.FXSQLVARs[fdesc.ActualFieldNo
                      - 1].sqltype) {
                      case SQL.SQL_SHORT:
                        BCD = IBCClassesUni.DBDecimalToBcd(Marshal.ReadInt16(tmp),
                          tmpscale);
                        BCD.CloneFraction();
                        break;
                      case SQL.SQL_LONG:
                        BCD = IBCClassesUni.DBDecimalToBcd(Marshal.ReadInt32(tmp),
                          tmpscale);
                        BCD.CloneFraction();
                        break;
                      default:
                        BCD = IBCClassesUni.DBDecimalToBcd(Marshal.ReadInt64(tmp),
                          tmpscale);
                        BCD.CloneFraction();
                        break;
                    }

                    byte[] FMTBCDSerialized = Elrevia.Vcl.TBcd.ToBytes(BCD);
                    Marshal.Copy(FMTBCDSerialized, 0, tmp, 34);
                    continue;
                }

              Block.ComplexFieldOffset = Block.ComplexFieldOffset +
              Self.GetComplexFldOffset(fdesc);
            }
          }
        }
      } finally {
        if (UniBuf != IntPtr.Zero)
          Marshal.FreeHGlobal(UniBuf);
      }
    }

    /// <summary>
    /// Shortens BufLen past trailing 0x20 bytes and stops at zero, so "AB  " with length 4 becomes
    /// 2.
    /// </summary>
    private static void TrimTrailingSpaces(IntPtr Buf, ref int BufLen)
    {
      // Warning!!! Trimming only spaces
      IntPtr ptr = MemUtils.PtrOffset(Buf, BufLen - 1);
      while (BufLen > 0 && Marshal.ReadByte(ptr) == 32) {
        BufLen--;
        ptr = MemUtils.PtrOffset(ptr, -1);
      }
    }

    /// <summary>
    /// Dates, times and FMTBCD values are included here even though they have no fetch-block slot,
    /// because CopyFetchedComplexFields must still convert them in the row.
    /// </summary>
    private static bool IsFetchBlockCandidate([In] TGDSRecordSet Self, ushort DataType)
    {
      bool result;

      if ((DataType == (ushort)TIBCDataType.dtDate)
          || (DataType == (ushort)TIBCDataType.dtTime)
          || (DataType == (ushort)TIBCDataType.dtDateTime)
          || (DataType == (ushort)TIBCDataType.dtFMTBCD)
      ) {
        result = true;
      }
      else
        result = Self.IsFetchBlockField(DataType);

      return result;
    }

    /// <summary>
    /// Frees the complex field objects of every item, at the same item addresses that
    /// ClearComplexFieldBuffers used to create them.
    /// </summary>
    private static unsafe void FreeFetchBlockComplexFields(
        [In] ref ComplexFieldState Block,
        [In] TGDSRecordSet Self)
    {
      if (Self.HasComplexFields)
        for (int Item = 0; Item <= (Self.FFetchRows) - 1; Item++) {
          Self.FreeComplexFields
          (
            MemUtils.PtrOffset
              (
                (IntPtr)Block.Block,
                sizeof(TBlockHeader) + Item * Block.ItemSize
                + sizeof(TItemHeader)
              ),
            true
          );
        }
    }

    /// <summary>
    /// Makes a two-block chain Block1 &lt;-&gt; Block2 with null outer ends; any earlier links on
    /// either block are discarded.
    /// </summary>
    private static void LinkBlocks(PBlockHeader Block1, PBlockHeader Block2)
    {
      Block1.Prev = (PBlockHeader)IntPtr.Zero;
      Block1.Next = Block2;
      Block2.Next = (PBlockHeader)IntPtr.Zero;
      Block2.Prev = Block1;
    }
  }
}
