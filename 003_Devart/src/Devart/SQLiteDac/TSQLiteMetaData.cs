/*
 * Answers metadata requests for a SQLite connection by querying sqlite_master and parsing the
 * CREATE statements stored there. Each Get method reads its restrictions from a name=value list,
 * defines the fields of FMemData and opens it. The filled ones run a query through FRecordSet,
 * copy rows across with the two buffer helpers, close the record set and rewind FMemData before
 * returning it. ParseTableSQL turns a CREATE TABLE text into TTableMembers. ParseIndexSQL reads
 * one CREATE INDEX text and resolves its columns against members already parsed from the table, so
 * it must follow ParseTableSQL.
 */
namespace Devart.SQLiteDac
{
#region Imports

using System;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Devart.Dac;
using Devart.Dac.Units;

#endregion

public partial class TSQLiteMetaData : Devart.Dac.TCRMetaData
{
  /// <summary>
  /// Codes compared with the results of Parser.GetNext: LexemEnd marks the end of the text, and
  /// LexemSymbol and LexemIdent tell symbols from identifiers.
  /// </summary>
  private const int LexemEnd = 0;
  private const int LexemSymbol = -102;
  private const int LexemIdent = -103;

  #region TSQLiteMetaData.GetConnection
  protected internal TSQLiteConnection GetConnection()
  {
  #region VPR TSQLiteMetaData.GetConnection#Method#begin
    TSQLiteConnection Result;

    // Reaches the connection through the record set's command, so FRecordSet must be a
    // TSQLiteRecordSet with a command attached.
    Result = (FRecordSet as TSQLiteRecordSet).FCommand.FConnection;
    return Result;
  #endregion VPR#TSQLiteMetaData.GetConnection#Method#end
  }
  #endregion TSQLiteMetaData.GetConnection

  #region TSQLiteMetaData.GetTypesForSQL
  /// <summary>
  /// Builds the list for an SQL IN clause from the AllTypes entries that ParseTypes marks for
  /// ObjectTypes, each in single quotes and separated by a comma and a space.
  /// </summary>
  protected internal string GetTypesForSQL(string ObjectTypes, params string[] AllTypes)
  {
  #region VPR TSQLiteMetaData.GetTypesForSQL#Method#begin
    int I;

    bool[] Parsed = ParseTypes(ObjectTypes, AllTypes);

    string Result = "";
    for (I = 0; I <= ((AllTypes != null) ? AllTypes.Length : 0) - 1; I++)
      if (Parsed[I])
      {
        if (Result != "")
          Result += ", ";
        Result += "\'" + AllTypes[I] + "\'";
      }
    // With no entry marked the result is '', so IN ('') stays valid SQL and leaves out both table
    // and view rows.
    if (Result == "")
      Result = "\'\'";
    return Result;
  #endregion VPR TSQLiteMetaData.GetTypesForSQL#Method#end
  }
  #endregion TSQLiteMetaData.GetTypesForSQL

  #region TSQLiteMetaData.CreateRecordSet
  // This method is for internal use only. Do not call this method directly.
  protected internal override Devart.Dac.TCRRecordSet CreateRecordSet()
  {
  #region VPR TSQLiteMetaData.CreateRecordSet#Method#begin
    TCRRecordSet CreateRecordSet;

    // Metadata queries run on a SQLite record set, and GetConnection relies on this type.
    CreateRecordSet = new TSQLiteRecordSet ();
    return CreateRecordSet;
  #endregion VPR TSQLiteMetaData.CreateRecordSet#Method#end
  }
  #endregion TSQLiteMetaData.CreateRecordSet

