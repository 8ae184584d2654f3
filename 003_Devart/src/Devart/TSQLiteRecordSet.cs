/*
 * Turns the rows of a prepared SQLite statement into the record buffers of a block-based record
 * set. DescribeFieldDesc maps each result column's declared type, or failing that its storage
 * class, to a field data type, length, scale and buffer size; InternalInitFields runs it for every
 * column. Fetch drives InternalFetch, which fills a block of up to FFetchRows records. For each
 * record it stores the row the statement is on, using ReadFieldValues (or ReadFieldValuesForDump
 * in dump mode), then steps. The shared TSQLiteCommand holds the statement handle and a cursor
 * state; ExecCommand, Fetch, Reopen and InternalClose read and set it to decide when to prepare or
 * unprepare.
 */
using System;
using System.Runtime;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using DelphiSystem = Elrevia.Delphi.Units.System;
namespace Devart
{
  namespace SQLiteDac
  {
    using Devart.Dac.Units;
    using Devart.SQLiteDac.Units;
    using Devart.Dac;
    using Elrevia.Vcl.Units;

    #region TSQLiteRecordSet

    [TUnitNameAttribute("Devart.SQLiteDac.LiteClassesUni")]
    public partial class TSQLiteRecordSet : TCRRecordSet
    {
      /// <summary>
      /// Typed copy of the command set by SetCommand; its FStmt handle is the source of every
      /// column read, and its cursor state controls fetching.
      /// </summary>
      internal TSQLiteCommand FCommand;
      /// <summary>
      /// Updated to RecordCount after each successful block fetch.
      /// </summary>
      internal int FRowsFetched;
      /// <summary>
      /// When true (set through SetProp), every column is described as a wide memo, and
      /// ReadFieldValuesForDump fills it with SQL literal text instead of typed values.
      /// </summary>
      internal bool FDumpData;

      /// <summary>
      /// Field data type codes stored in the descriptor's DataType; DescribeFieldDesc picks one,
      /// and the size switch and ReadFieldValues branch on it.
      /// </summary>
      private const ushort dtString = 1;
      private const ushort dtSmallint = 3;
      private const ushort dtInteger = 4;
      private const ushort dtFloat = 5;
      private const ushort dtDate = 6;
      private const ushort dtTime = 7;
      private const ushort dtDateTime = 8;
      private const ushort dtBoolean = 10;
      private const ushort dtLargeint = 11;
      private const ushort dtCurrency = 12;
      private const ushort dtBlob = 13;
      private const ushort dtMemo = 14;
      private const ushort dtObject = 19;
      private const ushort dtExtString = 20;
      private const ushort dtVarBytes = 22;
      private const ushort dtExtVarBytes = 23;
      private const ushort dtWideString = 25;
      private const ushort dtExtWideString = 26;
      private const ushort dtBCD = 27;
      private const ushort dtFMTBCD = 28;
      private const ushort dtWideMemo = 30;

      /// <summary>
      /// SQLite storage class codes returned by sqlite3_column_type, plus the sqlite3_step results
      /// for "row ready" and "finished".
      /// </summary>
      private const int SQLITE_INTEGER = 1;
      private const int SQLITE_FLOAT = 2;
      private const int SQLITE_TEXT = 3;
      private const int SQLITE_BLOB = 4;
      private const int SQLITE_NULL = 5;
      private const int SQLITE_ROW = 100;
      private const int SQLITE_DONE = 101;