  #region TSQLiteMetaData.ParseTableSQL
  /// <summary>
  /// Fills Members.Columns (name, declared type, default, autoincrement flag) and Members.Indexes
  /// (primary key and unique keys with their column positions) from a CREATE TABLE text. The first
  /// loop reads column definitions one at a time. The second runs only when a table-level
  /// constraint keyword stopped the first, and reads those constraints.
  /// </summary>
  protected internal void ParseTableSQL(string SQL, ref TTableMembers Members)
  {
  #region VPR TSQLiteMetaData.ParseTableSQL#Method#begin
    int BlockCount;
    int Len;
    int R;
    TLiteParser Parser;
    int Res;
    string s;
    int StartLen;
    string u;

    Res = 0;
    // Both arrays are reset, so the result reflects only this SQL even when Members is reused
    // between calls.
    Members.Columns = null;
    Members.Indexes = null;
    Parser = new TLiteParser (SQL);
    try
    {
      // Blanks and comments are skipped, case is preserved, and quoted text comes back as one
      // lexem.
      Parser.OmitBlank = true;
      Parser.OmitComment = true;
      Parser.Uppered = false;
      Parser.QuotedString = true;
      // Nothing is filled when the text has no opening parenthesis; the column list starts after
      // the first one.
      if (Parser.ToLexem("("))
      {
        // BlockCount is the depth of parentheses inside the column list, so commas nested in them
        // do not end a definition. Len stays -1 until the first column is added.
        BlockCount = 0;
        bool Done = false;
        bool NeedDefault = false;
        bool OtherConstraints = false;
        Len = -1;
        do
        {
          Res = Parser.GetNext(out s);
          // A name opening with the [ symbol has that symbol skipped, so the next lexem is taken
          // as the name.
          if (Res == LexemSymbol && System.String.Compare(s, "[") == 0)
            Res = Parser.GetNext(out s);
          // Anything other than an identifier or a keyword ends the column list. Keyword codes
          // follow the symbol codes: with 20 symbol lexems and 100 keywords, codes 21 to 120 count
          // as keywords.
          if (Res != LexemIdent && (Res <= Parser.SymbolLexems.Count || Res > Parser.SymbolLexems.Count + Parser.KeywordLexems.Count))
            break;
          u = Devart.Dac.Units.CRFunctions._LowerCase(s);
          // A table-level constraint keyword where a column name would stand ends the column
          // definitions and hands over to the constraint pass below.
          if (System.String.Compare(u, "constraint") == 0 || System.String.Compare(u, "primary") == 0 || System.String.Compare(u, "foreign") == 0 || System.String.Compare(u, "check") == 0 || System.String.Compare(u, "unique") == 0)
          {
            OtherConstraints = true;
            break;
          }
          Len = ((Members.Columns != null) ? Members.Columns.Length : 0);
          // The array grows by one per column, and Len becomes the new column's position, which
          // index entries store as ColumnIndex.
          System.Array.Resize(ref Members.Columns, Len + 1);
          Members.Columns[Len].Name = Devart.SQLiteDac.Units.LiteClassesUni.SQLiteInfo.UnQuote(s);
          // CanDefault lets type words be collected only until the first constraint word of this
          // column. NeedDefault is set for exactly one lexem after DEFAULT.
          bool CanDefault = true;
          NeedDefault = false;
          while (true)
          {
            Res = Parser.GetNext(out s);
            if (Len >= 0)
            {
              if (Res == LexemIdent || (Res > Parser.SymbolLexems.Count && Res <= Parser.SymbolLexems.Count + Parser.KeywordLexems.Count))
              {
                u = Devart.Dac.Units.CRFunctions._LowerCase(s);
                // An inline PRIMARY KEY or UNIQUE becomes a one-column index pointing at the
                // current column.
                if (System.String.Compare(u, "primary") == 0 || System.String.Compare(u, "unique") == 0)
                {
                  R = ((Members.Indexes != null) ? Members.Indexes.Length : 0);
                  System.Array.Resize(ref Members.Indexes, R + 1);
                  if (System.String.Compare(u, "primary") == 0)
                    Members.Indexes[R].IndexType = TIndexType.itPrimaryKey;
                  else if (System.String.Compare(u, "unique") == 0)
                    Members.Indexes[R].IndexType = TIndexType.itUnique;
                  else
                    Members.Indexes[R].IndexType = TIndexType.itNonUnique;
                  System.Array.Resize(ref Members.Indexes[R].ColumnInfo, 1);
                  Members.Indexes[R].ColumnInfo[0].ColumnIndex = Len;
                  CanDefault = false;
                  if (System.String.Compare(u, "primary") == 0)
                  {
                    // The type words are already collected at this point, so id INTEGER PRIMARY
                    // KEY is flagged autoincrement, while a column with no declared type or any
                    // other type is not.
                    if (System.String.Compare(Devart.Dac.Units.CRFunctions._LowerCase(Members.Columns[Len].DataType), "integer") == 0)
                      Members.Columns[Len].IsAutoincrement = true;
                    // The lexem after PRIMARY is read with GetNextCode and dropped, and the one
                    // after it is tested for desc, so id INTEGER PRIMARY KEY DESC marks the index
                    // column descending.
                    Parser.GetNextCode();
                    Res = Parser.GetNext(out s);
                    // The lexem read for the desc test is not put back, but s still holds it, so a
                    // comma or closing parenthesis there is still honoured by the checks below.
                    if (Res != LexemEnd)
                      Members.Indexes[R].ColumnInfo[0].IsDesc = (System.String.Compare(Devart.Dac.Units.CRFunctions._LowerCase(s), "desc") == 0);
                  }
                }
                else if (System.String.Compare(u, "foreign") == 0 || System.String.Compare(u, "check") == 0 || System.String.Compare(u, "autoincrement") == 0 || System.String.Compare(u, "not") == 0 || System.String.Compare(u, "null") == 0)
                  CanDefault = false;
                else if (System.String.Compare(u, "default") == 0)
                {
                  // continue skips the end checks, so the next pass reads the default's lexem and
                  // the block below stores it.
                  NeedDefault = true;
                  CanDefault = false;
                  continue;
                }
                else if (CanDefault)
                {
                  // Type words are joined with single spaces: UNSIGNED, BIG and INT give UNSIGNED
                  // BIG INT.
                  if (!string.IsNullOrEmpty(Members.Columns[Len].DataType))
                    Members.Columns[Len].DataType += " ";
                  Members.Columns[Len].DataType += s;
                }
              }
            }
            if (Len >= 0)
            {
              if (NeedDefault)
              {
                // Only the single lexem after DEFAULT is stored; DEFAULT 0 stores 0.
                Members.Columns[Len].Default = s;
                NeedDefault = false;
              }
            }
            if (Res == LexemEnd)
            {
              Done = true;
              break;
            }
            // A comma at depth zero ends this column, and the outer loop then reads the next name.
            // In DECIMAL(10,2) the comma is at depth 1, so it stays inside the definition.
            if (System.String.Compare(s, ",") == 0 && BlockCount == 0)
              break;
            if (System.String.Compare(s, "(") == 0)
              BlockCount++;
            else if (System.String.Compare(s, ")") == 0)
            {
              // A closing parenthesis at depth zero closes the column list and ends the column
              // pass.
              if (BlockCount == 0)
              {
                Done = true;
                break;
              }
              else
                BlockCount--;
            }
          }
        }
        while (!Done);
        // Without table-level constraints the method ends here. Otherwise s still holds the
        // keyword that stopped the column loop.
        if (!OtherConstraints)
          return;
        Done = false;
        do
        {
          u = Devart.Dac.Units.CRFunctions._LowerCase(s);
          if (System.String.Compare(u, "constraint") == 0)
          {
            // CONSTRAINT and its name are skipped until a constraint keyword or the end of the
            // text.
            do
            {
              Res = Parser.GetNext(out s);
              u = Devart.Dac.Units.CRFunctions._LowerCase(s);
            }
            while (Res != LexemEnd && System.String.Compare(u, "primary") != 0 && System.String.Compare(u, "foreign") != 0 && System.String.Compare(u, "check") != 0 && System.String.Compare(u, "unique") != 0);
          }
          // Only PRIMARY and UNIQUE table constraints make index entries; FOREIGN and CHECK are
          // passed over by the skip loop below.
          if (System.String.Compare(u, "primary") == 0 || System.String.Compare(u, "unique") == 0)
          {
            // The column list of the constraint must open with a parenthesis, or the constraint
            // pass stops.
            if (!Parser.ToLexem("("))
              break;
            R = ((Members.Indexes != null) ? Members.Indexes.Length : 0);
            System.Array.Resize(ref Members.Indexes, R + 1);
            if (System.String.Compare(u, "primary") == 0)
              Members.Indexes[R].IndexType = TIndexType.itPrimaryKey;
            else if (System.String.Compare(u, "unique") == 0)
              Members.Indexes[R].IndexType = TIndexType.itUnique;
            else
              Members.Indexes[R].IndexType = TIndexType.itNonUnique;
            Members.Indexes[R].ColumnInfo = null;
            while (true)
            {
              Res = Parser.GetNext(out s);
              if (Res == LexemEnd || System.String.Compare(s, ")") == 0)
                break;
              if (System.String.Compare(s, ",") != 0)
              {
                // Each listed name is unquoted and compared case-insensitively with the parsed
                // column names; a name matching no column adds nothing.
                for (Len = 0; Len <= ((Members.Columns != null) ? Members.Columns.Length : 0) - 1; Len++)
                  if (System.String.Compare(Devart.Dac.Units.CRFunctions._LowerCase(Devart.SQLiteDac.Units.LiteClassesUni.SQLiteInfo.UnQuote(s)), Devart.Dac.Units.CRFunctions._LowerCase(Members.Columns[Len].Name)) == 0)
                  {
                    StartLen = ((Members.Indexes[R].ColumnInfo != null) ? Members.Indexes[R].ColumnInfo.Length : 0);
                    System.Array.Resize(ref Members.Indexes[R].ColumnInfo, StartLen + 1);
                    Members.Indexes[R].ColumnInfo[StartLen].ColumnIndex = Len;
                    // The lexem after the name decides DESC. A closing parenthesis there is pushed
                    // back with Parser.Back, so the while loop above still stops on it. UNIQUE(a
                    // DESC, b) gives a descending and b ascending.
                    Res = Parser.GetNext(out s);
                    if (Res != LexemEnd)
                    {
                      Members.Indexes[R].ColumnInfo[StartLen].IsDesc = (System.String.Compare(Devart.Dac.Units.CRFunctions._LowerCase(s), "desc") == 0);
                      if (System.String.Compare(s, ")") == 0)
                        Parser.Back();
                    }
                    break;
                  }
              }
            }
          }
          // Skips the rest of the constraint up to a comma at depth zero, or to the parenthesis
          // closing the table, which ends the pass.
          while (true)
          {
            Res = Parser.GetNext(out s);
            if (Res == LexemEnd)
            {
              Done = true;
              break;
            }
            if (System.String.Compare(s, ",") == 0 && BlockCount == 0)
              break;
            if (System.String.Compare(s, "(") == 0)
              BlockCount++;
            else if (System.String.Compare(s, ")") == 0)
            {
              if (BlockCount == 0)
              {
                Done = true;
                break;
              }
              BlockCount--;
            }
          }
          if (Done)
            break;
          // Reads the keyword that opens the next table constraint.
          Res = Parser.GetNext(out s);
        }
        while (Res != LexemEnd);
      }
    }
    finally
    {
      Parser.Free();
    }
  #endregion VPR TSQLiteMetaData.ParseTableSQL#Method#end
  }
  #endregion TSQLiteMetaData.ParseTableSQL

  #region TSQLiteMetaData.ParseIndexSQL
  /// <summary>
  /// Reads one CREATE INDEX text into a single entry of Members.Indexes and resolves its columns
  /// against Members.Columns. Those columns must already come from ParseTableSQL on the same table;
  /// this method leaves them untouched.
  /// </summary>
  protected internal void ParseIndexSQL(string SQL, ref TTableMembers Members)
  {
  #region VPR TSQLiteMetaData.ParseIndexSQL#Method#begin
    int Len;
    int P;
    TLiteParser Parser;
    int Res;
    string s;
    string u;

    Members.Indexes = null;
    Parser = new TLiteParser (SQL);
    try
    {
      Parser.OmitBlank = true;
      Parser.OmitComment = true;
      Parser.Uppered = false;
      Parser.QuotedString = true;
      // Lexems are skipped up to CREATE, and the one after it tells UNIQUE apart from a plain
      // index.
      do
      {
        Res = Parser.GetNext(out s);
        u = Devart.Dac.Units.CRFunctions._LowerCase(s);
      }
      while (System.String.Compare(u, "create") != 0 && Res != LexemEnd);
      Parser.GetNext(out s);
      u = Devart.Dac.Units.CRFunctions._LowerCase(s);
      // Without a parenthesised column list Indexes stays null and the caller adds no rows.
      if (Parser.ToLexem("("))
      {
        System.Array.Resize(ref Members.Indexes, 1);
        // CREATE UNIQUE INDEX gives itUnique. CREATE INDEX gives itNonUnique, because the lexem
        // after CREATE is then INDEX.
        if (System.String.Compare(u, "unique") == 0)
          Members.Indexes[0].IndexType = TIndexType.itUnique;
        else
          Members.Indexes[0].IndexType = TIndexType.itNonUnique;
        while (true)
        {
          Res = Parser.GetNext(out s);
          if (Res == LexemEnd || System.String.Compare(s, ")") == 0)
            break;
          if (System.String.Compare(s, ",") != 0)
          {
            // Both sides are unquoted and lowercased, so a quoted Name in the index matches a
            // column parsed as name.
            s = Devart.Dac.Units.CRFunctions._LowerCase(Devart.SQLiteDac.Units.LiteClassesUni.SQLiteInfo.UnQuote(s));
            for (Len = 0; Len <= ((Members.Columns != null) ? Members.Columns.Length : 0) - 1; Len++)
              if (System.String.Compare(s, Devart.Dac.Units.CRFunctions._LowerCase(Devart.SQLiteDac.Units.LiteClassesUni.SQLiteInfo.UnQuote(Members.Columns[Len].Name))) == 0)
              {
                P = ((Members.Indexes[0].ColumnInfo != null) ? Members.Indexes[0].ColumnInfo.Length : 0);
                System.Array.Resize(ref Members.Indexes[0].ColumnInfo, P + 1);
                Members.Indexes[0].ColumnInfo[P].ColumnIndex = Len;
                // The lexem after a column name is only tested for desc and is not pushed back;
                // the loop ends on a closing parenthesis or at the end of the text.
                Res = Parser.GetNext(out s);
                if (Res != LexemEnd)
                  Members.Indexes[0].ColumnInfo[P].IsDesc = (System.String.Compare(Devart.Dac.Units.CRFunctions._LowerCase(s), "desc") == 0);
                break;
              }
          }
        }
      }
    }
    finally
    {
      Parser.Free();
    }
  #endregion VPR TSQLiteMetaData.ParseIndexSQL#Method#end
  }
  #endregion TSQLiteMetaData.ParseIndexSQL