      /// <summary>
      /// Fills one descriptor for zero-based result column Index: name, origin name, table, data
      /// type, length, scale and in-record byte size. FCommand.FStmt must be prepared, because
      /// every value comes from sqlite3_column_* calls on it.
      /// </summary>
      internal unsafe void DescribeFieldDesc(TCRFieldDesc Field, int Index)
      {
        int iprec;
        int iscale;
        int pos1;
        int pos2;
        string s;
        string schemadb;
        string FieldDecltype;
        string paramstr;
        AnsiString Str = default(AnsiString);
        // Field numbers are one-based, so column 0 becomes field 1.
        Field.FieldNo = (ushort)(Index + 1);
        Field.ActualFieldNo = (ushort)(Index + 1);
        Str.Data = DelphiSystem.ToAnsiBytes(LiteCallUni.sqlite3_column_name(FCommand.FStmt, Index));
        Field.Name = FCommand.FConnection.DecodeStringW(Str);
        // The origin name is only requested when the metadata API is available; otherwise the
        // result column name also serves as the actual name.
        if (LiteCallUni.IsMetaDataAPIAvailable())
        {
          Str.Data = DelphiSystem.ToAnsiBytes(LiteCallUni.sqlite3_column_origin_name(FCommand.FStmt, Index));
          Field.ActualName = FCommand.FConnection.DecodeStringW(Str);
        }
        else
          Field.ActualName = Field.Name;

        /* Table info */

        Field.TableInfo = null;
        // Without the metadata API, fields keep a null TableInfo here, and InternalInitFields
        // fills TablesInfo by parsing the SQL text instead.
        if (LiteCallUni.IsMetaDataAPIAvailable())
        {
          Str.Data = DelphiSystem.ToAnsiBytes(LiteCallUni.sqlite3_column_table_name(FCommand.FStmt, Index));
          s = FCommand.FConnection.DecodeStringW(Str);
          // An empty table name, as for an expression column, leaves TableInfo null.
          if (SysUtils.CompareStr(s, "") != 0)
          {
            // The name is quoted before the lookup, so later columns of the same table find the
            // existing entry and each table is added only once.
            s = LiteClassesUni.SQLiteInfo.QuoteIfNeed(s);
            TCRTableInfo FTableInfo = TablesInfo.FindByName(s);
            if (FTableInfo == null)
            {
              FTableInfo = TablesInfo.Add();
              FTableInfo.TableName = s;
              FTableInfo.TableAlias = "";

              Str.Data = DelphiSystem.ToAnsiBytes(LiteCallUni.sqlite3_column_database_name(FCommand.FStmt, Index));
              schemadb = FCommand.FConnection.DecodeStringW(Str);
              // A non-empty database name prefixes only TableNameFull; FindByName keeps matching
              // on the bare quoted table name. For example, table Orders in database main gives
              // main.Orders when QuoteIfNeed leaves both unquoted.
              if (SysUtils.CompareStr(schemadb, "") != 0)
                s = String.Concat(schemadb, ".", s);

              FTableInfo.TableNameFull = s;
            }
            Field.TableInfo = FTableInfo;
          }
        }

        // Dump mode skips all type mapping: every column becomes a wide memo holding literal text.
        if (FDumpData)
          Field.DataType = dtWideMemo;
        else
        {
          Str.Data = DelphiSystem.ToAnsiBytes(LiteCallUni.sqlite3_column_decltype(FCommand.FStmt, Index));
          FieldDecltype = FCommand.FConnection.DecodeStringW(Str);
          if (SysUtils.CompareStr(FieldDecltype, "") != 0)
          {
            // Uppercasing first makes every test below case-insensitive.
            FieldDecltype = CRFunctions._UpperCase(FieldDecltype);
            iprec = 0;
            iscale = 0;
            // Splits a declared type into base name, precision and scale. 'DECIMAL(10, 2)' gives
            // DECIMAL, 10 and 2; 'VARCHAR(50)' gives VARCHAR, 50 and 0. Unparsable numbers become
            // 0.
            pos1 = DelphiSystem.Pos("(", FieldDecltype);
            pos2 = DelphiSystem.Pos(")", FieldDecltype);
            if ((pos1 > 0) && (pos2 > 0))
            {
              paramstr = SysUtils.Trim(DelphiSystem.Copy(FieldDecltype, pos1 + 1, pos2 - pos1 - 1));
              // The base name is not trimmed, so a space before '(' stays part of it for the exact
              // comparisons below.
              FieldDecltype = DelphiSystem.Copy(FieldDecltype, 1, pos1 - 1);
              pos1 = DelphiSystem.Pos(",", paramstr);
              if (pos1 > 0)
              {
                iprec = SysUtils.StrToIntDef(SysUtils.Trim(DelphiSystem.Copy(paramstr, 1, pos1 - 1)), 0);
                iscale = SysUtils.StrToIntDef(SysUtils.Trim(DelphiSystem.Copy(paramstr, pos1 + 1, (paramstr != null ? paramstr.Length : 0) - pos1)), 0);
              }
              else
                iprec = SysUtils.StrToIntDef(SysUtils.Trim(paramstr), 0);
            }
            // Order matters here. Exact integer names are tested first, so SMALLINT and BIGINT are
            // not caught by the generic 'INT' substring test. That substring test runs before the
            // CHAR test, so a name containing both maps to an integer.
            if ((SysUtils.CompareStr(FieldDecltype, "INT2") == 0) || (SysUtils.CompareStr(FieldDecltype, "SMALLINT") == 0) || (SysUtils.CompareStr(FieldDecltype, "SMALL INT") == 0) || (SysUtils.CompareStr(FieldDecltype, "TINYINT") == 0) || (SysUtils.CompareStr(FieldDecltype, "TINY INT") == 0))
              Field.DataType = dtSmallint;

            else if ((SysUtils.CompareStr(FieldDecltype, "BIGINT") == 0) || (SysUtils.CompareStr(FieldDecltype, "BIG INT") == 0) || (SysUtils.CompareStr(FieldDecltype, "UNSIGNED BIG INT") == 0) || (SysUtils.CompareStr(FieldDecltype, "UNSIGNED BIGINT") == 0) || (SysUtils.CompareStr(FieldDecltype, "INT8") == 0) || (SysUtils.CompareStr(FieldDecltype, "INT64") == 0))
              Field.DataType = dtLargeint;

            else if ((SysUtils.CompareStr(FieldDecltype, "INT") == 0) || (SysUtils.CompareStr(FieldDecltype, "INTEGER") == 0) || (SysUtils.CompareStr(FieldDecltype, "MEDIUMINT") == 0) || (SysUtils.CompareStr(FieldDecltype, "MEDIUM INT") == 0))
              Field.DataType = dtInteger;

            else if (DelphiSystem.Pos("INT", FieldDecltype) > 0)
              Field.DataType = dtInteger;

            else if (DelphiSystem.Pos("CHAR", FieldDecltype) > 0)
            {
              // Length takes the declared precision. A CHAR type with no size gets 0 here and is
              // widened to 4095 after the chain.
              Field.DataType = dtString;
              Field.Length = (ushort)iprec;
            }
            else if (StrUtils.AnsiStartsStr("TEXT", FieldDecltype) || StrUtils.AnsiStartsStr("CLOB", FieldDecltype))
              Field.DataType = dtMemo;

            else if (StrUtils.AnsiStartsStr("BLOB", FieldDecltype))
              Field.DataType = dtBlob;

            else if (StrUtils.AnsiStartsStr("REAL", FieldDecltype) || StrUtils.AnsiStartsStr("FLOAT", FieldDecltype) || StrUtils.AnsiStartsStr("DOUBLE", FieldDecltype))
              Field.DataType = dtFloat;

            else if ((SysUtils.CompareStr(FieldDecltype, "NUMERIC") == 0) || (SysUtils.CompareStr(FieldDecltype, "DECIMAL") == 0) || (SysUtils.CompareStr(FieldDecltype, "NUMBER") == 0))
            {
              // FMTBCD wins over BCD when either the command or the connection enables it; with
              // neither enabled, numeric types are read as doubles.
              if (FCommand.EnableFMTBCD || FCommand.FConnection.EnableFMTBCD)
              {
                Field.DataType = dtFMTBCD;
                // Precision outside 1..32 becomes 32, and scale is capped at the length.
                // NUMERIC(40,35) gives length 32 and scale 32; plain NUMERIC gives 32 and 0.
                if ((iprec > 32) || (iprec <= 0))
                  Field.Length = 32;
                else
                  Field.Length = (ushort)iprec;
                if (iscale > Field.Length)
                  Field.Scale = Field.Length;
                else
                  Field.Scale = (ushort)iscale;
              }
              else
              if (FCommand.EnableBCD || FCommand.FConnection.EnableBCD)
              {
                Field.DataType = dtBCD;
                // BCD keeps at most 18 digits and 4 decimals. DECIMAL(20,6) becomes length 18,
                // scale 4; DECIMAL(10,2) stays 10 and 2.
                if ((iprec > 18) || (iprec <= 0))
                  Field.Length = 18;
                else
                  Field.Length = (ushort)iprec;
                if (iscale > 4)
                  Field.Scale = 4;
                else
                  Field.Scale = (ushort)iscale;
              }
              else
                Field.DataType = dtFloat;
            }
            else if (SysUtils.CompareStr(FieldDecltype, "MONEY") == 0)
              Field.DataType = dtCurrency;

            else if (StrUtils.AnsiStartsStr("BOOL", FieldDecltype))
              Field.DataType = dtBoolean;

            else if (SysUtils.CompareStr(FieldDecltype, "BINARY") == 0 || SysUtils.CompareStr(FieldDecltype, "VARBINARY") == 0)
            {
              // A length of 0 (no size given) or above 4095 later turns this field into a blob.
              Field.DataType = dtVarBytes;
              Field.Length = (ushort)iprec;
            }
            else if (SysUtils.CompareStr(FieldDecltype, "DATE") == 0)
              Field.DataType = dtDate;

            else if (SysUtils.CompareStr(FieldDecltype, "TIME") == 0)
              Field.DataType = dtTime;

            else if ((SysUtils.CompareStr(FieldDecltype, "DATETIME") == 0) || (SysUtils.CompareStr(FieldDecltype, "TIMESTAMP") == 0))
              Field.DataType = dtDateTime;

            else Field.DataType = dtString;
          }
          else
          {
            // With no declared type, the storage class of the value in the current row is
            // consulted only when the origin name is empty. A column with an origin name but no
            // declared type becomes a string.
            if (SysUtils.CompareStr(Field.ActualName, "") == 0)
              switch (LiteCallUni.sqlite3_column_type(FCommand.FStmt, Index))
              {
                case SQLITE_INTEGER:
                  // Integer storage maps to the 64-bit type so no stored integer is narrowed.
                  Field.DataType = dtLargeint;
                  break;

                case SQLITE_FLOAT:
                  Field.DataType = dtFloat;
                  break;

                case SQLITE_TEXT:
                // NULL gives no type hint, so it falls back to string.
                case SQLITE_NULL:
                  Field.DataType = dtString;
                  break;

                case SQLITE_BLOB:
                  Field.DataType = dtBlob;
                  break;

                // Any other storage class reports an assertion failure.
                default:
                  DelphiSystem.AssertFailed("Assertion failure", "D:\\Projects\\Delphi\\Dac\\SQLite\\Source\\LiteClasses.pas", 2022);
                  break;
              }
            else
              Field.DataType = dtString;
          }
          // Strings under 255 stay inline, and strings up to 4095 stay inline only when
          // FLongStrings is set; longer ones become memos. Inline strings of 32 or more move to a
          // separate buffer (ExtString) unless FFlatBuffers is set. For example, VARCHAR(20) stays
          // String, VARCHAR(100) becomes ExtString, and VARCHAR(1000) without FLongStrings becomes
          // Memo.
          if (Field.DataType == dtString)
          {
            if (Field.Length == 0)
              Field.Length = 4095;
            if ((Field.Length < 255) || (FLongStrings && (Field.Length <= 4095)))
            {
              if ((Field.Length >= 32) && !FFlatBuffers)
                Field.DataType = dtExtString;
            }
            else
              Field.DataType = dtMemo;
          }
          else
          if (Field.DataType == dtVarBytes)
          {
            // Byte fields use the same threshold of 32 between inline and external storage, with
            // 4095 as the upper bound; a zero length becomes a blob.
            if ((Field.Length > 0) && (Field.Length <= 4095))
            {
              if ((Field.Length >= 32) && !FFlatBuffers)
                Field.DataType = dtExtVarBytes;
            }
            else
              Field.DataType = dtBlob;
          }
          // Unicode connections swap each ANSI string kind for its wide counterpart only after the
          // size decisions, so the length rules above apply in both modes.
          if (FCommand.FConnection.FUseUnicode)
            switch (Field.DataType)
            {
              case dtString:
                Field.DataType = dtWideString;
                break;

              case dtExtString:
                Field.DataType = dtExtWideString;
                break;

              case dtMemo:
                Field.DataType = dtWideMemo;
                break;
            }
        }
        // Size is the number of bytes the field takes in the record buffer. Inline strings reserve
        // a terminator (two bytes per character when wide), and inline bytes a two-byte length
        // prefix. For example, a WideString of length 20 takes 2*(20+1)=42 bytes.
        switch (Field.DataType)
        {
          case dtString:
            Field.Size = Field.Length + 1;
            break;

          case dtWideString:
            Field.Size = 2 * (Field.Length + 1);
            break;

          case dtVarBytes:
            Field.Size = Field.Length + 2;
            break;

          case dtSmallint:
            Field.Size = sizeof(Int16);
            break;

          case dtInteger:
            Field.Size = sizeof(int);
            break;

          case dtLargeint:
            Field.Size = sizeof(Int64);
            break;

          case dtBoolean:
            // Booleans take two bytes, matching the Int16 write in ReadFieldValues.
            Field.Size = sizeof(short);
            break;

          case dtFloat:
          case dtCurrency:
          case dtBCD:
            // BCD fits in 8 bytes because ReadFieldValues stores it as a scaled Int64 currency
            // value.
            Field.Size = sizeof(double);
            break;

          case dtFMTBCD:
            Field.Size = sizeof(TBcd);
            break;

          case dtDate:
          case dtTime:
          case dtDateTime:
            Field.Size = sizeof(TDateTime);
            break;

          // All remaining kinds, such as ExtString, ExtWideString, ExtVarBytes, memos, blobs and
          // objects, hold only a pointer-sized slot.
          default:
            Field.Size = sizeof(IntPtr);
            break;
        }
      }

      /// <summary>
      /// Fills one block with up to FFetchRows records and links it into the record list; returns
      /// false once sqlite3_step reports SQLITE_DONE. Each record stores the row the statement is
      /// on and then steps, so the first record is the row reached by execution or by the previous
      /// fetch.
      /// </summary>
      internal unsafe bool InternalFetch()
      {
        bool result;
        bool FetchBlock;
        int I;
        int Res;
        PBlockHeader pHBlock = default(PBlockHeader);

        IntPtr FFirstItem;
        IntPtr FLastItem;
        IntPtr RecBuf;
        // A new block is allocated for the first fetch and for every fetch of a bidirectional set.
        // A unidirectional set reuses its one block after releasing that block's complex field
        // objects.
        FetchBlock = ((IntPtr)BlockMan.FirstBlock == IntPtr.Zero) || !FUniDirectional;
        if (FetchBlock)
          BlockMan.AllocBlock(ref pHBlock, (ushort)FFetchRows);
        else
        {
          pHBlock = BlockMan.FirstBlock;
          ReleaseRecordComplexFields(this, pHBlock);
        }

        // Pointer slots of complex fields are zeroed before ReadFieldValues calls
        // CreateComplexFields, so each record starts with empty slots.
        ClearBlobPointers(this, pHBlock);
        // The current list ends are saved so a failed fetch can unlink the new block.
        FFirstItem = (IntPtr)FirstItem;
        FLastItem = (IntPtr)LastItem;
        result = true;

        try
        {
          // Each record is a TItemHeader followed by RecordSize bytes; field values are written
          // after the header.
          RecBuf = MemUtils.PtrOffset((IntPtr)pHBlock, sizeof(TBlockHeader));
          for (I = 1; I <= FFetchRows; I++)
          {
            if (FDumpData)
              ReadFieldValuesForDump(MemUtils.PtrOffset(RecBuf, sizeof(TItemHeader)));
            else
              ReadFieldValues(MemUtils.PtrOffset(RecBuf, sizeof(TItemHeader)));

            Res = LiteCallUni.sqlite3_step(FCommand.FStmt);
            if (Res == SQLITE_DONE)
            {
              result = false;
              break;
            }
            else
              if (Res != SQLITE_ROW)
                Check(Res);

            if (I == FFetchRows)
              break;
            RecBuf = MemUtils.PtrOffset(RecBuf, RecordSize + sizeof(TItemHeader));
          }

          // The cursor only moves forward to csFetching here. Reaching the end marks it csFetched,
          // after which Fetch skips reading.
          if (FCommand.GetCursorState() < TCursorState.csFetching)
            FCommand.SetCursorState(TCursorState.csFetching);
          if (!result)
            FCommand.SetCursorState(TCursorState.csFetched);
          CreateBlockStruct(pHBlock, I, false);
          FRowsFetched = RecordCount;
        }

        catch (Exception)
        {
          // On failure, a newly allocated block is freed, and the saved first and last items are
          // restored with their outer links cleared. A reused block is left in place.
          if (FetchBlock && ((IntPtr)BlockMan.FirstBlock != IntPtr.Zero))
          {
            BlockMan.FreeBlock(pHBlock);
            FirstItem = (PItemHeader)FFirstItem;
            LastItem = (PItemHeader)FLastItem;
            if ((IntPtr)FirstItem != IntPtr.Zero)
              FirstItem.Prev = (PItemHeader)IntPtr.Zero;
            if ((IntPtr)LastItem != IntPtr.Zero)
              LastItem.Next = (PItemHeader)IntPtr.Zero;
          }

          throw;
        }
        return result;
      }