  #region TSQLiteMetaData.GetTables
  /// <summary>
  /// Lists tables and views from sqlite_master, ordered by name and optionally filtered by
  /// TABLE_NAME and TABLE_TYPE.
  /// </summary>
  protected internal override Devart.Dac.TData GetTables(Elrevia.Vcl.TStrings Restrictions)
  {
  #region VPR TSQLiteMetaData.GetTables#Method#begin
    TData GetTables;
    string s;
    string Table;
    string Type;

    Table = SysUtils.Trim(Restrictions.get_Values("TABLE_NAME"));
    Type = SysUtils.Trim(Restrictions.get_Values("TABLE_TYPE"));
    s = "";
    // The lowercased name is compared with the lowercased restriction. AND is added only when
    // AddWhere wrote a condition into s.
    AddWhere(ref s, "lower(name)", SysUtils.WideLowerCase(Table), false);
    if (System.String.Compare(s, "") != 0)
      s += " AND ";
    // The type list always joins the WHERE clause and holds only table, view or an empty literal,
    // so index and trigger rows of sqlite_master never appear.
    s += "lower(type) IN (" + GetTypesForSQL(SysUtils.WideLowerCase(Type), "table", "view") + ")";
    FRecordSet.SetSQL(Devart.Dac.Units.CRFunctions._Format("SELECT name, type FROM sqlite_master WHERE %s ORDER BY name", new object[]{s}));
    FRecordSet.Open();
    // The field layout is defined after the query opens and before FMemData opens, and both
    // buffers are allocated before the copy loop reads and writes records.
    CreateTablesFields();
    FMemData.Open();
    FMemDataHelper.AllocBuffer();
    FRecordSetHelper.AllocBuffer();
    while (FRecordSetHelper.NextRecord() != false)
    {
      FMemDataHelper.InitRecord();
      // Record-set fields 1 and 2, name and type in the SELECT, are passed with target positions 3
      // and 4 of the metadata record.
      CopyRecord(new int[]{1, 2}, new int[]{3, 4});
      FMemDataHelper.AppendRecord();
    }
    FRecordSet.Close();
    // The record set is closed and FMemData rewound with SetToBegin; the caller gets FMemData
    // itself.
    FMemData.SetToBegin();
    GetTables = FMemData;
    return GetTables;
  #endregion VPR TSQLiteMetaData.GetTables#Method#end
  }
  #endregion TSQLiteMetaData.GetTables