      /// <summary>
      /// Copies each column of the current statement row into RecBuf at the offsets chosen by
      /// DescribeFieldDesc, converting by field data type. A null flag byte per field sits after
      /// the data area at DataSize + index. Complex field objects are created first, so memo and
      /// blob slots hold live TBlob handles.
      /// </summary>
      internal unsafe void ReadFieldValues(IntPtr RecBuf)
      {
        IntPtr P;
        IntPtr p;
        double D;
        int SQLiteType;
        int Len;
        TBcd TempBCD = default(TBcd);
        PPieceHeader PPiece = default(PPieceHeader);
        TBlob Blob;
        IntPtr BlobBuf;
        string FieldValue;
        int I;
        TFieldDesc Field;
        TFormatSettings Fmt = default(TFormatSettings);
        Int64 V64;
        IntPtr P1;
        AnsiString Str = default(AnsiString);
        AnsiString AnsiValue;
        TDateTime DateValue;
        Currency CurrValue;
        byte[] BcdBytes;
        CreateComplexFields(RecBuf, true);

        for (I = 0; I <= FFields.Count - 1; I++)
        {
          Field = FFields[I];
          P = MemUtils.PtrOffset(RecBuf, Field.Offset);
          // The null test uses the row's actual storage class, so a NULL only sets the flag and
          // leaves the data slot unwritten.
          SQLiteType = LiteCallUni.sqlite3_column_type(FCommand.FStmt, I);
          if (SQLiteType == SQLITE_NULL)
            Marshal.WriteByte(RecBuf, DataSize + I, 1 /* True */);
          else
          {
            Marshal.WriteByte(RecBuf, DataSize + I, 0 /* False */);
            switch (Field.DataType)
            {
              case dtString:
                Str.Data = DelphiSystem.ToAnsiBytes(LiteCallUni.sqlite3_column_text(FCommand.FStmt, I));
                AnsiValue = FCommand.FConnection.DecodeStringA(Str);
                // Text is cut to the field length in bytes and ended with a zero byte, which Size
                // reserved. With length 10, 'abcdefghijkl' is stored as 'abcdefghij' followed by
                // 0.
                Len = Math.Min(AnsiValue.Data != null ? AnsiValue.Data.Length : 0, (int)Field.Length);
                CopyAnsiStringData(AnsiValue, P, Len);
                Marshal.WriteByte(P, Len, 0);
                break;

              case dtSmallint:
                {
                  Len = LiteCallUni.sqlite3_column_int(FCommand.FStmt, I);
                  // The int is narrowed unchecked, so out-of-range values wrap.
                  Marshal.WriteInt16(P, unchecked((Int16)Len));
                  break;
                }

              case dtInteger:
                Len = LiteCallUni.sqlite3_column_int(FCommand.FStmt, I);
                Marshal.WriteInt32(P, Len);
                break;

              case dtFloat:
              case dtCurrency:
                D = LiteCallUni.sqlite3_column_double(FCommand.FStmt, I);
                // The double is written as its raw 8-byte bit pattern.
                Marshal.WriteInt64(P, BitConverter.DoubleToInt64Bits(D));
                break;

              case dtDate:
              case dtTime:
              case dtDateTime:
                Str.Data = DelphiSystem.ToAnsiBytes(LiteCallUni.sqlite3_column_text(FCommand.FStmt, I));
                FieldValue = FCommand.FConnection.DecodeStringW(Str);
                // Date text is parsed with the command's separators and short formats; unparsable
                // text becomes 0.
                Fmt.DateSeparator = DelphiSystem.ToChar(FCommand.FDateSeparator);
                Fmt.ShortDateFormat = FCommand.FShortDateFormat;
                Fmt.TimeSeparator = DelphiSystem.ToChar(FCommand.FTimeSeparator);
                Fmt.ShortTimeFormat = FCommand.FShortTimeFormat;
                DateValue = SysUtils.StrToDateTimeDef(FieldValue, (TDateTime)0, Fmt);
                // A Date keeps the whole-day part and a Time the absolute fraction. For example,
                // 45000.75 gives 45000 as a date and 0.75 as a time.
                if (Field.DataType == dtDate)
                  DateValue = (TDateTime)TDateTime.op_Trunc(DateValue);
                else
                if (Field.DataType == dtTime)
                  DateValue = (TDateTime)System.Math.Abs(DelphiSystem.Frac((double)DateValue));
                Marshal.WriteInt64(P, BitConverter.DoubleToInt64Bits((double)DateValue));
                break;

              case dtBoolean:
                {
                  V64 = LiteCallUni.sqlite3_column_int64(FCommand.FStmt, I);
                  // Any nonzero integer is stored as 1.
                  if (V64 != 0)
                    V64 = 1;
                  Marshal.WriteInt16(P, (short)V64);
                }
                break;

              case dtLargeint:
                {
                  V64 = LiteCallUni.sqlite3_column_int64(FCommand.FStmt, I);
                  Marshal.WriteInt64(P, V64);
                }
                break;

              case dtBlob:
                Len = LiteCallUni.sqlite3_column_bytes(FCommand.FStmt, I);
                // An empty blob appends nothing; otherwise the bytes are copied into one piece of
                // exactly Len bytes, appended to the field's TBlob.
                if (Len > 0)
                {
                  BlobBuf = LiteCallUni.sqlite3_column_blob(FCommand.FStmt, I);
                  // The slot holds a GC handle created by CreateComplexFields; its target is the
                  // field's blob object.
                  Blob = MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(P)) as TBlob;
                  TBlob.AllocPiece(DelphiSystem.GetClassReference(Blob) as TBlob.BlobFactory, ref PPiece, Len);
                  p = MemUtils.PtrOffset((IntPtr)PPiece, sizeof(TPieceHeader));
                  MemUtils.CopyBuffer(BlobBuf, p, Len);
                  PPiece.Used = Len;
                  Blob.AppendPiece(PPiece);
                }
                break;

              case dtMemo:
                Str.Data = DelphiSystem.ToAnsiBytes(LiteCallUni.sqlite3_column_text(FCommand.FStmt, I));
                AnsiValue = FCommand.FConnection.DecodeStringA(Str);
                // A memo keeps the full byte count, with no cap and no terminator.
                Len = AnsiValue.Data != null ? AnsiValue.Data.Length : 0;
                if (Len <= 0)
                  break;

                Blob = MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(P)) as TBlob;
                TBlob.AllocPiece(DelphiSystem.GetClassReference(Blob) as TBlob.BlobFactory, ref PPiece, Len);
                p = MemUtils.PtrOffset((IntPtr)PPiece, sizeof(TPieceHeader));
                CopyAnsiStringData(AnsiValue, p, Len);
                PPiece.Used = Len;
                Blob.AppendPiece(PPiece);
                break;

              case dtExtString:
                Str.Data = DelphiSystem.ToAnsiBytes(LiteCallUni.sqlite3_column_text(FCommand.FStmt, I));
                AnsiValue = FCommand.FConnection.DecodeStringA(Str);
                Len = Math.Min(AnsiValue.Data != null ? AnsiValue.Data.Length : 0, (int)Field.Length);
                // ExtString text lives in a StringHeap buffer of Len+1 bytes; the record slot
                // keeps only the pointer.
                BlobBuf = StringHeap.NewBuf(Len + 1);
                CopyAnsiStringData(AnsiValue, BlobBuf, Len);
                Marshal.WriteByte(BlobBuf, Len, 0);
                Marshal.WriteIntPtr(P, BlobBuf);
                break;

              case dtWideString:
                Str.Data = DelphiSystem.ToAnsiBytes(LiteCallUni.sqlite3_column_text(FCommand.FStmt, I));
                FieldValue = FCommand.FConnection.DecodeStringW(Str, true);
                // Wide strings are capped at Field.Length UTF-16 units and ended with a zero Int16
                // at byte offset Len*2.
                Len = Math.Min(FieldValue != null ? FieldValue.Length : 0, (int)Field.Length);
                CopyUtf16Chars(FieldValue ?? string.Empty, P, Len);
                Marshal.WriteInt16(P, Len << 1, (short)0);
                break;

              case dtExtWideString:
                Str.Data = DelphiSystem.ToAnsiBytes(LiteCallUni.sqlite3_column_text(FCommand.FStmt, I));
                FieldValue = FCommand.FConnection.DecodeStringW(Str, true);
                Len = Math.Min(FieldValue != null ? FieldValue.Length : 0, (int)Field.Length);
                // The buffer of (Len+1)*2 bytes holds the characters plus the two-byte terminator.
                BlobBuf = StringHeap.NewBuf((Len + 1) << 1);
                CopyUtf16Chars(FieldValue ?? string.Empty, BlobBuf, Len);
                Marshal.WriteInt16(BlobBuf, Len << 1, (short)0);
                Marshal.WriteIntPtr(P, BlobBuf);
                break;

              case dtWideMemo:
                Str.Data = DelphiSystem.ToAnsiBytes(LiteCallUni.sqlite3_column_text(FCommand.FStmt, I));
                FieldValue = FCommand.FConnection.DecodeStringW(Str, true);
                Len = FieldValue != null ? FieldValue.Length : 0;
                if (Len <= 0)
                  break;

                Blob = MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(P)) as TBlob;
                // Wide memo pieces use two bytes per character, so 5 characters take a 10-byte
                // piece.
                TBlob.AllocPiece(DelphiSystem.GetClassReference(Blob) as TBlob.BlobFactory, ref PPiece, Len << 1);
                p = MemUtils.PtrOffset((IntPtr)PPiece, sizeof(TPieceHeader));
                CopyUtf16Chars(FieldValue, p, Len);
                PPiece.Used = Len << 1;
                Blob.AppendPiece(PPiece);
                break;

              case dtBCD:
                // BCD values pass through Currency and are stored as an OLE Automation currency
                // integer, scaled by 10000; for example, 12.5 is stored as 125000.
                if (SQLiteType == SQLITE_INTEGER)
                  CurrValue = (Currency)LiteCallUni.sqlite3_column_int64(FCommand.FStmt, I);
                else
                  CurrValue = (Currency)LiteCallUni.sqlite3_column_double(FCommand.FStmt, I);
                V64 = decimal.ToOACurrency((decimal)CurrValue);
                Marshal.WriteInt64(P, V64);
                break;

              case dtFMTBCD:
                // FMTBCD values go through text: the integer or float is formatted, parsed into a
                // TBcd and normalized before its bytes are copied into the slot.
                if (SQLiteType == SQLITE_INTEGER)
                  FieldValue = SysUtils.IntToStr(LiteCallUni.sqlite3_column_int64(FCommand.FStmt, I));
                else
                  FieldValue = SysUtils.FloatToStr(LiteCallUni.sqlite3_column_double(FCommand.FStmt, I));
                TempBCD = FMTBcd.StrToBcd(FieldValue);
                TempBCD.Normalize();
                BcdBytes = TBcd.ToBytes(TempBCD);
                Marshal.Copy(BcdBytes, 0, P, 34);
                break;

              case dtVarBytes:
                // Inline bytes get a two-byte length prefix followed by at most Field.Length
                // bytes, matching Size = Length + 2.
                Len = Math.Min(LiteCallUni.sqlite3_column_bytes(FCommand.FStmt, I), Field.Length);
                Marshal.WriteInt16(P, unchecked((Int16)Len));
                if (Len <= 0)
                  break;

                BlobBuf = LiteCallUni.sqlite3_column_blob(FCommand.FStmt, I);
                MemUtils.CopyBuffer(BlobBuf, MemUtils.PtrOffset(P, 2), Len);
                break;

              case dtExtVarBytes:
                Len = LiteCallUni.sqlite3_column_bytes(FCommand.FStmt, I);
                // External bytes keep their full length, not capped by Field.Length, in a
                // StringHeap buffer with the same two-byte prefix.
                P1 = StringHeap.NewBuf(Len + 2);
                Marshal.WriteInt16(P1, unchecked((Int16)Len));
                if (Len > 0)
                {
                  BlobBuf = LiteCallUni.sqlite3_column_blob(FCommand.FStmt, I);
                  MemUtils.CopyBuffer(BlobBuf, MemUtils.PtrOffset(P1, 2), Len);
                }
                Marshal.WriteIntPtr(P, P1);
                break;

              // A data type with no branch reports an assertion failure.
              default:
                DelphiSystem.AssertFailed("Assertion failure", "D:\\Projects\\Delphi\\Dac\\SQLite\\Source\\LiteClasses.pas", 2502);
                break;
            }
          }
        }
      }

      /// <summary>
      /// Dump-mode reader that writes each column as SQL literal text into the field's wide memo.
      /// Integers become decimal digits and floats always use '.' as separator. Text is quoted with
      /// embedded quotes doubled, blobs become X'hex', and NULL becomes the word NULL.
      /// </summary>
      internal unsafe void ReadFieldValuesForDump(IntPtr RecBuf)
      {
        string FieldValue = null;
        int I;
        TFieldDesc Field;
        int SQLiteType;
        int Len;
        IntPtr p;
        PPieceHeader PPiece = default(PPieceHeader);
        TBlob Blob;
        IntPtr BlobBuf;
        byte[] B;
        byte[] Bytes;
        AnsiString Str = default(AnsiString);

        CreateComplexFields(RecBuf, true);

        for (I = 0; I <= FFields.Count - 1; I++)
        {
          Field = FFields[I];
          // Null flags are cleared for every field, because NULL is written as literal text
          // instead.
          Marshal.WriteByte(RecBuf, DataSize + I, 0);
          p = MemUtils.PtrOffset(RecBuf, Field.Offset);
          SQLiteType = LiteCallUni.sqlite3_column_type(FCommand.FStmt, I);
          switch (SQLiteType)
          {
            case SQLITE_INTEGER:
              {
                FieldValue = SysUtils.IntToStr(LiteCallUni.sqlite3_column_int64(FCommand.FStmt, I));
                break;
              }

            case SQLITE_FLOAT:
              {
                // Replacing the locale separator keeps a value such as 3.5 valid SQL in locales
                // that use a comma.
                FieldValue = SysUtils.StringReplace(SysUtils.FloatToStr(LiteCallUni.sqlite3_column_double(FCommand.FStmt, I)), SysUtils.DecimalSeparator, ".", 0);
                break;
              }

            case SQLITE_TEXT:
              {
                // QuotedStr wraps the text in single quotes and doubles embedded ones, so it's
                // becomes 'it''s'.
                Str.Data = DelphiSystem.ToAnsiBytes(SysUtils.QuotedStr(DelphiSystem.FromAnsiBytes(DelphiSystem.ToAnsiBytes(LiteCallUni.sqlite3_column_text(FCommand.FStmt, I)))));
                FieldValue = FCommand.FConnection.DecodeStringW(Str);
                break;
              }

            case SQLITE_BLOB:
              {
                Len = LiteCallUni.sqlite3_column_bytes(FCommand.FStmt, I);
                BlobBuf = LiteCallUni.sqlite3_column_blob(FCommand.FStmt, I);
                B = new byte[Len];
                if (Len > 0)
                  Marshal.Copy(BlobBuf, B, 0, Len);
                // Hex output takes two characters per byte, so a 3-byte blob gives 6 hex digits
                // inside X'...'.
                Bytes = new byte[Len << 1];
                Classes.BinToHex(B, 0, ref Bytes, 0, Len);
                FieldValue = "X'" + DelphiSystem.FromAnsiBytes(DelphiSystem.AnsiBytesFromBytes(Bytes)) + "'";
                break;
              }

            case SQLITE_NULL:
              {
                FieldValue = "NULL";
                break;
              }
          }

          // The text is stored as UTF-16, two bytes per character; an empty result appends no
          // piece.
          Len = (FieldValue != null ? FieldValue.Length : 0);
          if (Len > 0)
          {
            Blob = MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(p)) as TBlob;
            TBlob.AllocPiece(DelphiSystem.GetClassReference(Blob) as TBlob.BlobFactory, ref PPiece, Len << 1);
            p = MemUtils.PtrOffset((IntPtr)PPiece, sizeof(TPieceHeader));
            CopyUnicodeChars(FieldValue, p, Len);
            PPiece.Used = Len << 1;
            Blob.AppendPiece(PPiece);
          }
        }
      }

      /// <summary>
      /// Hands SQLite result codes to the connection's Check, which InternalFetch uses for
      /// unexpected step results.
      /// </summary>
      protected internal void Check(int ErrorCode)
      {
        FCommand.FConnection.Check(ErrorCode);
      }

      protected internal override void CreateCommand()
      {
        SetCommand(new TSQLiteCommand());
      }

      /// <summary>
      /// Keeps a typed reference next to the base class's command; a command of another type leaves
      /// FCommand null.
      /// </summary>
      protected internal override void SetCommand(TCRCommand Value)
      {
        base.SetCommand(Value);
        FCommand = Value as TSQLiteCommand;
      }

      /// <summary>
      /// A statement with result columns is treated as a cursor, and one without (such as an
      /// INSERT) as a plain statement, which ExecCommand unprepares after running when it prepared
      /// it.
      /// </summary>
      protected internal override void InternalPrepare()
      {
        base.InternalPrepare();
        if (LiteCallUni.sqlite3_column_count(FCommand.FStmt) > 0)
          CommandType = TCommandType.ctCursor;
        else
          CommandType = TCommandType.ctStatement;
      }

      protected internal override void InternalUnPrepare()
      {
        base.InternalUnPrepare();
        // CommandType is reset so the next InternalPrepare must determine it again.
        CommandType = TCommandType.ctUnknown;
      }

      /// <summary>
      /// Builds one field descriptor per result column. An inactive command is prepared only for
      /// this and unprepared in finally, so the prepare state is left as it was.
      /// </summary>
      protected internal override void InternalInitFields()
      {
        TCRFieldDesc fieldDesc;
        int fieldCount;
        int i;
        TCursorState SavedState;
        SavedState = FCommand.GetCursorState();
        if (SavedState == TCursorState.csInactive)
          InternalPrepare();

        try
        {
          // Statements without result columns cannot supply fields and raise the SNotRows resource
          // message.
          if (CommandType != TCommandType.ctCursor)
            throw new Exception(DelphiSystem.LoadResString(typeof(DAConsts), "Devart.Dac.DAConsts:SNotRows"));
          // Without the metadata API, table information comes from parsing the SQL text
          // case-insensitively.
          if (!LiteCallUni.IsMetaDataAPIAvailable())
          {
            TablesInfo.CaseSensitive = false;
            FCommand.SQLInfo.ParseTablesInfo(FCommand.SQL, TablesInfo);
          }
          fieldCount = LiteCallUni.sqlite3_column_count(FCommand.FStmt);
          for (i = 0; i <= fieldCount - 1; i++)
          {
            fieldDesc = GetFieldDescType().CreateInstance() as TCRFieldDesc;
            DescribeFieldDesc(fieldDesc, i);
            FFields.Add(fieldDesc);
          }
        }
        finally
        {
          if (SavedState == TCursorState.csInactive)
            InternalUnPrepare();
        }
      }

      protected internal override void InternalClose()
      {
        // The cursor is rolled back to prepared before the base close; a record set that is not
        // explicitly prepared also releases the statement.
        if (FCommand.GetCursorState() > TCursorState.csPrepared)
          FCommand.SetCursorState(TCursorState.csPrepared);
        base.InternalClose();
        if (!Prepared)
          InternalUnPrepare();
      }

      /// <summary>
      /// Fetches one block unless the cursor is inactive or fully fetched; in those cases it
      /// returns false without the fetch events. An abort from DoBeforeFetch returns false. A fetch
      /// error sets FEOF before rethrowing, and DoAfterFetch runs either way.
      /// </summary>
      protected internal override bool Fetch([DefaultParameterValue(false)]bool FetchBack)
      {
        bool result = false;
        bool Abort = false;
        TCommandType SaveCommandType;
        switch (FCommand.GetCursorState())
        {
          case TCursorState.csInactive:
          case TCursorState.csFetched:
            break;

          default:
            {
              DoBeforeFetch(out Abort);
              if (Abort)
                return result;
              try
              {
                try
                {
                  InternalFetch();
                  // The result is true even when InternalFetch reaches the end; the end shows
                  // through the csFetched state instead.
                  result = true;
                }

                catch (Exception)
                {
                  FEOF = true;
                  throw;
                }
              }

              finally
              {
                DoAfterFetch();
              }
              break;
            }
        }
        // Once all rows are fetched, a record set not explicitly prepared releases the statement.
        // CommandType is restored afterwards because InternalUnPrepare resets it to unknown.
        if ((FCommand.GetCursorState() == TCursorState.csFetched) && (!Prepared))
        {
          SaveCommandType = CommandType;
          InternalUnPrepare();
          CommandType = SaveCommandType;
        }
        return result;
      }

      public TSQLiteRecordSet()
        : base()
      {
        FFetchAll = false;
        // Rows are fetched on demand in blocks of 25 instead of all at once.
        FFetchRows = 25;
      }

      public override void Dispose()
      {
        // The guard makes a second Dispose do nothing; Close runs before base disposal.
        if (!Disposed_)
        {
          Close();
          base.Dispose();
          Disposed_ = true;
        }
      }

      public override bool SetProp(int Prop, [In] [Elrevia.Vcl.Variant] object Value)
      {
        bool result;
        result = true;
        switch (Prop)
        {
          // This property code switches dump mode; every other code goes to the base class.
          case 1003:
            FDumpData = Convert.ToBoolean(Value);
            break;

          default:
            result = base.SetProp(Prop, Value);
            break;
        }
        return result;
      }

      public override bool GetProp(int Prop, [Elrevia.Vcl.Variant] ref object Value)
      {
        bool result;
        result = true;
        switch (Prop)
        {
          // This property code returns FRecordCount; every other code goes to the base class.
          case 23:
            Value = FRecordCount;
            break;

          default:
            result = base.GetProp(Prop, ref Value);
            break;
        }
        return result;
      }

      /// <summary>
      /// Runs the statement, preparing it first if needed. For a cursor, the state becomes
      /// csFetched when execution already reached SQLITE_DONE, otherwise csExecuted, and the
      /// statement stays prepared for fetching. A non-cursor statement prepared here is unprepared
      /// right away.
      /// </summary>
      public override void ExecCommand()
      {
        FCommand.InitFormatSettings();
        // FLockAfterExecute stays set during execution and is cleared before FAfterExecute is
        // called, with false on failure and true on success.
        FCommand.FLockAfterExecute = true;
        try
        {
          bool Unprepare = !Prepared;
          if (Unprepare)
            InternalPrepare();

          try
          {
            base.ExecCommand();
            if (CommandType == TCommandType.ctCursor)
            {
              if (FCommand.FExecResult == SQLITE_DONE)
                FCommand.SetCursorState(TCursorState.csFetched);
              else
                FCommand.SetCursorState(TCursorState.csExecuted);
            }
          }

          catch (Exception)
          {
            // A failed execute releases a statement that was prepared only for this call, then
            // rethrows.
            if (Unprepare)
              InternalUnPrepare();
            throw;
          }

          if (CommandType != TCommandType.ctCursor)
          {
            if (Unprepare)
              InternalUnPrepare();
          }
        }

        catch (Exception)
        {
          FCommand.FLockAfterExecute = false;
          if (FCommand.FAfterExecute != null)
            FCommand.FAfterExecute(false);
          throw;
        }

        FCommand.FLockAfterExecute = false;
        if (FCommand.FAfterExecute != null)
          FCommand.FAfterExecute(true);
      }

      public override bool IsFullReopen()
      {
        // Always reports false, so callers do not treat a reopen as a full reopen.
        bool result = false;
        return result;
      }

      public override void Reopen()
      {
        // Reopen rewinds the cursor to prepared and drops all buffered records. It then notifies
        // FOnDataChanged and calls InternalOpen(true).
        if (FCommand.GetCursorState() > TCursorState.csPrepared)
          FCommand.SetCursorState(TCursorState.csPrepared);
        FreeData();
        InitData();
        if (FOnDataChanged != null)
          FOnDataChanged();
        InternalOpen(true);
      }

      public override void SetToEnd()
      {
        // All remaining rows are fetched before the base class positions after the last record.
        FetchAll();
        base.SetToEnd();
      }

      /// <summary>
      /// Zeroes the slot of every pointer-holding field (blob, memo, object, external string and
      /// bytes) in all FFetchRows records of a block. Child and calculated fields are skipped.
      /// Nothing happens when the record set has no complex fields.
      /// </summary>
      private static unsafe void ClearBlobPointers([In] TSQLiteRecordSet Self, PBlockHeader pHBlock)
      {
        IntPtr RecBuf;
        int B;
        int I;
        int RecSize;
        TFieldDesc Field;
        if (Self.HasComplexFields)
        {
          RecSize = Self.RecordSize + sizeof(TItemHeader);
          for (I = 0; I < Self.FFetchRows; I++)
          {
            RecBuf = MemUtils.PtrOffset((IntPtr)pHBlock, sizeof(TBlockHeader) + I * RecSize + sizeof(TItemHeader));
            for (B = 0; B < Self.FieldCount; B++)
            {
              Field = Self.Fields[B];
              if (!Field.HasParent() && (Field.FieldDescKind != TFieldDescKind.fdkCalculated))
              {
                switch (Field.DataType)
                {
                  case dtBlob:
                  case dtMemo:
                  case dtObject:
                  case dtExtString:
                  case dtExtVarBytes:
                  case dtExtWideString:
                  case dtWideMemo:
                    Marshal.WriteIntPtr(RecBuf, Field.Offset, IntPtr.Zero);
                    break;
                }
              }
            }
          }
        }
      }

      /// <summary>
      /// Frees the complex field objects of all FFetchRows records in a block before InternalFetch
      /// reuses it, using the same record layout as ClearBlobPointers.
      /// </summary>
      private static unsafe void ReleaseRecordComplexFields([In] TSQLiteRecordSet Self, PBlockHeader pHBlock)
      {
        IntPtr RecBuf;
        int I;
        int RecSize;
        if (Self.HasComplexFields)
        {
          RecSize = Self.RecordSize + sizeof(TItemHeader);
          for (I = 0; I < Self.FFetchRows; I++)
          {
            RecBuf = MemUtils.PtrOffset((IntPtr)pHBlock, sizeof(TBlockHeader) + I * RecSize + sizeof(TItemHeader));
            Self.FreeComplexFields(RecBuf, true);
          }
        }
      }

      /// <summary>
      /// Writes the first Len bytes of the ANSI data, and nothing when Len is 0 or less.
      /// </summary>
      private static void CopyAnsiStringData([In] AnsiString Str, IntPtr Buf, int Len)
      {
        if (Len > 0)
          Marshal.Copy(Str.Data, 0, Buf, Len);
      }

      /// <summary>
      /// Encodes the first Len characters of Str as UTF-16LE and writes 2*Len bytes with no
      /// terminator; callers write their own terminator.
      /// </summary>
      private static void CopyUtf16Chars([In] string Str, IntPtr Buf, int Len)
      {
        byte[] B = new byte[Len << 1];
        System.Text.Encoding.Unicode.GetBytes(Str, 0, Len, B, 0);
        Marshal.Copy(B, 0, Buf, Len << 1);
      }

      /// <summary>
      /// Performs the same UTF-16LE copy as CopyUtf16Chars for the dump reader.
      /// </summary>
      private static void CopyUnicodeChars([In] string Str, IntPtr Buf, int Len)
      {
        byte[] B = new byte[Len << 1];
        System.Text.Encoding.Unicode.GetBytes(Str, 0, Len, B, 0);
        Marshal.Copy(B, 0, Buf, Len << 1);
      }
    }

    #endregion TSQLiteRecordSet
  }
}