  #region TSQLiteMetaData.GetColumns
  /// <summary>
  /// Lists the columns of one table by parsing its CREATE TABLE text. TABLE_NAME is required, and
  /// COLUMN_NAME can narrow the result to one column.
  /// </summary>
  protected internal override Devart.Dac.TData GetColumns(Elrevia.Vcl.TStrings Restrictions)
  {
  #region VPR TSQLiteMetaData.GetColumns#Method#begin
    int I;
    TData GetColumns;
    TTableMembers Members = default(TTableMembers);
    string sql;
    string Column;
    string Table;

    Table = SysUtils.Trim(Restrictions.get_Values("TABLE_NAME"));
    Column = SysUtils.Trim(Restrictions.get_Values("COLUMN_NAME"));
    if (string.IsNullOrEmpty(Table))
      throw Elrevia.Vcl.ExceptionHelper.CreateFmt(Elrevia.Delphi.Units.System.GetMetaFromHandle(typeof(System.Exception).TypeHandle), Elrevia.Delphi.Units.System.LoadResString(typeof(Devart.Dac.Units.DAConsts), "Devart.Dac.DAConsts:SRestrictionMustBeSet"), new object[]{"TABLE_NAME"});
    // The table name is unquoted, lowercased and has its single quotes doubled before it goes into
    // the literal: O'Brien becomes o''brien.
    FRecordSet.SetSQL(Devart.Dac.Units.CRFunctions._Format("SELECT sql FROM sqlite_master WHERE Lower(name) = \'%s\' AND type = \'table\'", new object[]{Devart.Dac.Units.CRFunctions._LowerCase(Devart.SQLiteDac.Units.LiteClassesUni.SQLiteInfo.UnQuote(Table)).Replace("\'", "\'\'")}));
    FRecordSet.Open();
    CreateColumnsFields();
    FMemData.Open();
    FRecordSetHelper.AllocBuffer();
    // A missing table or a NULL sql value leaves FMemData open but empty.
    if (FRecordSetHelper.NextRecord() != false)
    {
      // Fields are numbered from 1, so index 1 is the sql column of the SELECT.
      sql = Devart.Dac.Units.CRFunctions._VarToStr(FRecordSetHelper[1]);
      if (!string.IsNullOrEmpty(sql))
      {
        ParseTableSQL(sql, ref Members);
        FMemDataHelper.AllocBuffer();
        // COLUMN_NAME is compared case-insensitively; an empty restriction keeps every column.
        for (I = 0; I <= ((Members.Columns != null) ? Members.Columns.Length : 0) - 1; I++)
          if ((string.IsNullOrEmpty(Column) || System.String.Compare(Devart.Dac.Units.CRFunctions._LowerCase(Members.Columns[I].Name), Devart.Dac.Units.CRFunctions._LowerCase(Column)) == 0))
          {
            FMemDataHelper.InitRecord();
            // Field 3 receives the restriction text as given, not the name stored in
            // sqlite_master.
            FMemDataHelper[3] = Table;
            FMemDataHelper[4] = Members.Columns[I].Name;
            // Positions start at 1: the first parsed column gets 1.
            FMemDataHelper[5] = I + 1;
            FMemDataHelper[6] = Members.Columns[I].DataType;
            // Field 10 gets 0 for a column flagged autoincrement, which only INTEGER PRIMARY KEY
            // columns are, and 1 for all others.
            if (Members.Columns[I].IsAutoincrement)
            {
              FMemDataHelper[10] = (sbyte)0;
            }
            else
            {
              FMemDataHelper[10] = (sbyte)1;
            }
            FMemDataHelper[11] = Members.Columns[I].Default;
            FMemDataHelper.AppendRecord();
          }
      }
    }
    FRecordSet.Close();
    FMemData.SetToBegin();
    GetColumns = FMemData;
    return GetColumns;
  #endregion VPR TSQLiteMetaData.GetColumns#Method#end
  }
  #endregion TSQLiteMetaData.GetColumns

  #region TSQLiteMetaData.GetProcedures
  /// <summary>
  /// An open result with the procedure field layout and no rows.
  /// </summary>
  protected internal override Devart.Dac.TData GetProcedures(Elrevia.Vcl.TStrings Restrictions)
  {
  #region VPR TSQLiteMetaData.GetProcedures#Method#begin
    TData Result;

  // Nothing to do. Procedures are not supported by SQLite

    CreateProceduresFields();
    FMemData.Open();
    Result = FMemData;
    return Result;
  #endregion VPR TSQLiteMetaData.GetProcedures#Method#end
  }
  #endregion TSQLiteMetaData.GetProcedures

  #region TSQLiteMetaData.GetProcedureParameters
  /// <summary>
  /// An open result with the procedure-parameter field layout and no rows.
  /// </summary>
  protected internal override Devart.Dac.TData GetProcedureParameters(Elrevia.Vcl.TStrings Restrictions)
  {
  #region VPR TSQLiteMetaData.GetProcedureParameters#Method#begin
    TData Result;

  // Nothing to do. Procedures are not supported by SQLite

    CreateProcedureParametersFields();
    FMemData.Open();
    Result = FMemData;
    return Result;
  #endregion VPR TSQLiteMetaData.GetProcedureParameters#Method#end
  }
  #endregion TSQLiteMetaData.GetProcedureParameters

  #region TSQLiteMetaData.GetIndexes
  /// <summary>
  /// Lists the indexes of one table in two passes. The first covers the keys declared inside CREATE
  /// TABLE, named autoindex0, autoindex1 and so on in the order found. The second covers each
  /// CREATE INDEX statement stored in sqlite_master for that table.
  /// </summary>
  protected internal override Devart.Dac.TData GetIndexes(Elrevia.Vcl.TStrings Restrictions)
  {
  #region VPR TSQLiteMetaData.GetIndexes#Method#begin
    int I, S;
    TData GetIndexes;
    TTableMembers Members = default(TTableMembers);
    string sql;
    string iname;
    string Table;

    Table = SysUtils.Trim(Restrictions.get_Values("TABLE_NAME"));
    if (string.IsNullOrEmpty(Table))
      throw Elrevia.Vcl.ExceptionHelper.CreateFmt(Elrevia.Delphi.Units.System.GetMetaFromHandle(typeof(System.Exception).TypeHandle), Elrevia.Delphi.Units.System.LoadResString(typeof(Devart.Dac.Units.DAConsts), "Devart.Dac.DAConsts:SRestrictionMustBeSet"), new object[]{"TABLE_NAME"});
    // The name is lowercased and its single quotes doubled before it goes into the literal.
    FRecordSet.SetSQL(Devart.Dac.Units.CRFunctions._Format("SELECT sql FROM sqlite_master WHERE Lower(name) = \'%s\' AND type = \'table\'", new object[]{Devart.Dac.Units.CRFunctions._LowerCase(Table).Replace("\'", "\'\'")}));
    FRecordSet.Open();
    CreateIndexesFields();
    FMemData.Open();
    FMemDataHelper.AllocBuffer();
    FRecordSetHelper.AllocBuffer();
    if (FRecordSetHelper.NextRecord() != false)
    {
      sql = Devart.Dac.Units.CRFunctions._VarToStr(FRecordSetHelper[1]);
      if (!string.IsNullOrEmpty(sql))
      {
        // Members keeps the parsed columns for the ParseIndexSQL calls in the second pass.
        ParseTableSQL(sql, ref Members);
        for (I = 0; I <= ((Members.Indexes != null) ? Members.Indexes.Length : 0) - 1; I++)
        {
          FMemDataHelper.InitRecord();
          FMemDataHelper[3] = Table;
          // Names follow the order of the keys in the table text: a PRIMARY KEY column followed by
          // a UNIQUE constraint gives autoindex0 and autoindex1.
          FMemDataHelper[6] = "autoindex" + Elrevia.Vcl.Units.SysUtils.IntToStr(I);
          // Field 7 is 1 for every key from the table definition, primary keys included.
          FMemDataHelper[7] = (sbyte)1;
          FMemDataHelper.AppendRecord();
        }
      }
    }
    FRecordSet.Close();
    // Indexes created automatically have NULL sql in sqlite_master, so this query leaves them out.
    FRecordSet.SetSQL(Devart.Dac.Units.CRFunctions._Format("SELECT name, sql FROM sqlite_master WHERE Lower(tbl_name) = \'%s\' AND type = \'index\' AND sql is not null", new object[]{Devart.Dac.Units.CRFunctions._LowerCase(Table).Replace("\'", "\'\'")}));
    FRecordSet.Open();
    FRecordSetHelper.AllocBuffer();
    while (FRecordSetHelper.NextRecord() != false)
    {
      iname = Devart.Dac.Units.CRFunctions._VarToStr(FRecordSetHelper[1]);
      sql = Devart.Dac.Units.CRFunctions._VarToStr(FRecordSetHelper[2]);
      if (!string.IsNullOrEmpty(sql))
      {
        // ParseIndexSQL yields at most one entry, so each statement adds at most one row.
        ParseIndexSQL(sql, ref Members);
        for (S = 0; S <= ((Members.Indexes != null) ? Members.Indexes.Length : 0) - 1; S++)
        {
          FMemDataHelper.InitRecord();
          FMemDataHelper[3] = Table;
          FMemDataHelper[6] = iname;
          // Field 7 is 1 when unique occurs anywhere in the lowercased statement, else 0.
          if (Elrevia.Delphi.Units.System.Pos("unique", Devart.Dac.Units.CRFunctions._LowerCase(sql)) > 0)
          {
            FMemDataHelper[7] = (sbyte)1;
          }
          else
          {
            FMemDataHelper[7] = (sbyte)0;
          }
          FMemDataHelper.AppendRecord();
        }
      }
    }
    FRecordSet.Close();
    FMemData.SetToBegin();
    GetIndexes = FMemData;
    return GetIndexes;
  #endregion VPR TSQLiteMetaData.GetIndexes#Method#end
  }
  #endregion TSQLiteMetaData.GetIndexes

  #region TSQLiteMetaData.GetIndexColumns
  /// <summary>
  /// Lists the columns of each index of one table, using the same two passes and autoindex names as
  /// GetIndexes. INDEX_NAME narrows the result to one index, and UNIQUE selects by uniqueness.
  /// </summary>
  protected internal override Devart.Dac.TData GetIndexColumns(Elrevia.Vcl.TStrings Restrictions)
  {
  #region VPR TSQLiteMetaData.GetIndexColumns#Method#begin
    int I, S, N;
    TData GetIndexColumns;
    TTableMembers Members = default(TTableMembers);
    string sql;
    string iname;
    string Table;
    string Index;
    string Unique;

    Table = SysUtils.Trim(Restrictions.get_Values("TABLE_NAME"));
    Index = SysUtils.Trim(Restrictions.get_Values("INDEX_NAME"));
    // UNIQUE of 0 keeps only statements without the word unique and drops the table-definition
    // keys. 1 keeps only statements containing it. Any other value, empty included, keeps all of
    // them.
    Unique = SysUtils.Trim(Restrictions.get_Values("UNIQUE"));
    if (string.IsNullOrEmpty(Table))
      throw Elrevia.Vcl.ExceptionHelper.CreateFmt(Elrevia.Delphi.Units.System.GetMetaFromHandle(typeof(System.Exception).TypeHandle), Elrevia.Delphi.Units.System.LoadResString(typeof(Devart.Dac.Units.DAConsts), "Devart.Dac.DAConsts:SRestrictionMustBeSet"), new object[]{"TABLE_NAME"});
    CreateIndexColumnsFields();
    FMemData.Open();
    FMemDataHelper.AllocBuffer();
    FRecordSet.SetSQL(Devart.Dac.Units.CRFunctions._Format("SELECT sql FROM sqlite_master WHERE Lower(name) = \'%s\' AND type = \'table\'", new object[]{Devart.Dac.Units.CRFunctions._LowerCase(Table).Replace("\'", "\'\'")}));
    FRecordSet.Open();
    FRecordSetHelper.AllocBuffer();
    if (FRecordSetHelper.NextRecord() != false)
    {
      sql = Devart.Dac.Units.CRFunctions._VarToStr(FRecordSetHelper[1]);
      if (!string.IsNullOrEmpty(sql))
      {
        // The table text is parsed even when UNIQUE is 0, because the second pass resolves index
        // columns against Members.Columns.
        ParseTableSQL(sql, ref Members);
        if (System.String.Compare(Unique, "0") != 0)
          for (I = 0; I <= ((Members.Indexes != null) ? Members.Indexes.Length : 0) - 1; I++)
          {
            iname = "autoindex" + Elrevia.Vcl.Units.SysUtils.IntToStr(I);
            // INDEX_NAME is compared case-sensitively, so it must match autoindex0 or the stored
            // index name exactly.
            if (string.IsNullOrEmpty(Index) || System.String.Compare(Index, iname) == 0)
            {
              for (S = 0; S <= ((Members.Indexes[I].ColumnInfo != null) ? Members.Indexes[I].ColumnInfo.Length : 0) - 1; S++)
              {
                FMemDataHelper.InitRecord();
                FMemDataHelper[3] = Table;
                FMemDataHelper[6] = iname;
                // ColumnIndex points into Members.Columns and gives the column's parsed name;
                // field 8 is its 1-based place in the index.
                FMemDataHelper[7] = Members.Columns[Members.Indexes[I].ColumnInfo[S].ColumnIndex].Name;
                FMemDataHelper[8] = S + 1;
                if (Members.Indexes[I].ColumnInfo[S].IsDesc)
                {
                  FMemDataHelper[9] = "DESC";
                }
                else
                {
                  FMemDataHelper[9] = "ASC";
                }
                FMemDataHelper.AppendRecord();
              }
            }
          }
      }
    }
    FRecordSet.Close();
    FRecordSet.SetSQL(Devart.Dac.Units.CRFunctions._Format("SELECT name, sql FROM sqlite_master WHERE Lower(tbl_name) = \'%s\' AND type = \'index\' AND sql is not null", new object[]{Devart.Dac.Units.CRFunctions._LowerCase(Table).Replace("\'", "\'\'")}));
    FRecordSet.Open();
    FRecordSetHelper.AllocBuffer();
    while (FRecordSetHelper.NextRecord() != false)
    {
      iname = Devart.Dac.Units.CRFunctions._VarToStr(FRecordSetHelper[1]);
      if (string.IsNullOrEmpty(Index) || System.String.Compare(Index, iname) == 0)
      {
        sql = Devart.Dac.Units.CRFunctions._VarToStr(FRecordSetHelper[2]);
        if (!string.IsNullOrEmpty(sql))
        {
          // With UNIQUE 1, a statement without unique fails the second test and is skipped. With
          // UNIQUE 0, one containing unique fails this first test.
          if (System.String.Compare(Unique, "0") != 0 || Elrevia.Delphi.Units.System.Pos("unique", Devart.Dac.Units.CRFunctions._LowerCase(sql)) == 0)
          {
            if (System.String.Compare(Unique, "1") != 0 || Elrevia.Delphi.Units.System.Pos("unique", Devart.Dac.Units.CRFunctions._LowerCase(sql)) > 0)
            {
              // Members.Indexes is replaced for each statement, while Members.Columns stays from
              // the table parse.
              ParseIndexSQL(sql, ref Members);
              for (S = 0; S <= ((Members.Indexes != null) ? Members.Indexes.Length : 0) - 1; S++)
                for (N = 0; N <= ((Members.Indexes[S].ColumnInfo != null) ? Members.Indexes[S].ColumnInfo.Length : 0) - 1; N++)
                {
                  FMemDataHelper.InitRecord();
                  FMemDataHelper[3] = Table;
                  FMemDataHelper[6] = iname;
                  FMemDataHelper[7] = Members.Columns[Members.Indexes[S].ColumnInfo[N].ColumnIndex].Name;
                  FMemDataHelper[8] = N + 1;
                  if (Members.Indexes[S].ColumnInfo[N].IsDesc)
                  {
                    FMemDataHelper[9] = "DESC";
                  }
                  else
                  {
                    FMemDataHelper[9] = "ASC";
                  }
                  FMemDataHelper.AppendRecord();
                }
            }
          }
        }
      }
    }
    FRecordSet.Close();
    FMemData.SetToBegin();
    GetIndexColumns = FMemData;
    return GetIndexColumns;
  #endregion VPR TSQLiteMetaData.GetIndexColumns#Method#end
  }
  #endregion TSQLiteMetaData.GetIndexColumns

  #region TSQLiteMetaData.GetConstraints
  /// <summary>
  /// Returns an open FMemData with the constraint field layout and no rows.
  /// </summary>
  protected internal override Devart.Dac.TData GetConstraints(Elrevia.Vcl.TStrings Restrictions)
  {
  #region VPR TSQLiteMetaData.GetConstraints#Method#begin
    TData GetConstraints;

    CreateConstraintsFields();
    FMemData.Open();
    GetConstraints = FMemData;
    return GetConstraints;
  #endregion VPR TSQLiteMetaData.GetConstraints#Method#end
  }
  #endregion TSQLiteMetaData.GetConstraints
}

}
